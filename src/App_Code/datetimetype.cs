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
        public int visitid;
        public string patient_type;
        public string credit_type;
        public string dname;
        public double pmsr;
        public double tms1000;
        public double unit;
        public double rate;
        public double srate;
        public string whn;

        // last patient: name, phone, date of birth, address, gender
        public string sex;
        public string diag;
        public string tms2000;
        public string tms3000;
        public string temp;

        // referer's booking
        public int tagno;
        public string transid;
        public int docid;
        public int odid;

        // ticket
        public string pname;
        public string tm1000;
        public string tms400;
        public int docexp;
        public string nm;
        public string sname;
        public string tm;
        public DateTime tran_date;
    }
}
