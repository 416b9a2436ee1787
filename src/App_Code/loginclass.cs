namespace Edu.com.Demo
{
    /// <summary>
    /// Record of an account's login status (T = active) and number.
    /// </summary>
    public class loginclass
    {
        public string Check_status;
        public int User_number;
    }
}
