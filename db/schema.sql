-- Schema of the hospital booking site (PostgreSQL); seed.sql fills it.

-- the hospital's own settings: currency, decimals shown, key of the query-string cipher
create table adm_hospital (
    hospname  varchar(100) not null,
    currency  char(3) not null,
    decimals  int not null default 2,
    enckey    varchar(64) not null
);

create table adm_department (
    dept_code varchar(10) primary key,
    deptname  varchar(60) not null unique
);

create table adm_doctor (
    odid        serial primary key,
    docname     varchar(80) not null,
    dept_code   varchar(10) not null references adm_department,
    docdegree   varchar(80) not null,
    docexp      int not null,
    docfees     numeric(10,2) not null,
    noofpatient int not null,                           -- patients allowed per visiting time
    leavefrom   date,
    leaveto     date,
    docstatus   varchar(20) not null default 'Available' -- 'Admitted' while on in-door duty
);

-- visiting days, each with a 1st and a 2nd visiting time
create table adm_doctor_vtime (
    odid         int not null references adm_doctor,
    visingd      varchar(10) not null,
    first_vtime  varchar(10) not null,
    second_vtime varchar(10) not null,
    primary key (odid, visingd)
);

create table adm_patient (
    ptnid     serial primary key,
    ptnname   varchar(80) not null,
    ptnphone  varchar(30) not null,
    ptnage    varchar(10) not null,                  -- date of birth, MM/dd/yyyy
    ptnaddr   varchar(200) not null,
    ptngender varchar(6) not null,
    ptnsource varchar(10) not null default 'ONLINE'  -- ONLINE or COUNTER
);

-- patient accounts that sign in; ptnid is the account holder's own patient record
create table ptn_account (
    pid    serial primary key,
    uid    varchar(30) not null unique,
    pwd    char(64) not null,                        -- sha256 of the password, hex
    pname  varchar(80) not null,
    ptnid  int references adm_patient,
    status char(1) not null default 'T'
);

create sequence adm_billno_seq;

create table adm_appointment (
    apptid     serial primary key,
    odid       int not null references adm_doctor,
    purpose    int not null,
    bookdate   date not null,
    booktime   varchar(10) not null,
    ptnid      int not null references adm_patient,
    booked     int not null,
    uid        varchar(30) not null,
    received   numeric(10,2) not null,
    fees       numeric(10,2) not null,
    sptime     boolean not null default false,
    fsttime    boolean not null default false,
    dueclaimed numeric(10,2) not null default 0,
    refby      varchar(80) not null default '',
    bookedat   timestamp not null default now(),
    billno     varchar(20) not null unique default ('BL' || lpad(nextval('adm_billno_seq')::text, 6, '0'))
);

-- stored tickets
create table adm_blob (
    blobid     serial primary key,
    apptid     int not null references adm_appointment,
    accountpid int not null,
    eventtype  varchar(40),
    event1     varchar(40),
    event2     varchar(40),
    ticket     text not null,
    savedat    timestamp not null default now()
);

-- transaction master
create table adm_ymaster (
    ymid         serial primary key,
    ptnno        int not null,
    sub          varchar(40),
    tranno       int,
    patient_type varchar(30),
    credit_type  varchar(10),
    dname        varchar(60),
    pmsr         numeric not null default 0,
    qty          numeric not null default 0,
    unit         numeric not null default 0,
    rate         numeric not null default 0,
    srate        numeric not null default 0,
    entrydate    varchar(10) not null,               -- MM/dd/yyyy
    status       varchar(20)
);

-- transactions of the transaction master
create table ymtran (
    tranid     serial primary key,
    purpose    varchar(40) not null,
    ptnno      int not null,
    usernumber int not null,
    dept_code  varchar(10),
    trandate   timestamp not null default now()
);

-- accounts ledger
create table adm_account (
    accid     serial primary key,
    licence   int not null,
    section   varchar(20) not null,
    ptnno     bigint not null,
    tranno    int not null,
    ymid      int not null,
    narration varchar(60) not null,
    amount    numeric(10,2) not null,
    source    varchar(60) not null,
    posted    int not null,
    entrydate timestamp not null default now()
);

-- records an entry in the accounts ledger; returns the amount recorded
create function finupdate(p_licence int, p_section text, p_ptnno bigint, p_tranno int, p_ymid int,
                          p_narration text, p_amount double precision, p_source text, p_posted int)
returns double precision language sql as $$
    insert into adm_account (licence, section, ptnno, tranno, ymid, narration, amount, source, posted)
    values (p_licence, p_section, p_ptnno, p_tranno, p_ymid, p_narration, p_amount, p_source, p_posted)
    returning amount::double precision;
$$;

-- order of a weekday name (Monday = 1), to list visiting days in week order
create function weekday_no(day text) returns int immutable language sql as $$
    select array_position(array['Monday','Tuesday','Wednesday','Thursday','Friday','Saturday','Sunday'], day);
$$;
