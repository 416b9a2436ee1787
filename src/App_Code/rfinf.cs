using System;

namespace Edu.com.Demo
{
    /// <summary>
    /// Record of a previous patient as found by the patient checks; fine says what was found
    /// (OK, or PTN_NO / BILL_NO / PHONE_NO with the message in procname).
    /// </summary>
    public class rfinf
    {
        public string fine;
        public string procname;

        // patient found by the previous-patient check
        public string paddr;
        public string fathername;
        public string sex;
        public string maritalst;
        public string diag;
        public string nid;

        // patient found by id
        public string ms;
        public string bt;
        public string sms2;
        public DateTime ptd;
        public string ptnname;
        public string ptnphone;
        public string ptnaddr;
        public string ptngender;
    }
}
