using System;

namespace Edu.com.Demo
{
    /// <summary>
    /// Record that carries a patient's, a transaction's or a booking's details between the
    /// data layer and the pages; each caller reads the fields it was filled with.
    /// </summary>
    public class datetimetype
    {
        // patient and transaction
        public int pid;
        public string sub;
        public int tranno;
        public string patient_type;
        public string credit_type;
        public string dname;
        public double pmsr;
        public double qty;
        public double unit;
        public double rate;
        public double srate;
        /// <summary>
        /// Date text that y_m_master parses with the current culture.
        /// </summary>
        public string whn;

        // patient: name, phone, date of birth (dd/MM/yyyy), address, gender
        public string ptnname;
        public string ptnphone;
        public string ptnage;
        public string ptnaddr;
        public string ptngender;

        // referer's booking
        public int tagno;
        /// <summary>
        /// tagno holds the purpose in a referer's booking and the tag number on a ticket.
        /// </summary>
        public string transid;
        public int docid;
        public int odid;

        // ticket: also the patient's name, date of birth and gender, and the tag number
        public string booktime;
        public string docname;
        /// <summary>
        /// Whole years; 0 when the date of birth does not read as dd/MM/yyyy.
        /// </summary>
        public int age;
        /// <summary>
        /// When the booking was made, read from bookedat.
        /// </summary>
        public DateTime tran_date;
    }
}
