using System;
using System.Data;
using System.Globalization;
using System.Web.SessionState;

namespace Edu.com.Demo
{
    /// <summary>
    /// The doctors' details for a booking.
    /// </summary>
    public class clsDoctorInfo
    {
        /// <summary>
        /// Confirmation text of a doctor's details for a booking date and time, under the given title.
        /// </summary>
        public string Doctordetails(string docname, string deptname, string docdegree, string docexp, string docfees,
            string date, string time, string address, string title)
        {
            return title + ": " + docname + " (" + docdegree + ", " + docexp + " Yrs), " + deptname + ", fees " + docfees
                + ", on " + date + " at " + time + ", patient's address " + address;
        }

        /// <summary>
        /// The doctor's details for a booking date (MM/dd/yyyy) and time: name, department, currency, degree,
        /// experience, fees, the time, the visiting days, availability (On Leave that date, else the doctor's status)
        /// and the doctor's row in the doctor grid (the department's doctors by name). Null for an unknown doctor.
        /// </summary>
        public buttongrid get_doc_details(string odid, string time, string bookdate, int rw)
        {
            // bookdate is parsed with the current culture, then rewritten as invariant MM/dd/yyyy
            // for to_date. Text that does not parse throws FormatException.
            string dt = "to_date('" + Convert.ToDateTime(bookdate).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "', 'MM/DD/YYYY')";
            // Visiting days are joined with ", " in weekday_no order. rw counts the department's
            // doctors that sort before this one by name, with odid ordering doctors of equal name,
            // so no two share a row. The cross join repeats the doctor for each adm_hospital row;
            // only the first row is read.
            string qry = "select d.docname, t.deptname, h.currency, d.docdegree, d.docexp, d.docfees,"
                + " (select string_agg(v.visingd, ', ' order by weekday_no(v.visingd))"
                + " from adm_doctor_vtime v where v.odid = d.odid) as avldays,"
                + " case when coalesce(" + dt + " between d.leavefrom and d.leaveto, false) then 'On Leave' else d.docstatus end as avl,"
                + " (select count(*) from adm_doctor o where o.dept_code = d.dept_code and (o.docname, o.odid) < (d.docname, d.odid)) as rw"
                + " from adm_doctor d join adm_department t on t.dept_code = d.dept_code cross join adm_hospital h"
                + " where d.odid = " + Convert.ToInt32(odid);
            DataTable tb = new ConnectDb().Fn_Populate_Datagrid(qry, "doc", clsCommon.createDBCon()).Tables["doc"];
            // Unknown doctor: null, not an empty record.
            if (tb.Rows.Count == 0)
                return null;
            DataRow r = tb.Rows[0];
            buttongrid d = new buttongrid();
            d.docname = r["docname"].ToString();
            d.deptname = r["deptname"].ToString();
            d.currency = r["currency"].ToString();
            d.docdegree = r["docdegree"].ToString();
            d.docexp = r["docexp"].ToString();
            d.docamount = Convert.ToDouble(r["docfees"]);
            d.optime = time;
            d.avldays = r["avldays"].ToString();
            d.avl = r["avl"].ToString();
            // Offset 10 with three doctors ahead gives row 13.
            d.rw = rw + Convert.ToInt32(r["rw"]);
            return d;
        }

        /// <summary>
        /// Sets the booking session that the booking page reads: the doctor, the department,
        /// the booking date (MM/dd/yyyy), the visiting time and the purpose.
        /// </summary>
        public void bookingSession(HttpSessionState session, string odid, DateTime date, string time)
        {
            // The round trip through int normalises the id, so "007" is stored as "7". A
            // non-numeric odid throws before any key is set.
            string doc = Convert.ToInt32(odid).ToString();
            // The same id is kept under odid, docid and StrDcode; all three must change together.
            session["odid"] = doc;
            session["docid"] = doc;
            session["StrDcode"] = doc;
            // Rows[0] throws for an unknown doctor, and the three id keys above are then already
            // set.
            session["StrDeptcode"] = new ConnectDb().Fn_Populate_Datagrid("select dept_code from adm_doctor where odid = " + doc,
                "dept", clsCommon.createDBCon()).Tables["dept"].Rows[0][0].ToString();
            // The invariant culture keeps "/" as the separator whatever the server's culture.
            session["date"] = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            session["time"] = time;
            session["StrPurpose"] = "Consultation";
        }
    }
}
