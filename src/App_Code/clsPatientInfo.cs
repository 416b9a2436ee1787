using System;
using System.Collections.Generic;
using System.Data;

namespace Edu.com.Demo
{
    /// <summary>
    /// Bookings made for a patient by a referer.
    /// </summary>
    public class clsPatientInfo
    {
        /// <summary>
        /// Saves the appointment as clsCommon.saveBooking_asPatient does, on the hospital database.
        /// </summary>
        public bool saveBooking_asPatient(object[] parm, out int aptnid, out List<string> arrayMessages)
        {
            // Always the hospital connection string; call clsCommon directly for another one.
            return new clsCommon().saveBooking_asPatient(parm, out aptnid, out arrayMessages, clsCommon.createDBCon());
        }

        /// <summary>
        /// The latest booking of the given purpose (tag number): its purpose, bill number and doctor.
        /// </summary>
        public datetimetype getDetailsFromMaxTagno_asReferer(int tagno)
        {
            datetimetype rfm = new datetimetype();
            // Newest by apptid. With no booking of that purpose, the record comes back with tagno,
            // docid and odid at 0 and transid null.
            DataTable dt = new ConnectDb().Fn_Populate_Datagrid("select purpose, billno, odid from adm_appointment where purpose = " + tagno
                + " order by apptid desc limit 1", "ref", clsCommon.createDBCon()).Tables["ref"];
            if (dt.Rows.Count > 0)
            {
                rfm.tagno = Convert.ToInt32(dt.Rows[0]["purpose"]);
                rfm.transid = dt.Rows[0]["billno"].ToString();
                rfm.docid = Convert.ToInt32(dt.Rows[0]["odid"]);
                // docid and odid carry the same doctor id.
                rfm.odid = rfm.docid;
            }
            return rfm;
        }
    }
}
