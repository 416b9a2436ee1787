using System;
using System.Data;

namespace Edu.com.Demo
{
    /// <summary>
    /// Look-ups in the transaction master.
    /// </summary>
    public class clshosp
    {
        /// <summary>
        /// The patient's latest transaction id, in Tables[0].Rows[0][0] (no row when none).
        /// </summary>
        public DataSet get_maxymid(string pid)
        {
            return new ConnectDb().Fn_Populate_Datagrid("select ymid from adm_ymaster where ptnno = " + Convert.ToInt32(pid)
                + " order by ymid desc limit 1", "ymid", clsCommon.createDBCon());
        }

        /// <summary>
        /// The date (entrydate, MM/dd/yyyy) of a transaction.
        /// </summary>
        public DataSet get_ymdate(double ymid)
        {
            return new ConnectDb().Fn_Populate_Datagrid("select entrydate from adm_ymaster where ymid = " + Convert.ToInt32(ymid),
                "ymdate", clsCommon.createDBCon());
        }

        /// <summary>
        /// The next transaction number of the patient on that date (MM/dd/yyyy).
        /// </summary>
        public double max_tranno(string date, string pid, string con)
        {
            DataTable dt = new ConnectDb().Fn_Populate_Datagrid("select coalesce(max(tranno), 0) + 1 from adm_ymaster where entrydate = '"
                + date.Replace("'", "''") + "' and ptnno = " + Convert.ToInt32(pid), "tranno", con).Tables["tranno"];
            return Convert.ToDouble(dt.Rows[0][0]);
        }
    }
}
