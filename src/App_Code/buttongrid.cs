namespace Edu.com.Demo
{
    /// <summary>
    /// Record of the chosen doctor's details for a booking date and time, and the doctor's row in the doctor grid.
    /// </summary>
    public class buttongrid
    {
        public string docname;
        public string deptname;
        public string currency;
        public string docdegree;
        public string docexp;
        public double docamount;
        public string optime;
        public string avldays;
        public string avl;
        /// <summary>
        /// Grid row of the doctor: the caller's offset plus the number of doctors of the same
        /// department that sort ahead of this one by name.
        /// </summary>
        public int rw;
    }
}
