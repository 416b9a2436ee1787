using System;
using System.Data;
using System.Globalization;

namespace Edu.com.Demo
{
    /// <summary>
    /// The hospital's currency and the date formats of the pages:
    /// the pages show dd/MM/yyyy, the database and Convert.ToDateTime (en-US) read MM/dd/yyyy.
    /// </summary>
    public class clsCustom
    {
        /// <summary>
        /// The hospital's currency, in Tables[0].Rows[0][0].
        /// </summary>
        public DataSet Financial()
        {
            return new ConnectDb().Fn_Populate_Datagrid("select currency from adm_hospital", "Financial", clsCommon.createDBCon());
        }

        /// <summary>
        /// Stored date of birth (MM/dd/yyyy) as the page shows it (dd/MM/yyyy).
        /// </summary>
        public string getageddMM(string mmddyyyy)
        {
            return convert(mmddyyyy, "MM/dd/yyyy", "dd/MM/yyyy");
        }

        /// <summary>
        /// Date of birth as the page shows it (dd/MM/yyyy).
        /// </summary>
        public string getagemmdd(DateTime dob)
        {
            return dob.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Page date (dd/MM/yyyy) as Convert.ToDateTime and the database read it (MM/dd/yyyy).
        /// </summary>
        public string getdateddMM1(string ddmmyyyy)
        {
            return convert(ddmmyyyy, "dd/MM/yyyy", "MM/dd/yyyy");
        }

        // a date that does not read in the given format is handed on as it is
        string convert(string date, string from, string to)
        {
            DateTime dt;
            if (DateTime.TryParseExact(date, from, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt.ToString(to, CultureInfo.InvariantCulture);
            return date;
        }
    }
}
