-- Seed data: the hospital, departments, doctors with visiting days, two patient accounts.

insert into adm_hospital (hospname, currency, decimals, enckey)
values ('Northfield Medical Centre', 'USD', 2, 'c1b4a8e0f7d24e3b9a6d5f2e8c7b1a90');

insert into adm_department (dept_code, deptname) values
('MED', 'Medicine'), ('CAR', 'Cardiology'), ('PED', 'Paediatrics');

-- seventeen doctors in Medicine (the doctor grid pages at fifteen), in the grid's order
insert into adm_doctor (docname, dept_code, docdegree, docexp, docfees, noofpatient, leavefrom, leaveto) values
('Dr. Aaron Abbott',  'MED', 'MBBS, FCPS', 12, 500, 20, null, null),
('Dr. Bella Brooks',  'MED', 'MBBS',        4, 300,  1, null, null),
('Dr. Carl Chen',     'MED', 'MBBS, MD',   20, 800, 20, current_date, current_date + 30),
('Dr. Diana Dale',    'MED', 'MBBS',        7, 400, 20, null, null),
('Dr. Ethan Evans',   'MED', 'MBBS, MRCP', 15, 650, 20, null, null),
('Dr. Fiona Ford',    'MED', 'MBBS',        3, 250, 20, null, null),
('Dr. George Grant',  'MED', 'MBBS',        9, 350, 20, null, null),
('Dr. Hannah Hill',   'MED', 'MBBS, MD',   11, 450, 20, null, null),
('Dr. Ivan Ivers',    'MED', 'MBBS',        6, 300, 20, null, null),
('Dr. Julia Jones',   'MED', 'MBBS',        8, 300, 20, null, null),
('Dr. Kevin King',    'MED', 'MBBS, FCPS', 14, 550, 20, null, null),
('Dr. Laura Lane',    'MED', 'MBBS',        5, 300, 20, null, null),
('Dr. Mark Moore',    'MED', 'MBBS',       10, 400, 20, null, null),
('Dr. Nina Nash',     'MED', 'MBBS, MD',   18, 700, 20, null, null),
('Dr. Oscar Owen',    'MED', 'MBBS',        2, 200, 20, null, null),
('Dr. Peter Park',    'MED', 'MBBS',        6, 300, 20, null, null),
('Dr. Quinn Quill',   'MED', 'MBBS',        4, 300, 20, null, null),
('Dr. Rita Ross',     'CAR', 'MBBS, FACC', 22, 900, 20, null, null),
('Dr. Sam Stone',     'CAR', 'MBBS, MD',   13, 750, 20, null, null),
('Dr. Tara Tate',     'PED', 'MBBS, DCH',   9, 400, 20, null, null);

insert into adm_doctor_vtime (odid, visingd, first_vtime, second_vtime)
select d.odid, w.day, '10:00 AM', '05:00 PM'
from adm_doctor d,
     unnest(array['Monday','Tuesday','Wednesday','Thursday','Friday','Saturday','Sunday']) as w(day)
where d.docname in ('Dr. Aaron Abbott', 'Dr. Bella Brooks', 'Dr. Carl Chen', 'Dr. Rita Ross');

insert into adm_doctor_vtime (odid, visingd, first_vtime, second_vtime)
select odid, 'Tuesday', '09:00 AM', '03:00 PM' from adm_doctor where docname = 'Dr. Diana Dale'
union all
select odid, 'Thursday', '09:00 AM', '03:00 PM' from adm_doctor where docname = 'Dr. Diana Dale'
union all
select odid, 'Monday', '11:00 AM', '06:00 PM' from adm_doctor where docname = 'Dr. Sam Stone'
union all
select odid, 'Wednesday', '08:30 AM', '02:00 PM' from adm_doctor where docname = 'Dr. Tara Tate';

-- amina has booked before (herself, then her son); bruno never has
insert into adm_patient (ptnname, ptnphone, ptnage, ptnaddr, ptngender, ptnsource) values
('Amina Rahman', '555-0142', '03/15/1985', '14 Elm Street, Springfield', 'FEMALE', 'COUNTER'),
('Karim Rahman', '555-0143', '07/02/2010', '14 Elm Street, Springfield', 'MALE', 'ONLINE');

insert into ptn_account (uid, pwd, pname, ptnid) values
('amina', encode(sha256('amina123'::bytea), 'hex'), 'Amina Rahman', 1),
('bruno', encode(sha256('bruno123'::bytea), 'hex'), 'Bruno Silva', null);

insert into adm_appointment (odid, purpose, bookdate, booktime, ptnid, booked, uid, received, fees, bookedat) values
(1, 10, current_date - 20, '10:00 AM', 1, 1, 'amina', 500, 500, now() - interval '21 days'),
(18, 10, current_date - 10, '05:00 PM', 2, 1, 'amina', 900, 900, now() - interval '11 days');

insert into adm_ymaster (ptnno, sub, tranno, patient_type, credit_type, dname, pmsr, qty, unit, entrydate, status)
values (1, 'consultation', 1, 'General/Regular', 'O/P', 'MED', 1, 1, 1, to_char(current_date - 20, 'MM/DD/YYYY'), 'Admitted');
