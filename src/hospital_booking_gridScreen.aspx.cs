/*
 * Lets a signed-in patient pick a visiting date on a calendar. Page load shows the visiting time
 * decrypted from the query string. Choosing a date decrypts the doctor id and time and passes
 * them, with the session and the chosen date, to clsDoctorInfo.bookingSession. It then redirects
 * to the patient booking page, forwarding the encrypted values unchanged.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using Edu.com.Demo;

public partial class hospital_booking_gridScreen : System.Web.UI.Page
{
    objLogin objlogin = new objLogin();

    protected void Page_Load(object sender, EventArgs e)
    {
        // A request with no account pid in the session is sent to the login page.
        if (Session["StrPid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {
            lbltime.Text = "Visiting Time : " + objlogin.Decrypt(Request.QueryString["etime"], clsCommon.createDBCon());
        }
    }

    /// <summary>
    ///*********************************************
    /// The patient picks the visiting date: the booking is set for the doctor
    /// and visiting time of the query string, then the booking page is loaded.
    /// *********************************************
    /// </summary>
    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        string con = clsCommon.createDBCon();
        string odid = objlogin.Decrypt(Request.QueryString["eodid"], con);
        // The same connection string is used to decrypt both query values.
        string time = objlogin.Decrypt(Request.QueryString["etime"], con);
        new clsDoctorInfo().bookingSession(Session, odid, Calendar1.SelectedDate, time);
        // The date is formatted with the invariant culture, so the "/" in the pattern stays a
        // slash whatever the server culture's date separator is.
        Response.Redirect("hospital_booking_patient.aspx?realod=uesr&epid=" + objlogin.Encrypt(Session["StrPid"].ToString())
            + "&eodid=" + Request.QueryString["eodid"] + "&etime=" + Request.QueryString["etime"]
            + "&date=" + Calendar1.SelectedDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
    }
}
