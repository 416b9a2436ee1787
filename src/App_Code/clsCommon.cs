using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using Npgsql;

namespace Edu.com.Demo
{
    /// <summary>
    /// Common functions of the booking: the connection, patients, appointments,
    /// the doctor's availability, tickets and the accounts.
    /// </summary>
    public class clsCommon
    {
        ConnectDb objcon = new ConnectDb();

        /// <summary>
        /// Connection string of the hospital database (web.config).
        /// </summary>
        public static string createDBCon()
        {
            // Throws NullReferenceException when web.config has no connection string named
            // hospital.
            return ConfigurationManager.ConnectionStrings["hospital"].ConnectionString;
        }

        /// <summary>
        /// Registers a patient (date of birth as dd/MM/yyyy) and returns the new patient id.
        /// </summary>
        public string Add_Ptndetails(string ptnname, string ptnphone, string ptnage, string ptnaddr, string ptngender, string con)
        {
            string dob = new clsCustom().getdateddMM1(ptnage);
            using (NpgsqlConnection cn = new NpgsqlConnection(con))
            {
                cn.Open();
                // The values go as parameters. RETURNING gives back the id the database assigns,
                // so no second query is needed.
                NpgsqlCommand cmd = new NpgsqlCommand("insert into adm_patient (ptnname, ptnphone, ptnage, ptnaddr, ptngender)"
                    + " values (@ptnname, @ptnphone, @dob, @ptnaddr, @ptngender) returning ptnid", cn);
                cmd.Parameters.AddWithValue("ptnname", ptnname);
                cmd.Parameters.AddWithValue("ptnphone", ptnphone);
                cmd.Parameters.AddWithValue("dob", dob);
                cmd.Parameters.AddWithValue("ptnaddr", ptnaddr);
                cmd.Parameters.AddWithValue("ptngender", ptngender);
                return cmd.ExecuteScalar().ToString();
            }
        }

        /// <summary>
        /// Age in years of a date of birth given as dd/MM/yyyy (0 when it does not read as one).
        /// </summary>
        public int Age(string dob)
        {
            DateTime birth;
            // Exact format only: 5/3/2000 or 2000-03-05 gives 0.
            if (!DateTime.TryParseExact(dob, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out birth))
                return 0;
            // Year difference, less one while this year's birthday is still ahead. Born
            // 15/08/2000, on 10/03/2024 gives 24 - 1 = 23. Born 29/02/2000, on 28/02/2023 gives
            // 23, because AddYears lands on 28 February.
            int age = DateTime.Today.Year - birth.Year;
            if (birth.AddYears(age) > DateTime.Today)
                age--;
            return age;
        }

        /// <summary>
        /// Saves an appointment: parm holds doctor (odid), purpose, booking date (MM/dd/yyyy), time,
        /// patient id, booked flag, date, patient's name, phone, age, address, gender, account user id,
        /// receiving amount, fees, special time, first time, time of day and, from a referer, the claimed due.
        /// </summary>
        public bool saveBooking_asPatient(object[] parm, out int newApptnid, out List<string> arrayMessages, string con)
        {
            // Set first so that the out values are defined on every return.
            newApptnid = -1;
            arrayMessages = new List<string>();
            CultureInfo inv = CultureInfo.InvariantCulture;
            // Indexes 6 to 11 and 17 are not written here. parm[18] is read only when parm has at
            // least 19 items, else 0. Amounts use the invariant culture, so 1234.5 is never
            // written as 1234,5. The booleans go in as True or False, which PostgreSQL reads as
            // keywords.
            string qry = "insert into adm_appointment (odid, purpose, bookdate, booktime, ptnid, booked, uid, received, fees, sptime, fsttime, dueclaimed) values ("
                + Convert.ToInt32(parm[0]) + ", " + Convert.ToInt32(parm[1]) + ", to_date('" + parm[2].ToString().Replace("'", "''") + "', 'MM/DD/YYYY'), '"
                + parm[3].ToString().Replace("'", "''") + "', " + Convert.ToInt32(parm[4]) + ", " + Convert.ToInt32(parm[5]) + ", '"
                + parm[12].ToString().Replace("'", "''") + "', " + Convert.ToDouble(parm[13]).ToString(inv) + ", " + Convert.ToDouble(parm[14]).ToString(inv) + ", "
                + Convert.ToBoolean(parm[15]) + ", " + Convert.ToBoolean(parm[16]) + ", "
                + Convert.ToDouble(parm.Length > 18 ? parm[18] : 0).ToString(inv) + ") returning apptid";
            // The conversions of parm happen above the try. A bad value there throws to the caller
            // instead of returning false.
            try
            {
                // The new apptid is the single cell of the result.
                newApptnid = Convert.ToInt32(objcon.Fn_Populate_Datagrid(qry, "appt", con).Tables["appt"].Rows[0][0]);
                return true;
            }
            catch (Exception ex)
            {
                // Four entries in this order: what, the message, the exception type, and a fixed
                // kind. The first three fit errormsg's what, message and kind.
                arrayMessages.Add("Booking");
                arrayMessages.Add(ex.Message);
                arrayMessages.Add(ex.GetType().Name);
                arrayMessages.Add("db_error");
                return false;
            }
        }

        /// <summary>
        /// Message for a booking that could not be saved.
        /// </summary>
        public string errormsg(string what, string message, string kind)
        {
            // Booking, timeout, TimeoutException gives "Booking could not be saved: timeout
            // (TimeoutException)."
            return what + " could not be saved: " + message + " (" + kind + ").";
        }

        /// <summary>
        /// Returns 9 when the doctor is on leave on that date or the visiting time is full
        /// (as many bookings in the record table as patients allowed per time), else 0.
        /// </summary>
        public int avlchk(string odid, DateTime bookdt, string time, string record)
        {
            int doc = Convert.ToInt32(odid);
            // The date is written as MM/dd/yyyy in the invariant culture, so the matching to_date
            // mask reads it whatever the server's culture.
            string dt = "to_date('" + bookdt.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "', 'MM/DD/YYYY')";
            // Leave counts with both ends included. A null leave date makes BETWEEN null, and
            // coalesce turns that into false. Bookings are counted per doctor, date and time in
            // the table named by record. With 10 patients allowed, the 10th stored booking already
            // makes the time full.
            string qry = "select case when coalesce(" + dt + " between leavefrom and leaveto, false)"
                + " or (select count(*) from " + record + " where odid = " + doc + " and bookdate = " + dt
                + " and booktime = '" + time.Replace("'", "''") + "') >= noofpatient then 9 else 0 end"
                + " from adm_doctor where odid = " + doc;
            // Rows[0] throws when there is no doctor with that odid.
            return Convert.ToInt32(objcon.Fn_Populate_Datagrid(qry, "avl", createDBCon()).Tables["avl"].Rows[0][0]);
        }

        /// <summary>
        /// Today's date (MM/dd/yyyy) in Tables[0].Rows[0][0].
        /// </summary>
        public DataSet curdate(string con)
        {
            return objcon.Fn_Populate_Datagrid("select to_char(current_date, 'MM/DD/YYYY')", "curdate", con);
        }

        /// <summary>
        /// Records a transaction of the patient in the given transaction table.
        /// </summary>
        public void adtran(string purpose, string pid, int usernumber, string dpt, string table, string con)
        {
            // pid must be numeric. table names the transaction table to write to.
            objcon.Exefunc("insert into " + table + " (purpose, ptnno, usernumber, dept_code) values ('" + purpose.Replace("'", "''") + "', "
                + Convert.ToInt32(pid) + ", " + usernumber + ", '" + dpt.Replace("'", "''") + "')", con);
        }

        /// <summary>
        /// An amount with the hospital's number of decimals.
        /// </summary>
        public string numFormat(string amount, string con)
        {
            int decimals = Convert.ToInt32(objcon.Fn_Populate_Datagrid("select decimals from adm_hospital", "dec", con).Tables["dec"].Rows[0][0]);
            // Uses the current culture: with 2 decimals, 1234.5 becomes 1234.50, or 1234,50 under
            // a comma culture.
            return Convert.ToDouble(amount).ToString("F" + decimals);
        }

        /// <summary>
        /// Runs an accounts procedure of the database (e.g. FinUpdate) with the given parameters
        /// and returns the amount it gives back.
        /// </summary>
        public double Proc_Exec_account_1(string procname, object[] parm)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(createDBCon()))
            {
                cn.Open();
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = cn;
                // Builds one parameter per item, in order: three items give "select FinUpdate(@p0,
                // @p1, @p2)". An empty parm calls the function with no arguments.
                string args = "";
                for (int i = 0; i < parm.Length; i++)
                {
                    args += (i == 0 ? "" : ", ") + "@p" + i;
                    cmd.Parameters.AddWithValue("p" + i, parm[i]);
                }
                cmd.CommandText = "select " + procname + "(" + args + ")";
                return Convert.ToDouble(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Details of an appointment for its ticket: patient (name, age, date of birth, gender), doctor,
        /// visiting day and time, tag number (the order of the booking at that doctor's time) and the time it was booked.
        /// </summary>
        public datetimetype BookInfotoprint(int detailsnumber)
        {
            // Tag number counts the bookings of the same doctor, day and time whose apptid is not
            // greater than this one. The third such booking gets 3.
            string qry = "select p.ptnname, a.booktime, d.docname, to_char(a.bookdate, 'MM/DD/YYYY') as whn,"
                + " (select count(*) from adm_appointment b where b.odid = a.odid and b.bookdate = a.bookdate"
                + " and b.booktime = a.booktime and b.apptid <= a.apptid) as tagno,"
                + " p.ptnage, p.ptngender, a.bookedat"
                + " from adm_appointment a join adm_patient p on p.ptnid = a.ptnid join adm_doctor d on d.odid = a.odid"
                + " where a.apptid = " + detailsnumber;
            // Rows[0] throws when no appointment has that id.
            DataRow r = objcon.Fn_Populate_Datagrid(qry, "ticket", createDBCon()).Tables["ticket"].Rows[0];
            datetimetype dm = new datetimetype();
            dm.ptnname = r["ptnname"].ToString();
            dm.booktime = r["booktime"].ToString();
            dm.docname = r["docname"].ToString();
            dm.whn = r["whn"].ToString();
            dm.tagno = Convert.ToInt32(r["tagno"]);
            dm.ptnage = new clsCustom().getageddMM(r["ptnage"].ToString());
            // Age reads the text as dd/MM/yyyy and gives 0 when it is in another form.
            dm.age = Age(dm.ptnage);
            dm.ptngender = r["ptngender"].ToString();
            dm.tran_date = Convert.ToDateTime(r["bookedat"]);
            return dm;
        }
    }
}
