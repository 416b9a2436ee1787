using System;

namespace Edu.com.Demo
{
    /// <summary>
    /// Record of a patient as found by the patient checks; result says what was found
    /// (OK, or PTN_NO / BILL_NO / PHONE_NO with the message).
    /// </summary>
    public class rfinf
    {
        /// <summary>
        /// OK, PTN_NO, BILL_NO or PHONE_NO. message is set only by get_prev_pt_details, when a
        /// check fails.
        /// </summary>
        public string result;
        public string message;

        public string ptnid;
        public string ptnname;
        public string ptnphone;
        public string ptnaddr;
        public string ptngender;
        public string ptnage;       // date of birth as the page shows it (dd/MM/yyyy)
        /// <summary>
        /// DateTime.MinValue when ptnage did not read as a date.
        /// </summary>
        public DateTime birthdate;
        public string ptnsource;    // ONLINE or COUNTER
        public string uid;          // user id of the account whose own record it is
    }
}
