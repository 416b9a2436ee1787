using System;
using System.Globalization;

namespace Edu.com.Demo
{
    /// <summary>
    /// Entries of the transaction master.
    /// </summary>
    public class clsncr
    {
        /// <summary>
        /// Records a transaction of the patient and returns its id (ymid).
        /// </summary>
        public string y_m_master(datetimetype dt, string con)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            // Numbers use the invariant culture, so 12.5 is not written 12,5. whn is parsed with
            // the current culture and stored as MM/dd/yyyy.
            string qry = "insert into adm_ymaster (ptnno, sub, tranno, patient_type, credit_type, dname, pmsr, qty, unit, rate, srate, entrydate) values ("
                + dt.pid + ", '" + dt.sub + "', " + dt.tranno + ", '" + dt.patient_type + "', '" + dt.credit_type + "', '" + dt.dname.Replace("'", "''") + "', "
                + dt.pmsr.ToString(inv) + ", " + dt.qty.ToString(inv) + ", " + dt.unit.ToString(inv) + ", " + dt.rate.ToString(inv) + ", "
                + dt.srate.ToString(inv) + ", '" + Convert.ToDateTime(dt.whn).ToString("MM/dd/yyyy", inv) + "') returning ymid";
            // The new ymid is the single cell returned.
            return new ConnectDb().Fn_Populate_Datagrid(qry, "ym", con).Tables["ym"].Rows[0][0].ToString();
        }

        /// <summary>
        /// Sets the status of the patient's transaction.
        /// </summary>
        public void y_m_status(int ymid, int pid, string status, string con)
        {
            // The ptnno condition leaves a ymid of another patient unchanged. No error is raised
            // when no row matches.
            new ConnectDb().Exefunc("update adm_ymaster set status = '" + status.Replace("'", "''") + "' where ymid = " + ymid + " and ptnno = " + pid, con);
        }
    }
}
