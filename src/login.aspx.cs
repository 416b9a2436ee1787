using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Edu.com.Demo;

public partial class login : System.Web.UI.Page
{
    /// <summary>
    ///*********************************************
    /// Signs a patient account in: sets the session and the cookies that
    /// the booking pages read, then goes to the doctor choice.
    /// *********************************************
    /// </summary>
    protected void btnlogin_Click(object sender, EventArgs e)
    {
        ConnectDb objcon = new ConnectDb();
        string qry = "select pid, uid, pname, ptnid from ptn_account where status = 'T' and uid = '" + txtuid.Text.Trim().Replace("'", "''")
            + "' and pwd = encode(sha256(convert_to('" + txtpwd.Text.Replace("'", "''") + "', 'UTF8')), 'hex')";
        DataTable dt = objcon.Fn_Populate_Datagrid(qry, "login", clsCommon.createDBCon()).Tables["login"];
        if (dt.Rows.Count == 0)
        {
            lblmsg.Text = "Invalid user id or password.";
            return;
        }
        Session["StrPid"] = dt.Rows[0]["pid"].ToString();
        Session["StrUid"] = dt.Rows[0]["uid"].ToString();
        Session["StrPname"] = dt.Rows[0]["pname"].ToString();

        // patient: the account's own patient record, if any; username: no staff "user" for a patient
        Response.Cookies["patient"]["pid"] = dt.Rows[0]["pid"].ToString();
        if (dt.Rows[0]["ptnid"] != DBNull.Value)
            Response.Cookies["patient"]["ptnid"] = dt.Rows[0]["ptnid"].ToString();
        Response.Cookies["username"]["uid"] = dt.Rows[0]["uid"].ToString();
        Response.Redirect("hospital_booking_grid.aspx");
    }
}
