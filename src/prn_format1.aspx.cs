using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Edu.com.Demo;

public partial class prn_format1 : System.Web.UI.Page
{
    /// <summary>
    /// Shows the ticket stored at the signed-in account's latest booking, to print it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["StrPid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        DataTable dt = new ConnectDb().Fn_Populate_Datagrid("select ticket from adm_blob where accountpid = " + Convert.ToInt32(Session["StrPid"])
            + " order by blobid desc limit 1", "blob", clsCommon.createDBCon()).Tables["blob"];
        Response.Write(dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "No ticket has been booked yet.");
    }
}
