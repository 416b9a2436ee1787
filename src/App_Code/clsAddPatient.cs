using System;
using System.Data;

namespace Edu.com.Demo
{
    /// <summary>
    /// The patients an account has booked before, and the checks made before a booking.
    /// </summary>
    public class clsAddPatient
    {
        ConnectDb objcon = new ConnectDb();

        // the patients that an account (pid) has booked, with their bills
        const string accountPatients = "select p.ptnid, p.ptnname, p.ptnphone, p.ptnage, p.ptnaddr, p.ptngender, a.billno, a.apptid"
            + " from adm_appointment a join adm_patient p on p.ptnid = a.ptnid join ptn_account c on c.uid = a.uid where c.pid = ";

        /// <summary>
        /// The patient of the account's latest booking: pid (0 when none), name (sex), phone (diag),
        /// date of birth as dd/MM/yyyy (tms2000), address (tms3000) and gender (temp).
        /// </summary>
        public datetimetype get_last_pt_Info(string pid)
        {
            datetimetype last = new datetimetype();
            DataTable dt = objcon.Fn_Populate_Datagrid(accountPatients + Convert.ToInt32(pid) + " order by a.apptid desc limit 1",
                "last", clsCommon.createDBCon()).Tables["last"];
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                last.pid = Convert.ToInt32(r["ptnid"]);
                last.sex = r["ptnname"].ToString();
                last.diag = r["ptnphone"].ToString();
                last.tms2000 = new clsCustom().getageddMM(r["ptnage"].ToString());
                last.tms3000 = r["ptnaddr"].ToString();
                last.temp = r["ptngender"].ToString();
            }
            return last;
        }

        /// <summary>
        /// Finds the account's previous patient by the patient id, bill no and phone given (each may be empty).
        /// fine is PTN_NO, BILL_NO or PHONE_NO for the first that matches none of them, with the message in procname;
        /// else OK with the patient's name (paddr), phone (fathername), date of birth (sex), address (maritalst),
        /// id (diag) and gender (nid).
        /// </summary>
        public rfinf[] get_prev_pt_details(string ptnphone, string ptnid, string billno, string pid)
        {
            rfinf[] resale = new rfinf[1];
            resale[0] = new rfinf();
            string qry = accountPatients + Convert.ToInt32(pid);
            string[,] checks = {
                { ptnid, " and p.ptnid::text = '" + ptnid.ToUpper().Replace("PTN", "").Replace("'", "''") + "'", "PTN_NO", "Previous patient id does not match." },
                { billno, " and a.billno = '" + billno.ToUpper().Replace("'", "''") + "'", "BILL_NO", "Previous bill no does not match." },
                { ptnphone, " and p.ptnphone = '" + ptnphone.Replace("'", "''") + "'", "PHONE_NO", "Previous contact no does not match." } };
            DataTable dt = null;
            for (int i = 0; i < checks.GetLength(0); i++)
            {
                if (checks[i, 0].Length == 0)
                    continue;
                qry += checks[i, 1];
                dt = objcon.Fn_Populate_Datagrid(qry + " order by a.apptid desc", "prev", clsCommon.createDBCon()).Tables["prev"];
                if (dt.Rows.Count == 0)
                {
                    resale[0].fine = checks[i, 2];
                    resale[0].procname = checks[i, 3];
                    return resale;
                }
            }
            DataRow r = dt.Rows[0];
            resale[0].fine = "OK";
            resale[0].paddr = r["ptnname"].ToString();
            resale[0].fathername = r["ptnphone"].ToString();
            resale[0].sex = new clsCustom().getageddMM(r["ptnage"].ToString());
            resale[0].maritalst = r["ptnaddr"].ToString();
            resale[0].diag = r["ptnid"].ToString();
            resale[0].nid = r["ptngender"].ToString();
            return resale;
        }

        /// <summary>
        /// A patient by id (with or without the PTN prefix): fine is PTN_NO when there is none, else OK with
        /// how the patient was registered (ms: ONLINE or COUNTER), name, phone, address, gender, date of birth (ptd),
        /// and in sms2 the user id of the account whose own record it is.
        /// </summary>
        public rfinf[] get_ptn_details1(string ptnid)
        {
            rfinf[] resale = new rfinf[1];
            resale[0] = new rfinf();
            DataTable dt = objcon.Fn_Populate_Datagrid("select p.*, c.uid from adm_patient p left join ptn_account c on c.ptnid = p.ptnid"
                + " where p.ptnid::text = '" + ptnid.ToUpper().Replace("PTN", "").Replace("'", "''") + "'", "ptn", clsCommon.createDBCon()).Tables["ptn"];
            if (dt.Rows.Count == 0)
            {
                resale[0].fine = "PTN_NO";
                return resale;
            }
            DataRow r = dt.Rows[0];
            resale[0].fine = "OK";
            resale[0].ms = r["ptnsource"].ToString();
            resale[0].sex = resale[0].ptnname = r["ptnname"].ToString();
            resale[0].bt = resale[0].ptnphone = r["ptnphone"].ToString();
            resale[0].maritalst = resale[0].ptnaddr = r["ptnaddr"].ToString();
            resale[0].nid = resale[0].ptngender = r["ptngender"].ToString();
            DateTime.TryParse(r["ptnage"].ToString(), out resale[0].ptd);
            resale[0].sms2 = r["uid"] == DBNull.Value ? null : r["uid"].ToString();
            return resale;
        }

        /// <summary>
        /// YES when an address is given, NO when it is empty or NONE.
        /// </summary>
        public string check_address(string address)
        {
            string addr = address.Trim().ToUpper();
            return (addr.Length == 0 || addr == "NONE") ? "NO" : "YES";
        }

        /// <summary>
        /// The due left when less than the fees is received.
        /// </summary>
        public double Additional_due_fees(double received, double fees)
        {
            return Math.Max(fees - received, 0.0);
        }
    }
}
