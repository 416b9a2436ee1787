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
        /// The patient of the account's latest booking: pid (0 when none), name, phone,
        /// date of birth as dd/MM/yyyy (ptnage), address and gender.
        /// </summary>
        public datetimetype get_last_pt_Info(string pid)
        {
            datetimetype last = new datetimetype();
            // pid is converted to an int before it is joined to the query, so a non-numeric pid
            // throws FormatException here. Newest booking first, one row.
            DataTable dt = objcon.Fn_Populate_Datagrid(accountPatients + Convert.ToInt32(pid) + " order by a.apptid desc limit 1",
                "last", clsCommon.createDBCon()).Tables["last"];
            // No booking for the account: the empty record goes back with pid left at 0 and the
            // text fields null.
            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                last.pid = Convert.ToInt32(r["ptnid"]);
                last.ptnname = r["ptnname"].ToString();
                last.ptnphone = r["ptnphone"].ToString();
                last.ptnage = new clsCustom().getageddMM(r["ptnage"].ToString());
                last.ptnaddr = r["ptnaddr"].ToString();
                last.ptngender = r["ptngender"].ToString();
            }
            return last;
        }

        /// <summary>
        /// Finds the account's previous patient by the patient id, bill no and phone given (each may be empty).
        /// result is PTN_NO, BILL_NO or PHONE_NO for the first that matches none of them, with its message;
        /// else OK with the patient's name, phone, date of birth (ptnage), address, id and gender.
        /// </summary>
        public rfinf[] get_prev_pt_details(string ptnphone, string ptnid, string billno, string pid)
        {
            rfinf[] found = new rfinf[1];
            found[0] = new rfinf();
            // Each check that runs adds its filter to this same query, so a later check is tested
            // together with the earlier ones.
            string qry = accountPatients + Convert.ToInt32(pid);
            // Rows: the value entered, the filter it adds, the result code and the message when
            // nothing matches. PTN is stripped after upper-casing, so ptn12, PTN12 and 12 all look
            // for patient 12. Quotes are doubled.
            string[,] checks = {
                { ptnid, " and p.ptnid::text = '" + ptnid.ToUpper().Replace("PTN", "").Replace("'", "''") + "'", "PTN_NO", "Previous patient id does not match." },
                { billno, " and a.billno = '" + billno.ToUpper().Replace("'", "''") + "'", "BILL_NO", "Previous bill no does not match." },
                { ptnphone, " and p.ptnphone = '" + ptnphone.Replace("'", "''") + "'", "PHONE_NO", "Previous contact no does not match." } };
            DataTable dt = null;
            for (int i = 0; i < checks.GetLength(0); i++)
            {
                // An empty field adds no filter and is not reported.
                if (checks[i, 0].Length == 0)
                    continue;
                qry += checks[i, 1];
                dt = objcon.Fn_Populate_Datagrid(qry + " order by a.apptid desc", "prev", clsCommon.createDBCon()).Tables["prev"];
                // The first check that leaves no rows is reported, in the order patient id, bill
                // no, phone.
                if (dt.Rows.Count == 0)
                {
                    found[0].result = checks[i, 2];
                    found[0].message = checks[i, 3];
                    return found;
                }
            }
            // dt holds the rows of the last check that ran, newest booking first.
            DataRow r = dt.Rows[0];
            found[0].result = "OK";
            found[0].ptnname = r["ptnname"].ToString();
            found[0].ptnphone = r["ptnphone"].ToString();
            found[0].ptnage = new clsCustom().getageddMM(r["ptnage"].ToString());
            found[0].ptnaddr = r["ptnaddr"].ToString();
            found[0].ptnid = r["ptnid"].ToString();
            found[0].ptngender = r["ptngender"].ToString();
            return found;
        }

        /// <summary>
        /// A patient by id (with or without the PTN prefix): result is PTN_NO when there is none, else OK with
        /// how the patient was registered (ptnsource), name, phone, address, gender, date of birth (birthdate),
        /// and the user id of the account whose own record it is.
        /// </summary>
        public rfinf[] get_ptn_details1(string ptnid)
        {
            rfinf[] found = new rfinf[1];
            found[0] = new rfinf();
            // Prefix and case handled as in get_prev_pt_details. The left join keeps patients that
            // no account owns; their uid is then DBNull.
            DataTable dt = objcon.Fn_Populate_Datagrid("select p.*, c.uid from adm_patient p left join ptn_account c on c.ptnid = p.ptnid"
                + " where p.ptnid::text = '" + ptnid.ToUpper().Replace("PTN", "").Replace("'", "''") + "'", "ptn", clsCommon.createDBCon()).Tables["ptn"];
            if (dt.Rows.Count == 0)
            {
                found[0].result = "PTN_NO";
                return found;
            }
            DataRow r = dt.Rows[0];
            found[0].result = "OK";
            found[0].ptnsource = r["ptnsource"].ToString();
            found[0].ptnname = r["ptnname"].ToString();
            found[0].ptnphone = r["ptnphone"].ToString();
            found[0].ptnaddr = r["ptnaddr"].ToString();
            found[0].ptngender = r["ptngender"].ToString();
            // TryParse leaves birthdate at DateTime.MinValue when ptnage does not read as a date.
            DateTime.TryParse(r["ptnage"].ToString(), out found[0].birthdate);
            // null, not an empty string, when no account owns this patient.
            found[0].uid = r["uid"] == DBNull.Value ? null : r["uid"].ToString();
            return found;
        }

        /// <summary>
        /// YES when an address is given, NO when it is empty or NONE.
        /// </summary>
        public string check_address(string address)
        {
            // Case and surrounding spaces are ignored, so " none " counts as no address.
            string addr = address.Trim().ToUpper();
            return (addr.Length == 0 || addr == "NONE") ? "NO" : "YES";
        }

        /// <summary>
        /// The due left when less than the fees is received.
        /// </summary>
        public double Additional_due_fees(double received, double fees)
        {
            // Never negative: 300 received against fees of 500 leaves 200; 600 against 500 leaves
            // 0.
            return Math.Max(fees - received, 0.0);
        }
    }
}
