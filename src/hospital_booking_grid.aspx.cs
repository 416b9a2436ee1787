/*
 * Lists doctors' visiting slots to a signed-in patient and turns the chosen one into a booking
 * date. Page_Load binds the grid once, and the row command reads that row's keys and stores the
 * booking in the session for the booking page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Edu.com.Demo;

public partial class hospital_booking_grid : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["StrPid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {
            ConnectDb objcon = new ConnectDb();
            // The lateral values list splits each visiting day into two rows, first time then
            // second, and the fee is shown with the hospital currency in front.
            string qry = "select d.odid, d.docname, t.deptname, h.currency || d.docfees as docfees, v.visingd, x.vtime"
                + " from adm_doctor d join adm_department t on t.dept_code = d.dept_code cross join adm_hospital h"
                + " join adm_doctor_vtime v on v.odid = d.odid cross join lateral (values (1, v.first_vtime), (2, v.second_vtime)) as x(n, vtime)"
                + " order by t.deptname, d.docname,"
                + " weekday_no(v.visingd), x.n";
            gv_doctors.DataSource = objcon.Fn_Populate_Datagrid(qry, "doctors", clsCommon.createDBCon());
            gv_doctors.DataBind();
        }
    }

    /// <summary>
    ///*********************************************
    /// The patient chooses a doctor's visiting day and time: the booking is
    /// set for the next date of that day, then the booking page opens.
    /// *********************************************
    /// </summary>
    protected void gv_doctors_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Choose")
        {
            // The command argument is the clicked row's index, used to reach odid, visingd and
            // vtime.
            DataKey key = gv_doctors.DataKeys[Convert.ToInt32(e.CommandArgument)];
            // visingd must hold a DayOfWeek name, or Enum.Parse throws.
            DayOfWeek day = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), key["visingd"].ToString());
            // Gives 1 to 7 days ahead and never today: on a Monday, Monday gives (1-1+6)%7+1 = 7,
            // while Wednesday gives (3-1+6)%7+1 = 2.
            DateTime date = DateTime.Today.AddDays(((int)day - (int)DateTime.Today.DayOfWeek + 6) % 7 + 1);
            new clsDoctorInfo().bookingSession(Session, key["odid"].ToString(), date, key["vtime"].ToString());
            Response.Redirect("hospital_booking_patient.aspx");
        }
    }
}
