using System;
using System.Data;

namespace Edu.com.Demo
{
    /// <summary>
    /// A patient's record.
    /// </summary>
    public class clspatient
    {
        /// <summary>
        /// Name, phone, address, gender and date of birth (MM/dd/yyyy) of the patient.
        /// </summary>
        public DataSet get_ptndetails(string ptnid)
        {
            return new ConnectDb().Fn_Populate_Datagrid("select ptnname, ptnphone, ptnaddr, ptngender, ptnage from adm_patient where ptnid = "
                + Convert.ToInt32(ptnid), "ptn", clsCommon.createDBCon());
        }
    }
}
