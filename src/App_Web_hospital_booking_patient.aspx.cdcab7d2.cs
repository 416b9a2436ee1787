/*
 * Books an outdoor patient with a doctor of the hospital in Session["hhid"]. The doctor grid leads
 * to that doctor's visiting days, then to a calendar date and one of two daily slots. On submit,
 * showdata checks the slot's capacity. btnsubmit_Click then either advances the existing pcount
 * row for that date and slot or, for the date's first booking, calls patientout_insert to seed
 * one. Each path writes the patient, account, tracking, daily and yearly totals and
 * confirm-details rows in one SqlTransaction, committing only if every step changes a row.
 * right_time must run before total_out, which reads the date parts it fills.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;


/// <summary>
/// Implements IRequiresSessionState so Session can be read in every handler. All state that must
/// survive between postbacks lives in Session, ViewState or control values, because a new page
/// instance is built for each request and the private fields below start from their initial values
/// every time.
/// </summary>
public class hospital_booking_patient : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Controls bound from the page markup by ID. Datagrid3 is filled by dg3_display and
	/// gv_visitDT_existing by dg3_edit. panel_new holds the booking form, Panel1 the
	/// referring-doctor boxes, tr_prev_information the previous-visit lookup and tbl_confirm the
	/// same-day due clearance.
	/// </summary>
	protected ASP.header_patient_ascx Header_patient1;
	protected ASP.username_ascx UserName2;
	protected ASP.sidemenu_patient_ascx Sidemenu_patient1;
	protected System.Web.UI.WebControls.DataGrid Datagrid3;
	protected System.Web.UI.WebControls.Image Image1;
	protected System.Web.UI.WebControls.Label Label2;
	protected System.Web.UI.HtmlControls.HtmlTable tbl_exclaim;
	protected System.Web.UI.WebControls.GridView gv_visitDT_existing;
	protected System.Web.UI.WebControls.Label lblmsg_grid;
	protected System.Web.UI.WebControls.Image Image2;
	protected System.Web.UI.WebControls.Label lbldocname;
	protected System.Web.UI.WebControls.TextBox txtpname;
	protected System.Web.UI.WebControls.TextBox pphno;
	protected System.Web.UI.WebControls.TextBox txtage;
	protected System.Web.UI.WebControls.TextBox txtpaddr;
	protected System.Web.UI.WebControls.RadioButton rb_male;
	protected System.Web.UI.WebControls.RadioButton rb_female;
	protected System.Web.UI.WebControls.TextBox txtpid;
	protected System.Web.UI.WebControls.TextBox txtbookdate;
	protected System.Web.UI.WebControls.ImageButton btndate;
	protected System.Web.UI.WebControls.Calendar Calendar1;
	protected System.Web.UI.WebControls.Label lblvt;
	protected System.Web.UI.WebControls.RadioButton rb_f_time;
	protected System.Web.UI.WebControls.RadioButton rb_s_time;
	protected System.Web.UI.WebControls.LinkButton lkcheckavldate;
	protected System.Web.UI.WebControls.Label lbltime;
	protected System.Web.UI.HtmlControls.HtmlTableRow tr_book_time;
	protected System.Web.UI.WebControls.Label lbldocfees;
	protected System.Web.UI.WebControls.Label lblcurrency;
	protected System.Web.UI.WebControls.Label lblfeesamt;
	protected System.Web.UI.WebControls.Label lblcurrency1;
	/// <summary>
	/// When checked, the charged amount is the doctor fee; when unchecked, it is the hospital
	/// registration fee. chk_fullCharge_CheckedChanged copies the chosen value from ViewState into
	/// lblfeesamt.
	/// </summary>
	protected System.Web.UI.WebControls.CheckBox chk_fullCharge;
	protected System.Web.UI.WebControls.RadioButton rbReffered_yes;
	protected System.Web.UI.WebControls.RadioButton rbReffered_no;
	protected System.Web.UI.WebControls.TextBox txtdname;
	protected System.Web.UI.WebControls.TextBox txtaddrd;
	protected System.Web.UI.WebControls.TextBox txtdphno;
	protected System.Web.UI.HtmlControls.HtmlTable Panel1;
	protected System.Web.UI.UpdatePanel UpdatePanel1;
	/// <summary>
	/// Answer whether the patient has seen this doctor before. rb_yes shows tr_prev_information so
	/// btn_verify_Click can search old records; rb_no hides it and marks the patient as new. One of
	/// the two must be checked before btnsubmit_Click will book.
	/// </summary>
	protected System.Web.UI.WebControls.RadioButton rb_yes;
	protected System.Web.UI.WebControls.RadioButton rb_no;
	protected System.Web.UI.WebControls.TextBox txt_prev_pid;
	protected System.Web.UI.WebControls.TextBox txt_prev_billno;
	protected System.Web.UI.WebControls.TextBox txt_prev_contact;
	protected System.Web.UI.WebControls.Label lbl_verify_result;
	protected System.Web.UI.WebControls.ImageButton btn_verify;
	protected System.Web.UI.HtmlControls.HtmlTable tr_prev_information;
	protected System.Web.UI.WebControls.CheckBox chk_terms;
	protected System.Web.UI.WebControls.HyperLink hlk_terms;
	protected System.Web.UI.WebControls.Label lblmsg;
	protected System.Web.UI.WebControls.ImageButton btnsubmit;
	protected System.Web.UI.WebControls.ImageButton btn_close;
	protected System.Web.UI.HtmlControls.HtmlTable panel_new;
	protected System.Web.UI.WebControls.Label lbldocfees1;
	protected System.Web.UI.WebControls.Label lbl_currency;
	protected System.Web.UI.WebControls.Label lbl_booking_fees;
	protected System.Web.UI.WebControls.Label lbl_currency1;
	/// <summary>
	/// Pre-filled after a same-day booking with doctor fee minus booking fee. Because it is a text
	/// box, the value may be edited before btn_due_clearance_Click sends it to the database as a
	/// float.
	/// </summary>
	protected System.Web.UI.WebControls.TextBox txt_receiving_amount;
	protected System.Web.UI.WebControls.Label lbl_currency2;
	protected System.Web.UI.WebControls.Label lbl_final_msg;
	protected System.Web.UI.WebControls.ImageButton btn_due_clearance;
	protected System.Web.UI.HtmlControls.HtmlTable tbl_confirm;
	protected System.Web.UI.WebControls.Label Label1;
	protected System.Web.UI.WebControls.LinkButton hyp_print;
	protected ASP.footer_ascx Footer1;
	protected System.Web.UI.HtmlControls.HtmlForm Form1;
	protected System.Web.UI.WebControls.LinkButton LinkButton11;
	protected System.Web.UI.WebControls.LinkButton Linkbutton7;
	protected System.Web.UI.WebControls.LinkButton LinkButton4;
	protected System.Web.UI.WebControls.LinkButton Linkbutton9;
	protected System.Web.UI.WebControls.LinkButton LinkButton5;
	protected System.Web.UI.WebControls.LinkButton showplkbtn;
	protected System.Web.UI.WebControls.LinkButton Linkbutton10;
	protected System.Web.UI.WebControls.LinkButton Linkbutton3;

	/// <summary>
	/// Set to 1 by showdata when the chosen date and slot already hold as many patients as the
	/// doctor allows. btnsubmit_Click then refuses the booking. Like every field here, it is 0 at
	/// the start of each request.
	/// </summary>
	private int booking_full;
	/// <summary>
	/// Tested at the top of btnsubmit_Click and set to 1 on most exit paths of the booking code,
	/// including the finally block. Being a page field, it starts at 0 on every request.
	/// </summary>
	private int i_error;

	#region Web Form Designer generated code
	/// <summary>
	/// Runs InitializeComponent before the base OnInit, so the submit handler is attached on every
	/// request, first load or postback.
	/// </summary>
	override protected void OnInit(EventArgs e)
	{
		//
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
		//
		InitializeComponent();
		base.OnInit(e);
	}
	/// <summary>
	/// Attaches btnsubmit_Click to the submit image button's Click event.
	/// </summary>
	protected void InitializeComponent() {
		btnsubmit.Click += new System.Web.UI.ImageClickEventHandler(this.btnsubmit_Click);

	}
	#endregion
	
	/// <summary>
	/// Text pieces of the hospital clock filled by right_time. date_ad is the date part, time_ad
	/// the time part including its leading space, and month1, day1 and year1 are the
	/// slash-separated date parts. All stay empty until right_time succeeds in the current request.
	/// </summary>
	private string date_ad="";
	private string time_ad="";
	private string month1="";
	private string day1="";
	private string year1="";
	private string sub1="";
	/// <summary>
	/// Bill number built in btnsubmit_Click before anything is written. patientout_insert, which is
	/// only called from there, writes the same value into the patient and tracking rows.
	/// </summary>
	private string billno="";
	/// <summary>
	/// Hospital date-time filled by hos_righttime. Until that call runs in the current request it
	/// holds DateTime's default value. Its day, month and year go into the patient and tracking
	/// rows as the date the booking was made.
	/// </summary>
	private System.DateTime t= new DateTime();
	

	#region UserDefined Variable

	/// <summary>
	/// sex and age are read from the form in btnsubmit_Click before any insert. login_date and time
	/// are filled by hos_righttime and consumed by login_insrt to find and stamp the user's
	/// tbllogin row.
	/// </summary>
	String sex="";
	String age="";
	String date="";
	String time="";
	String login_date = "";

	#endregion
	/// <summary>
	/// Kept in ViewState so it survives postbacks. It is "new" after rb_no or a failed lookup,
	/// "old" after btn_verify_Click finds a record, and "" after rb_yes until verification. A
	/// missing key reads as "" because Convert.ToString of null returns an empty string.
	/// </summary>
	string patient_type { get { return Convert.ToString(ViewState["patient_type"]); } set { ViewState["patient_type"] = value; } }

    /// <summary>
    /// Typed access to the current request's profile; the cast requires the configured profile to
    /// be a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance; 
        }
    }
	
	/// <summary>
	/// Adds client-side checks to the availability link and the submit button, and redirects when
	/// Session["uname"] is missing. On the first load only, it binds the doctor grid, hides every
	/// later step of the form and reads the hospital clock and cached account rows.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
        // The postback happens only when the named client function returns true. A false result
        // cancels the click in the browser before any server handler runs.
        lkcheckavldate.Attributes.Add("OnClick", "JavaScript:return outdoor_checkdate()");
        btnsubmit.Attributes.Add("OnClick", "JavaScript:return outdoor_patient()");
        // This check runs on every request, postback or not, so no handler below runs without a
        // user name in Session. Response.Redirect ends the response at this point.
        if (Session["uname"] == null)
        {
            Response.Redirect("AccountDeptUserid.aspx");
            return;
        }
        

		if (!IsPostBack)
		{
			Calendar1.Visible = false;
			// The grid is bound once here. Later page changes rebind through dg3_paging, and on
			// other postbacks the grid is restored from view state.
			dg3_display();
			panel_new.Visible = false;
			Panel1.Visible = false;
			btnsubmit.Visible = false;
			btn_close.Visible = false;
			hyp_print.Visible = false;
			hos_righttime();
			tr_book_time.Visible = false;
			tbl_confirm.Visible = false;
			tr_prev_information.Visible = false;
            // The order matters: total_out builds its outdoor_account query from year1, month1 and
            // day1. If right_time failed, Convert.ToInt32 on an empty string throws, and total_out
            // only shows the error in lblmsg.
            right_time();
            total_out();
		}
        // Keeps the browser at the same scroll position across postbacks, since the form is long
        // and most controls cause a postback.
        Page.MaintainScrollPositionOnPostBack = true;
	}

	/// <summary>
	/// Reads the hospital's current date-time from the HOS_righttime procedure and splits its text
	/// form into the date and time fields. Text of the form "5/17/YYYY 10:30:00 AM" yields month1
	/// "5", day1 "17", year1 "YYYY", date_ad "5/17/YYYY" and time_ad " 10:30:00 AM". Any error is
	/// swallowed and leaves the fields empty.
	/// </summary>
	private void right_time()
	{
		string sub1="";
				
		//creating connection as con with database from connect
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		try
		{
			connection.Open();
			
			SqlCommand command = null;
			command = new SqlCommand("HOS_righttime",connection);
			command.CommandType = CommandType.StoredProcedure;
			
				
			SqlParameter param = new SqlParameter();
			param = new SqlParameter("@hid",SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			param.Value = Session["hhid"].ToString();
			command.Parameters.Add(param);
			
			// The cast requires the procedure's first value to be a non-null DateTime. A DBNull, a
			// null or another type throws and falls into the catch below.
			DateTime r = (DateTime) command.ExecuteScalar();
			// DateTime.ToString follows the server's current culture. The splits therefore need a
			// month/day/year text with a single space before the time: the first space separates
			// date_ad from time_ad.
			date_ad = r.ToString().Substring(0,r.ToString().IndexOf(' '));
			time_ad = r.ToString().Substring(r.ToString().IndexOf(' '));
				
			
			// month1 is the text before the first slash, day1 the text between the first two
			// slashes, and year1 the text after the last slash.
			month1 = date_ad.Substring(0,date_ad.IndexOf('/'));
			sub1 = date_ad.Substring(date_ad.IndexOf('/')+1);
			day1 = sub1.Substring(0,sub1.IndexOf('/'));
			year1 = date_ad.Substring(date_ad.LastIndexOf('/')+1);
				

			
			
		}
		catch(Exception e3)
		{
			// The exception is discarded. Callers find the date fields still empty and fail later
			// when converting them.
			e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}
		
	
	}




	/// <summary>
	/// Loads the doctor in Session["did"], creates a fresh patient id, shows the booking form and
	/// decides the amount to charge. If outdoor_reg_fee has a row for the hospital, that
	/// registration fee is charged; otherwise the doctor fee is charged. Both amounts are stored in
	/// ViewState for chk_fullCharge_CheckedChanged and the same-day confirm table.
	/// </summary>
	private void display()
	{
		//creating connection as con with database from connect
			string connect = common.connect(); 
			SqlConnection connection = new SqlConnection(connect);
		
			SqlCommand command = null;
			// The fee query text is prepared here but runs later on the same open connection,
			// after the name lookup. The doctor id is a parameter, while the hospital id is
			// appended after Convert.ToInt32 turns it into a number.
			string sql = "select docfees from doctorfees where odid=@did and hid=" + Convert.ToInt32(Session["hhid"].ToString());
		
			try
			{
				connection.Open();
			
				command = new SqlCommand("HOS_docname_show",connection);
				command.CommandType = CommandType.StoredProcedure;
				
				
				SqlParameter param = new SqlParameter();
				param = command.Parameters.Add("@hid",SqlDbType.Int,4);
				param.Direction = ParameterDirection.Input;
				param.Value = Convert.ToInt32(Session["hhid"].ToString());
				param =  command.Parameters.Add("@did",SqlDbType.VarChar,20);
				param.Direction = ParameterDirection.Input;
				param.Value =  Session["did"].ToString();

				SqlDataAdapter adapter = new SqlDataAdapter(command);
				DataSet ds = new DataSet();
				adapter.Fill(ds,"doctorfees");

				// Rows[0] throws when the procedure returns no row. The catch then writes the
				// exception text into lblfeesamt rather than into a message label.
				lbldocname.Text = "Booking For Doctor - " + ds.Tables["doctorfees"].Rows[0][0].ToString();
				
				command = new SqlCommand(sql,connection);
				command.Parameters.AddWithValue("@did",Session["did"].ToString());
				// ExecuteScalar returns null when the doctor has no doctorfees row for the
				// hospital. ToString then throws, and the same catch shows the message.
				string fees = command.ExecuteScalar().ToString();
				lbldocfees.Text=fees.ToString();

				Panel1.Visible = false;
				// A new random id is made every time the form opens. If the patientoutd insert
				// later reports a duplicate primary key, btnsubmit_Click's catch replaces the id
				// so the user can submit again.
				txtpid.Text = "OID" + Convert.ToString(RandomNumber(1,9999999));
				Session["doctorname"] = ds.Tables["doctorfees"].Rows[0][0].ToString();
				panel_new.Visible = true;
				btnsubmit.Visible = true;
                btn_close.Visible = true;
				// The currency is wrapped in HTML markup. Label renders its Text as given, so the
				// markup reaches the page as formatting.
				lblcurrency.Text = "<font color=Navy><b>(" + Session["currency"].ToString() + ")</b></font>";
				lblcurrency1.Text = "<font color=Navy><b>(" + Session["currency"].ToString() + ")</b></font>";

				sql = "select reg_fee from outdoor_reg_fee where hid=" + Convert.ToInt32(Session["hhid"].ToString());
				command = new SqlCommand(sql,connection);
				// ExecuteScalar runs twice, once for the test and once for the value. A NULL
				// reg_fee arrives as DBNull, which passes the null test and gives an empty string.
				if(command.ExecuteScalar()!=null)
				{
					lblfeesamt.Text = command.ExecuteScalar().ToString();
					ViewState["hos_reg_fee"]=lblfeesamt.Text;
					ViewState["doc_fee"]=fees.ToString();
				}
				else
				{
					// Without a registration-fee row, both ViewState entries hold the doctor fee.
					// Toggling chk_fullCharge therefore shows the same amount either way.
					lblfeesamt.Text = fees.ToString();
					ViewState["doc_fee"]=lblfeesamt.Text;
					ViewState["hos_reg_fee"]=fees.ToString();
				}
			}
			catch(Exception e2)
			{
				lblfeesamt.Text = e2.Message.ToString();
			}
			finally
			{
				connection.Close();
			}
	}

	/// <summary>
	/// Returns a value from a up to b − 1, because Random.Next excludes its upper bound. Each call
	/// builds a new time-seeded Random, so calls made in quick succession can return the same
	/// number.
	/// </summary>
	protected int RandomNumber(int a, int b) 
	{
		Random r = new Random();
		return r.Next(a, b);
	} 

	/// <summary>
	/// Binds Datagrid3 to HOS_outdoor_doctor for the hospital. With no rows the grid is hidden and
	/// lblmsg_grid says so. It queries again on every call, which dg3_paging relies on after
	/// changing CurrentPageIndex.
	/// </summary>
	private void dg3_display()
	{
		//creating connection as con with database from connect
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		
		SqlCommand command = null;
		
		try
		{
			connection.Open();

			command = new SqlCommand("HOS_outdoor_doctor",connection);
			command.CommandType = CommandType.StoredProcedure;
				
				
			SqlParameter param = new SqlParameter();
			param =  command.Parameters.Add("@hid",SqlDbType.Int,4);
			param.Direction = ParameterDirection.Input;
			param.Value =  Convert.ToInt32(Session["hhid"].ToString());

			SqlDataAdapter adapter = new SqlDataAdapter(command);
			DataSet ds = new DataSet();
			adapter.Fill(ds,"doctorfees");
			
			if(ds.Tables["doctorfees"].Rows.Count>0)
			{
				Datagrid3.Visible=true;
				Datagrid3.DataSource = ds.Tables["doctorfees"];
				Datagrid3.DataBind();
			}
			else
			{
				Datagrid3.Visible=false;
				lblmsg_grid.Visible=true;
				lblmsg_grid.Text = "There Is No OutdoorDoctor In this Hospital";
			}		
		}
		catch(Exception e3)
		{
			e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}	
	}

	/// <summary>
	/// Books the first patient on a date and slot that has no pcount row yet. It reads the slot's
	/// start time, then in one transaction inserts the patient, seeds pcount with count 1 at that
	/// start time and posts the fee through insert_into_account. It then writes the tracking,
	/// daily-total, yearly-total and confirm-details rows. A zero row count at any step rolls all
	/// of them back. Which of the two insert forms runs depends only on whether all three referral
	/// boxes are empty.
	/// </summary>
	private void patientout_insert()
	{
		// Refreshes date_ad, time_ad and the date parts. The daily account row, the financial-year
		// key and the confirm-details row below all need them.
		right_time();
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		
		SqlCommand command = null;
			
		try
		{
			
			int s=0;
			string sql = "";
			
			// s is the slot number stored in every row: 1 for the first visiting time and 2 for
			// the second. If neither button is checked, sql stays empty and the command throws.
			// btnsubmit_Click checks for a slot before this method can run.
			if(rb_f_time.Checked==true)
			{
				s=1;
				// SQL Server's SUBSTRING from position 0 with length 6 returns the first five
				// characters. A stored visiting time beginning "10:30" therefore yields "10:30".
				sql="select substring(first_Vtime,0,6) from doctoroutdoor_vtime where odid=@odid and hid=@hid and visingd=@vday";
			}
			else if(rb_s_time.Checked==true)
			{
				s=2;
				sql="select substring(second_Vtime,0,6) from doctoroutdoor_vtime where odid=@odid and hid=@hid and visingd=@vday";
			}

			
			connection.Open();
			
			command = new SqlCommand(sql,connection);
			command.Parameters.AddWithValue("@odid",Session["did"].ToString());
			command.Parameters.AddWithValue("@hid",Session["hhid"].ToString());
			// ViewState["vday"] is the upper-case weekday stored when a date was picked in
			// Calendar1. Without a picked date it is null, ToString throws, and the outer catch
			// reports the error.
			command.Parameters.AddWithValue("@vday",ViewState["vday"].ToString());
			// ExecuteScalar returns null when the doctor has no visiting row for that weekday.
			// ToString then throws into the outer catch before any transaction starts.
			string ptime = command.ExecuteScalar().ToString();

			Session["timep"]=ptime;

			// Splits the "hh:mm" start time: "10:30" gives hh "10" and mm "30". These seed
			// pcount's ptime and ptimemm, to which btnsubmit_Click later adds the minutes per
			// patient.
			string mm = ptime.Substring(3,2);
			string hh = ptime.Substring(0,2);
			SqlTransaction trans = null;
			// All three referral boxes empty selects this insert without refdoc columns. Any
			// filled box selects the second branch, which also stores the referring doctor's name,
			// address and phone.
			if(txtdname.Text=="" && txtaddrd.Text=="" && txtdphno.Text=="")
			{
				// hos_righttime refreshes t. Its month, year and day go into pbookmm, pbookyear
				// and pbookdd as the date the booking was made, separate from pbookdate, the
				// appointment date.
				hos_righttime();
				int month = this.t.Month;
				int year = this.t.Year;
				int day = this.t.Day;
			
				// The fee comes from lblfeesamt, set by display or chk_fullCharge_CheckedChanged.
				// Convert.ToSingle throws on non-numeric text, and the outer catch reports it
				// before the transaction begins.
				sql = "insert into patientoutd(pid,hid,odid,pname,ptphno,paddr,ptime,pbookdate,pfee,payment,status,padmin,billno,pbookmm,pbookyear,pbookdd,age,sex,slot_no) values(@pid," + Convert.ToInt32(Session["hhid"].ToString()) +  ",@odid,@pname,@ptphno,@paddr,@ptime,@pbookdate";
				sql = sql + ",'" + Convert.ToSingle(lblfeesamt.Text) +"','Administrator',1,@padmin,@billno," + month + "," + year +"," + day +",@age,@sex," + s +")";
					
				// The new pcount row starts patientcount at 1 and records the slot's start hour
				// and minute. btnsubmit_Click reads these for the next booking on the same date
				// and slot.
				string sql_count = "insert into pcount(odid,hid,patientcount,ptime,ptimemm,pdate,slot_no) values(@odid," + Convert.ToInt32(Session["hhid"].ToString()) + ",1,@ptime,@ptimemm,@pdate," + s +")";
				
				// Every command below must be given this transaction. SqlClient refuses to execute
				// a command on a connection with a pending local transaction unless the command's
				// Transaction is set to it.
				trans=connection.BeginTransaction();
				command = new SqlCommand(sql,connection);
				command.Transaction =trans;
				command.Parameters.AddWithValue("@pid",txtpid.Text);
				command.Parameters.AddWithValue("@odid",Session["did"].ToString());
				command.Parameters.AddWithValue("@pname",txtpname.Text);
				command.Parameters.AddWithValue("@ptphno",pphno.Text);
				command.Parameters.AddWithValue("@paddr",txtpaddr.Text);
				command.Parameters.AddWithValue("@ptime",ptime);
				command.Parameters.AddWithValue("@pbookdate",txtbookdate.Text);
				command.Parameters.AddWithValue("@padmin",Session["uname"].ToString());
				command.Parameters.AddWithValue("@billno",billno);
				command.Parameters.AddWithValue("@age",age);
				command.Parameters.AddWithValue("@sex",sex);
				// ExecuteNonQuery returns the number of affected rows. Exactly one inserted
				// patient row counts as success.
				string ok = command.ExecuteNonQuery().ToString();
				if(ok == "1")
				{
					command = new SqlCommand(sql_count,connection);
					command.Transaction =trans;
					command.Parameters.AddWithValue("@odid",Session["did"].ToString());
					command.Parameters.AddWithValue("@ptime",hh);
					command.Parameters.AddWithValue("@ptimemm",mm);
					command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
					string ok2 = command.ExecuteNonQuery().ToString();
					if(ok2 != "0")
					{
						// insert_into_account reports only through lblmsg.Text, so the string
						// comparison on the next line is the success test. If that method throws,
						// it writes the error text into lblmsg, the comparison fails and the
						// transaction rolls back.
						this.insert_into_account(connection, trans);

						if(lblmsg.Text=="Registration Has Been Successful")
						{
							string sql1="";
							// Returning patients also store old_pid, the id btn_verify_Click found
							// and kept in ViewState["last_old_pid"]; new patients leave that
							// column out. The checking_* columns take the date from t, and
							// confirm_patient starts at 0.
							if(patient_type=="old")
							{
								sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,old_pid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@old_pid,@new_pid,@billno,@ptphno,0)";
							}
							else
							{
								sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@new_pid,@billno,@ptphno,0)";
							}
							command=new SqlCommand(sql1,connection);
							command.Transaction=trans;
							// ViewState["deptname"] is set in dg3_edit from the chosen doctor's
							// grid row. Without it, ToString throws into the outer catch.
							command.Parameters.AddWithValue("@deptname",ViewState["deptname"].ToString());
							command.Parameters.AddWithValue("@odid",Session["did"].ToString());
							if(patient_type=="old")
							{
								command.Parameters.AddWithValue("@old_pid",ViewState["last_old_pid"].ToString());
							}
							command.Parameters.AddWithValue("@new_pid",txtpid.Text);
							command.Parameters.AddWithValue("@billno",billno);
							command.Parameters.AddWithValue("@ptphno",pphno.Text);
							int ok1=command.ExecuteNonQuery();
							if(ok1!=0)
							{
								// Rows cached by total_out earlier in this request. A null entry
								// means no outdoor_account row existed for today, no
								// hospital_inout_account row for the financial year, or no
								// administrator row for the hospital.
								DataSet ds = (DataSet) ViewState["outdoor_account"];
								DataSet ds1 = (DataSet) ViewState["hospital_inout_account"];
								DataSet ds2 = (DataSet) ViewState["hospital_administrator"];

								int x=0;
								string sql2 = "";
								string duration="";
				
								// Financial-year key: after March it is the current year, a hyphen
								// and the next two-digit year; otherwise the previous year, a
								// hyphen and the current two digits. With year1 ending in 12,
								// month 5 gives "…12-13" and month 2 gives "…11-12".
								if(Convert.ToInt32(month1)>3)
								{
									duration = year1 + "-" + Convert.ToString(Convert.ToInt32(year1.Substring(2))+1);
								}
								else
								{
									duration = Convert.ToString(Convert.ToInt32(year1)-1) + "-" + Convert.ToString(year1.Substring(2));
								}

								// When today's row exists, the new total is the cached
								// admission_charge plus this fee. For example, cached 1500 plus
								// fee 100 writes 1600. The figure reflects what total_out read at
								// the start of the request.
								if(ViewState["outdoor_account"]!=null)
								{
									float fees1=Convert.ToSingle(ds.Tables[0].Rows[0]["admission_charge"].ToString()) ;
									fees1=fees1+Convert.ToSingle(lblfeesamt.Text);
									sql2="update outdoor_account set admission_charge='" + fees1 + "' where account_year='" + Convert.ToInt32(year1) + "' and account_month='" + Convert.ToInt32(month1) + "' and account_day='" + Convert.ToInt32(day1) + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
								}
								else
								{
									// First booking of the day: insert a daily row whose
									// admission_charge is this fee alone, with the investigation
									// and department-receive amounts at 0.
									sql2="insert into outdoor_account(hid,account_year,account_month,account_day,admission_charge,investigation_charge,account_dept_receive)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "','" + Convert.ToInt32(year1) + "','" + Convert.ToInt32(month1) +"','" + Convert.ToInt32(day1)+ "','"+ Convert.ToSingle(lblfeesamt.Text)+ "','0','0')";
								}
								command=new SqlCommand(sql2,connection);
								command.Transaction=trans;
								x=command.ExecuteNonQuery();
								if(x!=0)
								{
									string sql3="";
									int y=0;
									// The same add-or-insert pattern per financial year. The
									// cached out_admission plus the fee is written back, or a new
									// row carries the fee, the key and zeros for the other
									// charges.
									if(ViewState["hospital_inout_account"]!=null)
									{
										float fees2=Convert.ToSingle(ds1.Tables[0].Rows[0]["out_admission"].ToString());
										fees2=fees2+Convert.ToSingle(lblfeesamt.Text);
										sql3="update hospital_inout_account set out_admission='" + fees2 + "' where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and duration_year='" + duration + "'";
									}
									else
									{
										sql3="insert into hospital_inout_account(hid,hname,address,phn_no,out_admission,out_investigation,duration_year,bed_charge,ot_charge,sevice_charge,testing_inves,inhouse_doc_fees,ot_medicine,other_medicine,other_service)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@hname,@addr,@contact,'" + Convert.ToSingle(lblfeesamt.Text) + "','0','" + duration +"','0','0','0','0','0','0','0','0')";
									}

									command=new SqlCommand(sql3,connection);
									command.Transaction=trans;
									// Name, address and contact parameters are only needed by the
									// insert text. They come from the administrator row cached by
									// total_out. If no such row was cached, ds2 is null, Rows
									// throws, and the transaction is never committed.
									if(ViewState["hospital_inout_account"]==null)
									{
										command.Parameters.AddWithValue("@hname",ds2.Tables[0].Rows[0]["hname"].ToString());
										command.Parameters.AddWithValue("@addr",ds2.Tables[0].Rows[0]["addr"].ToString());
										command.Parameters.AddWithValue("@contact",ds2.Tables[0].Rows[0]["contact_no"].ToString());
									}
									y=command.ExecuteNonQuery();
									if(y!=0)
									{
										// right_time runs again so admission_date and
										// admission_time record the clock at this step, just
										// before the last insert.
										right_time();
										sql=" insert into outdoor_confirm_details(hid,pid,booking_date,admission_date,admission_fee,confirm_amount,admission_time)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@pid,@booking_date,@admission_date,@admission_fee,'0',@admission_time)";
										command=new SqlCommand(sql,connection);
										command.Transaction=trans;
										command.Parameters.AddWithValue("@pid",txtpid.Text);
										command.Parameters.AddWithValue("@booking_date",txtbookdate.Text);
										// Convert.ToDateTime parses the date text in the server
										// culture, and ToString writes it back as full date-time
										// text, midnight included.
										command.Parameters.AddWithValue("@admission_date",Convert.ToDateTime(date_ad).ToString());
										command.Parameters.AddWithValue("@admission_fee",lblfeesamt.Text);
										command.Parameters.AddWithValue("@admission_time",time_ad);
										int i3=command.ExecuteNonQuery();
										if(i3!=0)
										{
											// Commit happens only after the last row is written.
											// login_insrt then updates tbllogin on its own
											// connection, outside this transaction, so its failure
											// cannot undo the booking.
											trans.Commit();
											login_insrt();
											Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Has Been Successful.');</script>");
											// ViewState["todays_date"] is "1" when
											// Calendar1_SelectionChanged saw a same-day date; that
											// opens the due-clearance table. Other dates show the
											// booking time and print link straight away.
											if(ViewState["todays_date"].ToString()=="1")
											{
												tbl_confirm.Visible=true;
												lbldocfees1.Text=Convert.ToString(ViewState["doc_fee"].ToString());
												lbl_booking_fees.Text=lblfeesamt.Text;
												// Balance still to collect is the doctor fee minus
												// the fee just charged. For example, 500 − 100 =
												// 400. With full charge both amounts match and the
												// result is 0.
												txt_receiving_amount.Text=Convert.ToString(Convert.ToSingle(lbldocfees.Text)-Convert.ToSingle(lbl_booking_fees.Text));
												lbl_currency.Text=Session["currency"].ToString();
												lbl_currency1.Text=Session["currency"].ToString();
												lbl_currency2.Text=Session["currency"].ToString();
												// These values are kept in ViewState because
												// btn_due_clearance_Click runs on a later postback,
												// when the form fields may have changed.
												ViewState["new_billno"]=billno;
												ViewState["new_phno"]=pphno.Text;
												ViewState["new_pid"]=txtpid.Text;
											}
											else
											{
												tbl_confirm.Visible=false;
												hyp_print.Visible=true;
												Label1.Visible=true;
												Label1.Text="<font color=BottolGreen><b>Patient Booking Time : </b></font>" + Session["timep"].ToString() +"<font colour=Red>(Railways Time)</font></b>";
											}
										}	
										else
										{
											lblmsg.Text="Registration Failed";
											trans.Rollback();
										}
									}
									else
									{
										lblmsg.Text="Registration Failed";
										trans.Rollback();
									}
								}
								else
								{
									lblmsg.Text="Registration Failed";
									trans.Rollback();
								}
							}
							else
							{
								lblmsg.Text="Registration Failed";
								trans.Rollback();
							}
						}
						else
						{
							// Reached when insert_into_account did not report success. Here the
							// failure is shown as a client alert, while lblmsg keeps whatever
							// insert_into_account wrote.
							trans.Rollback();
							Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Failed.');</script>");
						}
					}
					else
					{
						lblmsg.Text="Registration Failed";
						trans.Rollback();
					}
				}
				else
				{
					lblmsg.Text="Registration Failed";
					trans.Rollback();
				}
			}
			else
			{
				// Same sequence as the branch above. The patient row also stores refdocname,
				// refdocaddr and refdocph taken from the referral boxes.
				hos_righttime();
				int month = this.t.Month;
				int year = this.t.Year;
				int day = this.t.Day;

				string sql_count = "insert into pcount(odid,hid,patientcount,ptime,ptimemm,pdate,slot_no) values(@odid," + Convert.ToInt32(Session["hhid"].ToString()) + ",1,@ptime,@ptimemm,@pdate," + s +")";
					
				sql = "insert into patientoutd(pid,hid,odid,pname,ptphno,paddr,ptime,pbookdate,pfee,payment,status,refdocname,refdocaddr,refdocph,padmin,billno,pbookmm,pbookyear,pbookdd,age,sex,slot_no) values(@pid," + Convert.ToInt32(Session["hhid"].ToString()) +  ",@odid,@pname,@ptphno,@paddr,@ptime,@pbookdate";
				sql = sql + ",'" + Convert.ToSingle(lblfeesamt.Text) +"','Administrator',1,@refdocname,@refdocaddr,@refdocph,@padmin,@billno," + month + "," + year +"," + day +",@age,@sex," + s +")";
					
				
				trans=connection.BeginTransaction();
				command = new SqlCommand(sql,connection);
				command.Transaction =trans;
				command.Parameters.AddWithValue("@pid",txtpid.Text);
				command.Parameters.AddWithValue("@odid",Session["did"].ToString());
				command.Parameters.AddWithValue("@pname",txtpname.Text);
				command.Parameters.AddWithValue("@ptphno",pphno.Text);
				command.Parameters.AddWithValue("@paddr",txtpaddr.Text);
				command.Parameters.AddWithValue("@ptime",ptime);
				command.Parameters.AddWithValue("@pbookdate",txtbookdate.Text);
				command.Parameters.AddWithValue("@refdocname",txtdname.Text);
				command.Parameters.AddWithValue("@refdocaddr",txtaddrd.Text);
				command.Parameters.AddWithValue("@refdocph",txtdphno.Text);
				command.Parameters.AddWithValue("@padmin",Session["uname"].ToString());
				command.Parameters.AddWithValue("@billno",billno);
				command.Parameters.AddWithValue("@age",age);
				command.Parameters.AddWithValue("@sex",sex);
				string ok = command.ExecuteNonQuery().ToString();
				if(ok == "1")
				{
					command = new SqlCommand(sql_count,connection);
					command.Transaction =trans;
					command.Parameters.AddWithValue("@odid",Session["did"].ToString());
					command.Parameters.AddWithValue("@ptime",hh);
					command.Parameters.AddWithValue("@ptimemm",mm);
					command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
					string ok2 = command.ExecuteNonQuery().ToString();
					if(ok2 != "0")
					{
						this.insert_into_account(connection, trans);

						if(lblmsg.Text=="Registration Has Been Successful")
						{
							string sql1="";
							if(patient_type=="old")
							{
								sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,old_pid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@old_pid,@new_pid,@billno,@ptphno,0)";
							}
							else
							{
								sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@new_pid,@billno,@ptphno,0)";
							}
							command=new SqlCommand(sql1,connection);
							command.Transaction=trans;
							command.Parameters.AddWithValue("@deptname",ViewState["deptname"].ToString());
							command.Parameters.AddWithValue("@odid",Session["did"].ToString());
							if(patient_type=="old")
							{
								command.Parameters.AddWithValue("@old_pid",ViewState["last_old_pid"].ToString());
							}
							command.Parameters.AddWithValue("@new_pid",txtpid.Text);
							command.Parameters.AddWithValue("@billno",billno);
							command.Parameters.AddWithValue("@ptphno",pphno.Text);
							int ok1=command.ExecuteNonQuery();
							if(ok1!=0)
							{
								DataSet ds = (DataSet) ViewState["outdoor_account"];
								DataSet ds1 = (DataSet) ViewState["hospital_inout_account"];
								DataSet ds2 = (DataSet) ViewState["hospital_administrator"];

								int x=0;
								string sql2 = "";
								string duration="";
				
								if(Convert.ToInt32(month1)>3)
								{
									duration = year1 + "-" + Convert.ToString(Convert.ToInt32(year1.Substring(2))+1);
								}
								else
								{
									duration = Convert.ToString(Convert.ToInt32(year1)-1) + "-" + Convert.ToString(year1.Substring(2));
								}

								if(ViewState["outdoor_account"]!=null)
								{
									float fees1=Convert.ToSingle(ds.Tables[0].Rows[0]["admission_charge"].ToString()) ;
									fees1=fees1+Convert.ToSingle(lblfeesamt.Text);
									sql2="update outdoor_account set admission_charge='" + fees1 + "' where account_year='" + Convert.ToInt32(year1) + "' and account_month='" + Convert.ToInt32(month1) + "' and account_day='" + Convert.ToInt32(day1) + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
								}
								else
								{
									sql2="insert into outdoor_account(hid,account_year,account_month,account_day,admission_charge,investigation_charge,account_dept_receive)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "','" + Convert.ToInt32(year1) + "','" + Convert.ToInt32(month1) +"','" + Convert.ToInt32(day1)+ "','" + Convert.ToSingle(lblfeesamt.Text) + "','0','0')";
								}
								command=new SqlCommand(sql2,connection);
								command.Transaction=trans;
								x=command.ExecuteNonQuery();
								if(x!=0)
								{
									string sql3="";
									int y=0;
									if(ViewState["hospital_inout_account"]!=null)
									{
										float fees2=Convert.ToSingle(ds1.Tables[0].Rows[0]["out_admission"].ToString());
										fees2=fees2+Convert.ToSingle(lblfeesamt.Text);
										sql3="update hospital_inout_account set out_admission='" + fees2 + "' where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and duration_year='" + duration + "'";
									}
									else
									{
										sql3="insert into hospital_inout_account(hid,hname,address,phn_no,out_admission,out_investigation,duration_year,ot_charge,sevice_charge,testing_inves,inhouse_doc_fees,ot_medicine,other_medicine,other_service)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@hname,@addr,@contact,'" + Convert.ToSingle(lblfeesamt.Text) + "','0','" + duration +"','0','0','0','0','0','0','0')";
									}

									command=new SqlCommand(sql3,connection);
									command.Transaction=trans;
									if(ViewState["hospital_inout_account"]==null)
									{
										command.Parameters.AddWithValue("@hname",ds2.Tables[0].Rows[0]["hname"].ToString());
										command.Parameters.AddWithValue("@addr",ds2.Tables[0].Rows[0]["addr"].ToString());
										command.Parameters.AddWithValue("@contact",ds2.Tables[0].Rows[0]["contact_no"].ToString());
									}
									y=command.ExecuteNonQuery();
									if(y!=0)
									{
										right_time();
										sql=" insert into outdoor_confirm_details(hid,pid,booking_date,admission_date,admission_fee,confirm_amount,admission_time)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@pid,@booking_date,@admission_date,@admission_fee,'0',@admission_time)";
										command=new SqlCommand(sql,connection);
										command.Transaction=trans;
										command.Parameters.AddWithValue("@pid",txtpid.Text);
										command.Parameters.AddWithValue("@booking_date",txtbookdate.Text);
										command.Parameters.AddWithValue("@admission_date",Convert.ToDateTime(date_ad).ToString());
										command.Parameters.AddWithValue("@admission_fee",lblfeesamt.Text);
										command.Parameters.AddWithValue("@admission_time",time_ad);
										int i3=command.ExecuteNonQuery();
										if(i3!=0)
										{
											// As in the first branch, the single commit covers the
											// patient row, the seeded pcount row, the account
											// entry and all totals written after it.
											trans.Commit();
											login_insrt();
											Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Has Been Successful.');</script>");
											if(ViewState["todays_date"].ToString()=="1")
											{
												tbl_confirm.Visible=true;
												lbldocfees1.Text=Convert.ToString(ViewState["doc_fee"].ToString());
												lbl_booking_fees.Text=lblfeesamt.Text;
												txt_receiving_amount.Text=Convert.ToString(Convert.ToSingle(lbldocfees.Text)-Convert.ToSingle(lbl_booking_fees.Text));
												lbl_currency.Text=Session["currency"].ToString();
												lbl_currency1.Text=Session["currency"].ToString();
												lbl_currency2.Text=Session["currency"].ToString();
												ViewState["new_billno"]=billno;
												ViewState["new_phno"]=pphno.Text;
												ViewState["new_pid"]=txtpid.Text;
											}
											else
											{
												tbl_confirm.Visible=false;
												hyp_print.Visible=true;
												Label1.Visible=true;
												Label1.Text="<font color=BottolGreen><b>Patient Booking Time : </b></font>" + Session["timep"].ToString() +"<font colour=Red>(Railways Time)</font></b>";
											}
										}
										else
										{
											lblmsg.Text="Registration Failed";
											trans.Rollback();
										}
									}
									else
									{
										lblmsg.Text="Registration Failed";
										trans.Rollback();
									}
								}
								else
								{
									lblmsg.Text="Registration Failed";
									trans.Rollback();
								}
							}
							else
							{
								lblmsg.Text="Registration Failed";
								trans.Rollback();
							}
						}
						else
						{
							Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Failed.');</script>");
							trans.Rollback();
						}
					}
					else
					{
						lblmsg.Text="Registration Failed";
						trans.Rollback();
					}
				}
				else
				{
					lblmsg.Text="Registration Failed";
					trans.Rollback();
				}
			}
        }
        catch(Exception e3)
        {
            // Exceptions end up here, including the null lookups above, with the transaction
            // neither committed nor explicitly rolled back. Closing the connection in finally
            // discards any uncommitted work.
            lblmsg.Text = e3.Message.ToString();
        }
        finally
        {
            connection.Close();
        }
	}

	

	/// <summary>
	/// Checks whether the chosen date and slot still have room, and sets lbltime, Session["tnop"]
	/// and booking_full. For a matching pcount row, the next patient number is patientcount + 1,
	/// compared with doctorfees.noofpatient. Equal means last place, greater means available,
	/// smaller means full. With no matching row the date counts as available. A date more than six
	/// days ahead is refused with a message only.
	/// </summary>
	private void showdata()
	{
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		//creating connection as con with database from connect
		
			
		SqlCommand command = null;

		try
		{
			connection.Open();

			int s=0;

			if(rb_f_time.Checked==true)
			{
				s=1;
			}
			else if(rb_s_time.Checked==true)
			{
				s=2;
			}

			// Fetches every booked date for the doctor and slot. The loop below finds the chosen
			// date by comparing text.
			string sql = "select pdate from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and slot_no=" + s;
			string sql1 = "select noofpatient from doctorfees where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString());
			DataSet ds = new DataSet();
			SqlDataAdapter adapter = new SqlDataAdapter(sql,connection);
			adapter.SelectCommand.Parameters.AddWithValue("@odid",Session["did"].ToString());
			adapter.Fill(ds,"pcount");

			string d = txtbookdate.Text;
			
			//Chekc Date
			string sql11 =  "SELECT datediff(dd,getdate(),@bookdate)";
			// DATEDIFF counts day boundaries from the database server's current date to the
			// booking date. Six days ahead gives 6 and is accepted; seven days ahead gives 7 and
			// is rejected. Earlier dates give negative values and also pass this check.
			command = new SqlCommand(sql11,connection);
			command.Parameters.AddWithValue("@bookdate",d);
			int differenceInDates = Convert.ToInt32(command.ExecuteScalar());
			string dd = "";

			if(differenceInDates<=6)
			{
					if(ds.Tables["pcount"].Rows.Count>0)
				    {
					    for(int i=0; i<=ds.Tables["pcount"].Rows.Count -1; i++)
					    {
						    dd = ds.Tables["pcount"].Rows[i][0].ToString();
						    // This is a plain string comparison, so the stored pdate text must
						    // equal txtbookdate's MM/dd/yyyy text exactly.
						    if(dd==d)
						    {
							    string sql2 = "select patientcount from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
							    command = new SqlCommand(sql2,connection);
							    command.Parameters.AddWithValue("@odid",Session["did"].ToString());
							    command.Parameters.AddWithValue("@pdate",dd);
							    // The cast requires patientcount to be a non-null int. Any other
							    // value throws, and the catch shows the message in lbltime.
							    int noofpatient = (int) command.ExecuteScalar();

							    int tnop = 	noofpatient + 1;
					
							    command = new SqlCommand(sql1,connection);
							    command.Parameters.AddWithValue("@odid",Session["did"].ToString());
							    int fixedpatient = (int) command.ExecuteScalar();

							    // Example: with noofpatient 20, a patientcount of 19 gives tnop
							    // 20, the last place. A patientcount of 20 gives 21, which exceeds
							    // the limit, so the date is full.
							    if(fixedpatient == tnop)
							    {
								    // Session["tnop"] carries the new count to btnsubmit_Click,
								    // which writes it into pcount later in the same request.
								    Session["tnop"]=Convert.ToString(tnop);
								    lbltime.Text = "This is last Available booking for this day";
							    }

							    else if(fixedpatient > tnop)
							    {
								    Session["tnop"]=Convert.ToString(tnop);
								    lbltime.Text = "Booking Available";
							    }

							    else
							    {
								    lbltime.Text = "Booking Full on this date,Please select other date";
								    Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Booking Full on this date,Please select other date.');</script>");
								    // booking_full makes btnsubmit_Click refuse the booking. On
								    // the availability-link path only the label and alert take
								    // effect.
								    booking_full=1;
							    }
							    break;
						    }
						    else
						    {
							    // A non-matching row sets the available text. A later matching row
							    // overwrites it before the loop breaks.
							    lbltime.Text = "Booking Available";
						    }
					    }
				    }
				    else
				    {
					    lbltime.Text = "Booking Available";
				    }
			}
			else
			{
				lbltime.Text = "Please select Date within 7 days from today";
			}

		}
		catch(Exception e3)
		{
			lbltime.Text = e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}
	}

	/// <summary>
	/// Copies the booked patient's name, id, phone, address, date and fee into Session after
	/// insert_into_account succeeds. They remain readable after the form is hidden and on later
	/// requests.
	/// </summary>
	private void data()
	{
		Session["txtpname"]=txtpname.Text;
		Session["pid"]=txtpid.Text;
		Session["pphno"]=pphno.Text;
		Session["txtpaddr"]=txtpaddr.Text;
		Session["txtbookdate"]=txtbookdate.Text;
		Session["lblfeesamt"]=lblfeesamt.Text;
	}

	

	/// <summary>
	/// Validates the form and books the patient. Calling right_time, total_out and showdata first
	/// refreshes the date parts, the cached account rows, booking_full and Session["tnop"]. It then
	/// requires the terms, a slot, a referral answer and a previous-visit answer. It either
	/// advances the existing pcount row and writes the booking in one transaction, or calls
	/// patientout_insert when no row exists for that date and slot.
	/// </summary>
	protected void btnsubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		// Every path inside sets i_error to 1, and the finally block sets it too. Because the
		// field is reset for each request, the test passes at the start of each click.
		if(i_error==0)
		{
		right_time();	
		total_out();
			showdata();
		SqlTransaction trans=null;
		// The nested checks run in order: terms, slot, referral answer, previous-visit answer. The
		// first missing item sets its own message in lblmsg.
		if(chk_terms.Checked)
		{
			if(rb_male.Checked==true)
			{
				sex=rb_male.Text;
			}
			else if(rb_female.Checked==true)
			{
				sex=rb_female.Text;
			}
			age=txtage.Text;
			
			if(rb_f_time.Checked || rb_s_time.Checked)
			{
				
				if(rbReffered_yes.Checked || rbReffered_no.Checked)
				{
					if(rb_yes.Checked || rb_no.Checked)
					{
						int s=0;
				
						if(rb_f_time.Checked==true)
						{
							s=1;
						}
						else if(rb_s_time.Checked==true)
						{
							s=2;
						}
						
						
					
						// The bill number is "AD" followed by five characters cut at index 9 of
						// the current FILETIME in decimal. The text "130000000012345678" gives
						// "01234", so the bill number is "AD01234".
						billno = "AD" + DateTime.Now.ToFileTime().ToString().Substring(9,5);
						string name = txtpname.Text.ToUpper();
						//creating connection as con with database from connect
						string connect = common.connect(); 
						SqlConnection connection = new SqlConnection(connect);
		
			
						string d=txtbookdate.Text;
			
						SqlCommand command = null;
						string sql;
						try
						{
							// booking_full comes from the showdata call at the top of this
							// handler. A full date stops here before the connection is opened.
							if(booking_full==1)
							{
								lblmsg.Text="Booking Full on this date,Please select other date";
								i_error=1;
							}
							else
							{
								d=txtbookdate.Text;
								// The first two characters of the date text are converted to a
								// number. A date text shorter than two characters, or not numeric
								// there, throws into the catch.
								string d1=d.Substring(0,2);
								int d2=Convert.ToInt32(d1);
								command=null;


								connection.Open();
								//Chekc Date
								sql="SELECT datediff(dd,getdate(),@bookdate)";
								command = new SqlCommand(sql,connection);
								command.Parameters.AddWithValue("@bookdate",d);
								int differenceInDates = Convert.ToInt32(command.ExecuteScalar());

								// Same six-day limit as in showdata, checked again against the
								// database clock before anything is written.
								if(differenceInDates<=6)
								{
									sql="select pdate from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and slot_no=" + s;
									command = new SqlCommand(sql,connection);
									command.Parameters.AddWithValue("@odid",Session["did"].ToString());
            
									SqlDataAdapter adapter = new SqlDataAdapter();
									DataSet ds = new DataSet();
									adapter.SelectCommand = command;
									adapter.Fill(ds,"pcount");
									int i=0;
									// The loop index is declared outside the loop. After the loop,
									// i equals the row count only when no row matched; a match
									// leaves through break with a smaller i.
									for(; i<=ds.Tables["pcount"].Rows.Count -1; i++)
									{
										string dd = ds.Tables["pcount"].Rows[i][0].ToString();
										if(dd==d)
										{
									
											string vp="select ptime from doctorfees where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString());
											string np="select noofpatient from doctorfees where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString());
											string np2="select patientcount from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
											string fvp="select ptime from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
											string fmp="select ptimemm from pcount where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
											// fit and fit1 are the hour and minute last stored in
											// pcount for this date and slot. vi is the doctor's
											// minutes per patient from doctorfees.ptime, np1 the
											// doctor's patient limit and np3 the current count.
											command=new SqlCommand(fvp,connection);
											command.Parameters.AddWithValue("@odid",Session["did"].ToString());
											command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
											float fit=Convert.ToSingle(command.ExecuteScalar());
											command=new SqlCommand(fmp,connection);
											command.Parameters.AddWithValue("@odid",Session["did"].ToString());
											command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
											float fit1=Convert.ToSingle(command.ExecuteScalar());
											command=new SqlCommand(vp,connection);
											command.Parameters.AddWithValue("@odid",Session["did"].ToString());
											float vi=Convert.ToSingle(command.ExecuteScalar());
											command=new SqlCommand(np,connection);
											command.Parameters.AddWithValue("@odid",Session["did"].ToString());
											int np1=(int) command.ExecuteScalar();
											command=new SqlCommand(np2,connection);
											command.Parameters.AddWithValue("@odid",Session["did"].ToString());
											command.Parameters.AddWithValue("@pdate",d);
											int np3=(int) command.ExecuteScalar();
											float pp1 = 0;

											// Next booking time is the stored minute plus the
											// minutes per patient. For 10:50 with vi 15 the sum is
											// 65, so the minute becomes 5 and the hour 11, and
											// timep reads "11:5" because nothing pads it. For
											// 10:20 it reads "10:35".
											pp1=fit1 + vi;
											Session["pp2"]=pp1;
											// When the minutes roll past 60, pcount gets both the
											// new hour and the new minute. The np1 == np3 branch
											// is not evaluated in this case; showdata's
											// booking_full has already gated capacity.
											if(pp1>=60)
											{
												pp1 = pp1 - 60;
												Session["pp2"]=pp1;
												fit += 1;
												Session["timep"]=fit + ":" + pp1;
												// patientcount is set from Session["tnop"], which
												// showdata wrote earlier in this request after
												// finding the same pcount row.
												string sql1="update pcount set patientcount=" + Convert.ToInt32(Session["tnop"].ToString()) + ",ptime='" + Convert.ToString(fit) + "',ptimemm='" + Convert.ToString(pp1) + "' where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
												// This transaction also covers the patient insert
												// and every write after it. A later failure
												// therefore also undoes this pcount update.
												trans=connection.BeginTransaction();
												command=new SqlCommand(sql1,connection);
												command.Transaction=trans;
												command.Parameters.AddWithValue("@odid",Session["did"].ToString());
												command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
												int i1=command.ExecuteNonQuery();
												if(i1==1)
												{
													lblmsg.Text="Seat Is Updated Successfully";
												}
												else
												{
													trans.Rollback();
													lblmsg.Text="Registration Failed";
													return;
												}

												i_error=1;
											}
											else if(np1==np3)
											{
												// Reached when the count already equals the doctor's
												// limit and the minutes did not roll over. Only the
												// message and i_error are set here.
												lblmsg.Text="No seat Available";
												i_error=1;
											}
											else
											{
												Session["timep"]=fit + ":" + pp1;
												// Without rollover, only the minute column changes
												// and the stored hour is kept. Session["pp2"] holds
												// the sum computed above, which is below 60 here.
												string sql1="update pcount set patientcount=" + Convert.ToInt32(Session["tnop"].ToString()) + ",ptimemm='" + Convert.ToString(Session["pp2"].ToString()) + "'"+"where odid=@odid and hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pdate=@pdate and slot_no=" + s;
												trans=connection.BeginTransaction();
												command=new SqlCommand(sql1,connection);
												command.Transaction=trans;
												command.Parameters.AddWithValue("@odid",Session["did"].ToString());
												command.Parameters.AddWithValue("@pdate",txtbookdate.Text);
												if(command.ExecuteNonQuery()==1)
												{
													lblmsg.Text="Seat Is Updated Successfully";
												}
												else
												{
													trans.Rollback();
													lblmsg.Text="Registration Failed";
													return;
												}
												i_error=1;
											}
							
											// The same referral test as in patientout_insert picks
											// between the insert without and with refdoc columns.
											if(txtdname.Text=="" && txtaddrd.Text=="" && txtdphno.Text=="")
											{
												hos_righttime();
												int m = this.t.Month;
												int y = this.t.Year;
												int d22 = this.t.Day;
			
												// This patient row stores Session["timep"], the
												// computed next booking time, while
												// patientout_insert stores the slot's start time.
												// The patient name is stored in upper case.
												sql="insert into patientoutd(pid,hid,odid,pname,ptphno,paddr,ptime,pbookdate,pfee,payment,status,pbookmm,pbookyear,pbookdd,padmin,billno,age,sex,slot_no)values(@pid," + Convert.ToInt32(Session["hhid"].ToString()) +  ",@odid,@pname,@ptphno,@paddr,@ptime,@pbookdate";
												sql=sql +",'" + Convert.ToSingle(lblfeesamt.Text) +"','Administrator',1," + m + "," + y + "," + d22 +",@padmin,@billno,@age,@sex," + s +")";
					
												command = new SqlCommand(sql,connection);
												command.Transaction=trans;
												command.Parameters.AddWithValue("@pid",txtpid.Text);
												command.Parameters.AddWithValue("@odid",Session["did"].ToString());
												command.Parameters.AddWithValue("@pname",name);
												command.Parameters.AddWithValue("@ptphno",pphno.Text);
												command.Parameters.AddWithValue("@paddr",txtpaddr.Text);
												command.Parameters.AddWithValue("@ptime",Session["timep"].ToString());
												command.Parameters.AddWithValue("@pbookdate",txtbookdate.Text);
												command.Parameters.AddWithValue("@padmin",Session["uname"].ToString());
												command.Parameters.AddWithValue("@billno",billno);
												command.Parameters.AddWithValue("@age",age);
												command.Parameters.AddWithValue("@sex",sex);
												string ok=command.ExecuteNonQuery().ToString();
												if(ok!="0")
												{
													insert_into_account(connection, trans);
													if(lblmsg.Text=="Registration Has Been Successful")
													{
														string sql1="";
														if(patient_type=="old")
														{
															// This tracking insert also records pbookdate, the
															// appointment date from txtbookdate, together with
															// the booking ids and phone.
															sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,old_pid,new_pid,billno,ptphno,confirm_patient,pbookdate) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@old_pid,@new_pid,@billno,@ptphno,0,@pbookdate)";
														}
														else
														{
															sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,new_pid,billno,ptphno,confirm_patient,pbookdate) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@new_pid,@billno,@ptphno,0,@pbookdate)";
														}
														command=new SqlCommand(sql1,connection);
														command.Transaction=trans;
														command.Parameters.AddWithValue("@deptname",ViewState["deptname"].ToString());
														command.Parameters.AddWithValue("@odid",Session["did"].ToString());
														if(patient_type=="old")
														{
															command.Parameters.AddWithValue("@old_pid",ViewState["last_old_pid"].ToString());
														}
														command.Parameters.AddWithValue("@new_pid",txtpid.Text);
														command.Parameters.AddWithValue("@billno",billno);
														command.Parameters.AddWithValue("@ptphno",pphno.Text);
														command.Parameters.AddWithValue("@pbookdate",txtbookdate.Text);
														int ok1=command.ExecuteNonQuery();
														if(ok1!=0)
														{
															DataSet ds_out=(DataSet) ViewState["outdoor_account"];
															DataSet ds1 = (DataSet) ViewState["hospital_inout_account"];
															DataSet ds2 = (DataSet) ViewState["hospital_administrator"];

															int x=0;
															string sql21="";
															string duration="";
				
															if(Convert.ToInt32(month1)>3)
															{
																duration = year1 + "-" + Convert.ToString(Convert.ToInt32(year1.Substring(2))+1);
															}
															else
															{
																duration = Convert.ToString(Convert.ToInt32(year1)-1) + "-" + Convert.ToString(year1.Substring(2));
															}

															if(ViewState["outdoor_account"]!=null)
															{
																float fees1=Convert.ToSingle(ds_out.Tables[0].Rows[0]["admission_charge"].ToString()) ;
																fees1=fees1+Convert.ToSingle(lblfeesamt.Text);
																sql21="update outdoor_account set admission_charge='" + fees1 + "' where account_year='" + Convert.ToInt32(year1) + "' and account_month='" + Convert.ToInt32(month1) + "' and account_day='" + Convert.ToInt32(day1) + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
															}
															else
															{
																sql21="insert into outdoor_account(hid,account_year,account_month,account_day,admission_charge,investigation_charge,account_dept_receive)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "','" + Convert.ToInt32(year1) + "','" + Convert.ToInt32(month1) +"','" + Convert.ToInt32(day1)+ "','"+ Convert.ToSingle(lblfeesamt.Text)+ "','0','0')";
															}
															command=new SqlCommand(sql21,connection);
															command.Transaction=trans;
															x=command.ExecuteNonQuery();
															if(x!=0)
															{
																string sql3="";
																int y1=0;
																if(ViewState["hospital_inout_account"]!=null)
																{
																	float fees2=Convert.ToSingle(ds1.Tables[0].Rows[0]["out_admission"].ToString());
																	fees2=fees2+Convert.ToSingle(lblfeesamt.Text);
																	sql3="update hospital_inout_account set out_admission='" + fees2 + "' where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and duration_year='" + duration + "'";
																}
																else
																{
																	sql3="insert into hospital_inout_account(hid,hname,address,phn_no,out_admission,out_investigation,duration_year,bed_charge,ot_charge,sevice_charge,testing_inves,inhouse_doc_fees,ot_medicine,other_medicine,other_service)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@hname,@addr,@contact,'" + Convert.ToSingle(lblfeesamt.Text) + "','0','" + duration +"','0','0','0','0','0','0','0','0')";
																}

																command=new SqlCommand(sql3,connection);
																command.Transaction=trans;
																if(ViewState["hospital_inout_account"]==null)
																{
																	command.Parameters.AddWithValue("@hname",ds2.Tables[0].Rows[0]["hname"].ToString());
																	command.Parameters.AddWithValue("@addr",ds2.Tables[0].Rows[0]["addr"].ToString());
																	command.Parameters.AddWithValue("@contact",ds2.Tables[0].Rows[0]["contact_no"].ToString());
																}
																y1=command.ExecuteNonQuery();
																if(y1!=0)
																{
																	sql=" insert into outdoor_confirm_details(hid,pid,booking_date,admission_date,admission_fee,confirm_amount,admission_time)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@pid,@booking_date,@admission_date,@admission_fee,'0',@admission_time)";
																	command=new SqlCommand(sql,connection);
																	command.Transaction=trans;
																	command.Parameters.AddWithValue("@pid",txtpid.Text);
																	command.Parameters.AddWithValue("@booking_date",txtbookdate.Text);
																	command.Parameters.AddWithValue("@admission_date",Convert.ToDateTime(date_ad).ToString());
																	command.Parameters.AddWithValue("@admission_fee",lblfeesamt.Text);
																	command.Parameters.AddWithValue("@admission_time",time_ad.ToString());
																	int i3=command.ExecuteNonQuery();
																	if(i3!=0)
																	{
																		trans.Commit();
																		login_insrt();
																		Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Has Been Successful.');</script>");
																		if(ViewState["todays_date"].ToString()=="1")
																		{
																			tbl_confirm.Visible=true;
																			lbldocfees1.Text=Convert.ToString(ViewState["doc_fee"].ToString());
																			lbl_booking_fees.Text=lblfeesamt.Text;
																			txt_receiving_amount.Text=Convert.ToString(Convert.ToSingle(lbldocfees.Text)-Convert.ToSingle(lbl_booking_fees.Text));
																			lbl_currency.Text=Session["currency"].ToString();
																			lbl_currency1.Text=Session["currency"].ToString();
																			lbl_currency2.Text=Session["currency"].ToString();
																			ViewState["new_billno"]=billno;
																			ViewState["new_phno"]=pphno.Text;
																			ViewState["new_pid"]=txtpid.Text;
																		}
																		else
																		{
																			tbl_confirm.Visible=false;
																			hyp_print.Visible=true;
																			Label1.Visible=true;
																			// This success text includes the patient id as well
																			// as the booking time.
																			Label1.Text="<font color=BottolGreen><b>Patient[id:" + txtpid.Text + "] Booking Time : </b></font>" + Session["timep"].ToString() +"<font colour=Red>(Railways Time)</font></b>";
																		}

																	}
																	else
																	{
																		lblmsg.Text="Registration Failed";
																		i_error=1;
																		trans.Rollback();
																	}
																}
																else
																{
																	lblmsg.Text="Registration Failed";
																	i_error=1;
																	trans.Rollback();
																}
															}
															else
															{
																lblmsg.Text="Registration Failed";
																i_error=1;
																trans.Rollback();
															}
														}
														else
														{
															lblmsg.Text="Registration Failed";
															i_error=1;
															trans.Rollback();
														}
													}
													else
													{
														Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Failed.');</script>");
														trans.Rollback();
													}
												}
												else
												{
													lblmsg.Text="Registration Failed";
													i_error=1;
													trans.Rollback();
												}
											}
											else
											{
												hos_righttime();
												int m = this.t.Month;
												int y = this.t.Year;
												int d22 = this.t.Day;
			
												// Same chain as the branch above, with the referring
												// doctor's name, address and phone added to the
												// patient row.
												sql="insert into patientoutd(pid,hid,odid,pname,ptphno,paddr,ptime,pbookdate,pfee,payment,status,pbookmm,pbookyear,pbookdd,refdocname,refdocaddr,refdocph,padmin,billno,age,sex,slot_no)values(@pid," + Convert.ToInt32(Session["hhid"].ToString()) +  ",@odid,@pname,@ptphno,@paddr,@ptime,@pbookdate";
												sql=sql +",'" + Convert.ToSingle(lblfeesamt.Text) +"','Administrator',1," + m + "," + y + "," + d22 +",@refdocname,@refdocaddr,@refdocph,@padmin,@billno,@age,@sex," + s +")";
					
												command = new SqlCommand(sql,connection);
												command.Transaction=trans;
												command.Parameters.AddWithValue("@pid",txtpid.Text);
												command.Parameters.AddWithValue("@odid",Session["did"].ToString());
												command.Parameters.AddWithValue("@pname",name);
												command.Parameters.AddWithValue("@ptphno",pphno.Text);
												command.Parameters.AddWithValue("@paddr",txtpaddr.Text);
												command.Parameters.AddWithValue("@ptime",Session["timep"].ToString());
												command.Parameters.AddWithValue("@pbookdate",txtbookdate.Text);
												command.Parameters.AddWithValue("@refdocname",txtdname.Text);
												command.Parameters.AddWithValue("@refdocaddr",txtaddrd.Text);
												command.Parameters.AddWithValue("@refdocph",txtdphno.Text);
												command.Parameters.AddWithValue("@padmin",Session["uname"].ToString());
												command.Parameters.AddWithValue("@billno",billno);
												command.Parameters.AddWithValue("@age",age);
												command.Parameters.AddWithValue("@sex",sex);
												string ok=command.ExecuteNonQuery().ToString();
												if(ok=="1")
												{
													insert_into_account(connection, trans);

													if(lblmsg.Text=="Registration Has Been Successful")
													{
														string sql1="";
														if(patient_type=="old")
														{
															sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,old_pid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@old_pid,@new_pid,@billno,@ptphno,0)";
														}
														else
														{
															sql1="insert into patientoutd_tracking(hid,checking_yr,checking_month,checking_date,deptname,odid,new_pid,billno,ptphno,confirm_patient) values(" + Convert.ToInt32(Session["hhid"].ToString()) + ",'" + Convert.ToString(t.Year)+ "','" + Convert.ToString(t.Month) + "','" + Convert.ToString(t.Day) + "',@deptname,@odid,@new_pid,@billno,@ptphno,0)";
														}
														command=new SqlCommand(sql1,connection);
														command.Transaction=trans;
														command.Parameters.AddWithValue("@deptname",ViewState["deptname"].ToString());
														command.Parameters.AddWithValue("@odid",Session["did"].ToString());
														if(patient_type=="old")
														{
															command.Parameters.AddWithValue("@old_pid",ViewState["last_old_pid"].ToString());
														}
														command.Parameters.AddWithValue("@new_pid",txtpid.Text);
														command.Parameters.AddWithValue("@billno",billno);
														command.Parameters.AddWithValue("@ptphno",pphno.Text);
														int ok1=command.ExecuteNonQuery();
														if(ok1!=0)
														{
															DataSet ds_out=(DataSet) ViewState["outdoor_account"];
															DataSet ds1 = (DataSet) ViewState["hospital_inout_account"];
															DataSet ds2 = (DataSet) ViewState["hospital_administrator"];

															int x=0;
															string sql21="";
															string duration="";
				
															if(Convert.ToInt32(month1)>3)
															{
																duration = year1 + "-" + Convert.ToString(Convert.ToInt32(year1.Substring(2))+1);
															}
															else
															{
																duration = Convert.ToString(Convert.ToInt32(year1)-1) + "-" + Convert.ToString(year1.Substring(2));
															}

															if(ViewState["outdoor_account"]!=null)
															{
																float fees1=Convert.ToSingle(ds_out.Tables[0].Rows[0]["admission_charge"].ToString()) ;
																fees1=fees1+Convert.ToSingle(lblfeesamt.Text);
																sql21="update outdoor_account set admission_charge='" + fees1 + "' where account_year='" + Convert.ToInt32(year1) + "' and account_month='" + Convert.ToInt32(month1) + "' and account_day='" + Convert.ToInt32(day1) + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
															}
															else
															{
																sql21="insert into outdoor_account(hid,account_year,account_month,account_day,admission_charge,investigation_charge,account_dept_receive)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "','" + Convert.ToInt32(year1) + "','" + Convert.ToInt32(month1) +"','" + Convert.ToInt32(day1)+ "','" + Convert.ToSingle(lblfeesamt.Text) + "','0','0')";
															}
															command=new SqlCommand(sql21,connection);
															command.Transaction=trans;
															x=command.ExecuteNonQuery();
															if(x!=0)
															{
																string sql3="";
																int y1=0;
																if(ViewState["hospital_inout_account"]!=null)
																{
																	float fees2=Convert.ToSingle(ds1.Tables[0].Rows[0]["out_admission"].ToString());
																	fees2=fees2+Convert.ToSingle(lblfeesamt.Text);
																	sql3="update hospital_inout_account set out_admission='" + fees2 + "' where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and duration_year='" + duration + "'";
																}
																else
																{
																	sql3="insert into hospital_inout_account(hid,hname,address,phn_no,out_admission,out_investigation,duration_year,bed_charge,ot_charge,sevice_charge,testing_inves,inhouse_doc_fees,ot_medicine,other_medicine,other_service)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@hname,@addr,@contact,'" + Convert.ToSingle(lblfeesamt.Text) + "','0','" + duration +"','0','0','0','0','0','0','0','0')";
																}

																command=new SqlCommand(sql3,connection);
																command.Transaction=trans;
																if(ViewState["hospital_inout_account"]==null)
																{
																	command.Parameters.AddWithValue("@hname",ds2.Tables[0].Rows[0]["hname"].ToString());
																	command.Parameters.AddWithValue("@addr",ds2.Tables[0].Rows[0]["addr"].ToString());
																	command.Parameters.AddWithValue("@contact",ds2.Tables[0].Rows[0]["contact_no"].ToString());
																}
																y1=command.ExecuteNonQuery();
																if(y1!=0)
																{
																	sql=" insert into outdoor_confirm_details(hid,pid,booking_date,admission_date,admission_fee,confirm_amount,admission_time)values('" + Convert.ToInt32(Session["hhid"].ToString()) + "',@pid,@booking_date,@admission_date,@admission_fee,'0',@admission_time)";
																	command=new SqlCommand(sql,connection);
																	command.Transaction=trans;
																	command.Parameters.AddWithValue("@pid",txtpid.Text);
																	command.Parameters.AddWithValue("@booking_date",txtbookdate.Text);
																	command.Parameters.AddWithValue("@admission_date",Convert.ToDateTime(date_ad).ToString());
																	command.Parameters.AddWithValue("@admission_fee",lblfeesamt.Text);
																	command.Parameters.AddWithValue("@admission_time",time_ad);
																	int i3=command.ExecuteNonQuery();
																	if(i3!=0)
																	{
																		// The commit here makes the pcount update, patient
																		// row, account entry, tracking row, totals and
																		// confirm details durable together.
																		trans.Commit();
																		login_insrt();
																		Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Has Been Successful.');</script>");
																		if(ViewState["todays_date"].ToString()=="1")
																		{
																			tbl_confirm.Visible=true;
																			lbldocfees1.Text=Convert.ToString(ViewState["doc_fee"].ToString());
																			lbl_booking_fees.Text=lblfeesamt.Text;
																			txt_receiving_amount.Text=Convert.ToString(Convert.ToSingle(lbldocfees.Text)-Convert.ToSingle(lbl_booking_fees.Text));
																			lbl_currency.Text=Session["currency"].ToString();
																			lbl_currency1.Text=Session["currency"].ToString();
																			lbl_currency2.Text=Session["currency"].ToString();
																			ViewState["new_billno"]=billno;
																			ViewState["new_phno"]=pphno.Text;
																			ViewState["new_pid"]=txtpid.Text;
																		}
																		else
																		{
																			tbl_confirm.Visible=false;
																			hyp_print.Visible=true;
																			Label1.Visible=true;
																			Label1.Text="<font color=BottolGreen><b>Patient Booking Time : </b></font>" + Session["timep"].ToString() +"<font colour=Red>(Railways Time)</font></b>";
																		}
																	}
																	else
																	{
																		lblmsg.Text="Registration Failed";
																		i_error=1;
																		trans.Rollback();
																	}
																}
																else
																{
																	lblmsg.Text="Registration Failed";
																	i_error=1;
																	trans.Rollback();
																}
															}
															else
															{
																lblmsg.Text="Registration Failed";
																i_error=1;
																trans.Rollback();
															}
														}
														else
														{
															lblmsg.Text="Registration Failed";
															i_error=1;
															trans.Rollback();
														}
													}
													else
													{
														Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('Registration Failed.');</script>");
														trans.Rollback();
													}
												}
												else
												{
													lblmsg.Text="Registration Failed";
													i_error=1;
													trans.Rollback();
												}
											}
											// Stops the loop after the matching date is handled,
											// so the check below sees i smaller than the row count
											// and does not call patientout_insert.
											break;
										}
									}
									// No pcount row matched this date and slot; with zero rows, i
									// is 0 and equals the count. patientout_insert opens its own
									// connection and transaction and seeds the row.
									if(i==ds.Tables["pcount"].Rows.Count)
									{
										this.patientout_insert();
										i_error=1;
									}
								}
								else
								{
									lblmsg.Text="Please select Date within 7 days from today";
									i_error=1;
								}
							}
						}
						catch(Exception e2)
						{
							lblmsg.Text=e2.Message.ToString();
							// Compares with the exact SQL Server message for a duplicate
							// patientoutd key. Only then is a new random patient id generated, so
							// a second submit can succeed. Any other error text is shown as is.
							if(lblmsg.Text=="Violation of PRIMARY KEY constraint 'PK_patientoutd'. Cannot insert duplicate key in object 'patientoutd'. The statement has been terminated.")
							{
								lblmsg.Text="Attempt Faild.Try After Some Time.";
								txtpid.Text = "OID" + Convert.ToString(RandomNumber(1,9999999));
							}
						}
						finally
						{
							// i_error is set to 1 after every attempt that got past the form
							// checks, whatever the outcome.
							connection.Close();
							i_error=1;
						}
					}
					else
					{
						lblmsg.Text="please confirm the previous details.";
						i_error=1;
						return;
					}
				}
				else
				{
					lblmsg.Text="please confirm the referral informationl.";
					i_error=1;
					return;
				}
			}
			else
			{
				lblmsg.Text="You must select a visiting time.";
				i_error=1;
				return;
			}
		}
		else
		{
			lblmsg.Text="You must agree to the Terms and Conditions";
			i_error=1;
		}
		}
	}


	

	/// <summary>
	/// Posts the charged fee to the main account through HOS_insert_into_main_account_admin_outdoor
	/// inside the caller's transaction. It reports only through lblmsg.Text, which callers compare
	/// with "Registration Has Been Successful". A return value of "0" means failure. Any other
	/// value saves the form data to Session, records Session["drate"] and hides the booking form
	/// and its buttons.
	/// </summary>
	private void insert_into_account(SqlConnection connection, SqlTransaction trans)
	{
		try
		{
			SqlCommand command = new SqlCommand("HOS_insert_into_main_account_admin_outdoor",connection);
			command.Transaction = trans;
			command.CommandType = CommandType.StoredProcedure;
			
			SqlParameter param = new SqlParameter();
			
			param = command.Parameters.Add("@brate",SqlDbType.Float,8);
			param.Direction = ParameterDirection.Input;
			param.Value = Convert.ToSingle(lblfeesamt.Text);

			param = command.Parameters.Add("@hid",SqlDbType.Int,4);
			param.Direction = ParameterDirection.Input;
			param.Value = Convert.ToInt32(Session["hhid"].ToString());

			param = command.Parameters.Add("@currency",SqlDbType.VarChar,50);
			param.Direction = ParameterDirection.Input;
			param.Value = Session["currency"].ToString();

			// ReturnValue direction captures the procedure's RETURN value; @result is not passed
			// to the procedure as an argument.
			param = command.Parameters.Add("@result",SqlDbType.Int,4);
			param.Direction = ParameterDirection.ReturnValue;
			
			command.ExecuteNonQuery();
			
			// The return value can only be read after ExecuteNonQuery has finished.
			string ret = command.Parameters["@result"].Value.ToString();
			if(ret == "0")
			{
				lblmsg.Text = "Registration Failed";
				i_error=1;
			}
			else
			{
				lblmsg.Text="Registration Has Been Successful";
				data();
				Session["drate"]=lblfeesamt.Text;	
				btnsubmit.Visible=false;
                btn_close.Visible = false;
				panel_new.Visible=false;
				i_error=1;
			}
		}
		catch(Exception e3)
		{
			// On an exception, lblmsg becomes the error text plus a fixed contact notice. The
			// caller's comparison then fails, and the caller rolls back its transaction.
			lblmsg.Text = e3.Message.ToString() + " .Please Contact Nornetec.com for this undesired problem";
		}
	}

	/// <summary>
	/// Caches three lookups in ViewState for the booking code: today's outdoor_account row, the
	/// financial year's hospital_inout_account row and the hospital's administrator row. Each is
	/// stored as a DataSet, or null when no row exists. The booking code adds the fee to these
	/// cached totals and uses the nulls to choose between update and insert.
	/// </summary>
	private void total_out()
	{
		//creating connection as con with database from connect
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		
		SqlCommand command = null;
		SqlDataAdapter adapter = null;
				
		try
		{
			connection.Open();

			//Outdoor_Account
			string sql = "select * from outdoor_account where account_year='" + Convert.ToInt32(year1) + "' and account_month='" + Convert.ToInt32(month1) +"' and account_day='" + Convert.ToInt32(day1) + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
			// Uses year1, month1 and day1 from right_time, so right_time must have filled them
			// earlier in the request.
			command = new SqlCommand(sql,connection);
				
			DataSet ds = new DataSet();
			adapter = new SqlDataAdapter(command);
			adapter.Fill(ds);

			if(ds.Tables[0].Rows.Count>0)
			{
				ViewState["outdoor_account"]=ds;
			}
			else
			{
				ViewState["outdoor_account"]=null;
			}

			//Hospital_account
			string dd = System.DateTime.Now.Month.ToString();
			string dd1 = System.DateTime.Now.Day.ToString();
			string yy = System.DateTime.Now.Year.ToString();
			string duration = "";
			// This financial-year key uses the web server's DateTime.Now. The booking code builds
			// its key from right_time's database clock with the same after-March rule.
			if(Convert.ToInt32(dd)>3)
			{
				duration = yy + "-" + Convert.ToString(Convert.ToInt32(yy.Substring(2))+1);
			}
			else
			{
				duration = Convert.ToString(Convert.ToInt32(yy)-1) + "-" + Convert.ToString(yy.Substring(2));
			}

			sql = "select * from hospital_inout_account where duration_year='" + duration + "' and hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
			command = new SqlCommand(sql,connection);
				
			DataSet ds1 = new DataSet();
			adapter = new SqlDataAdapter(command);
			adapter.Fill(ds1);
			if(ds1.Tables[0].Rows.Count>0)
			{
				// A DataSet is serializable, so storing it in ViewState carries it through
				// postbacks. btnsubmit_Click still calls total_out again before writing.
				ViewState["hospital_inout_account"]=ds1;
			}
			else
			{
				ViewState["hospital_inout_account"]=null;
			}

			//Administrator

			sql = "select * from administrator where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "'";
			command = new SqlCommand(sql,connection);
				
			DataSet ds2 = new DataSet();
			adapter = new SqlDataAdapter(command);
			adapter.Fill(ds2);
			if(ds2.Tables[0].Rows.Count>0)
			{
				ViewState["hospital_administrator"]=ds2;
			}
			else
			{
				ViewState["hospital_administrator"]=null;
			}

		}
		catch(Exception e3)
		{
			lblmsg.Text=e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}

	}

	/// <summary>
	/// Lets the user check availability before submitting. showdata needs a checked slot to pick
	/// slot 1 or 2, so without one only a prompt is shown.
	/// </summary>
	protected void lkcheckavldate_Click(object sender, System.EventArgs e)
	{
		lbltime.Text="";
		
		if(rb_f_time.Checked || rb_s_time.Checked)
		{
			showdata();
			// Clears the calendar's selection so the next pick raises SelectionChanged even for
			// the same date.
			Calendar1.SelectedDates.Clear();
		}
		else
		{
			lbltime.Text="Select visting Time";
		}
	}

	
	protected void HyperLink1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		Response.Redirect("Admit Patient.aspx");
	}

	/// <summary>
	/// Accepts a date only from the calendar's TodaysDate on, which btndate_Click set from the
	/// hospital clock. It writes the date as MM/dd/yyyy and stores the upper-case weekday in
	/// ViewState["vday"]. It then reads that weekday's visiting times to label the two slot
	/// buttons. A missing time becomes "Not Mentioned" and disables its button.
	/// </summary>
	protected void Calendar1_SelectionChanged(object sender, System.EventArgs e)
	{
		lblmsg.Text="";
		lblvt.Text="";
		lbltime.Text="";
		if(Calendar1.SelectedDate >= Calendar1.TodaysDate)
		{
			
			//creating connection as con with database from connect
			string connect = common.connect(); 
			SqlConnection connection = new SqlConnection(connect);
			try
			{
					
				connection.Open();
				string sql;
			
				// MM/dd/yyyy is the text compared with pcount dates and sent in every date
				// parameter; it is set again below once visiting times are found.
				txtbookdate.Text = DateTime.Parse(Calendar1.SelectedDate.ToShortDateString()).ToString("MM/dd/yyyy");
				// DayOfWeek.ToString gives the English enum name regardless of culture, for
				// example "MONDAY" after ToUpper, which the visingd comparison needs.
				ViewState["vday"]=Calendar1.SelectedDate.DayOfWeek.ToString().ToUpper();
				sql = "select coalesce(first_Vtime,'Not Mentioned') as first_Vtime,coalesce(second_Vtime,'Not Mentioned') as second_Vtime from doctoroutdoor_vtime where odid=@odid and hid=@hid and visingd=@vday";

				SqlDataAdapter adapter = new SqlDataAdapter(sql,connection);
				adapter.SelectCommand.Parameters.AddWithValue("@odid",Session["did"].ToString());
				adapter.SelectCommand.Parameters.AddWithValue("@hid",Session["hhid"].ToString());
				adapter.SelectCommand.Parameters.AddWithValue("@vday",ViewState["vday"].ToString());
				DataSet ds = new DataSet();
				adapter.Fill(ds);

				if(ds.Tables[0].Rows.Count>0)
				{
					// A same-day booking stores "1"; the booking code then shows the due-clearance
					// table instead of the print link.
					if(Calendar1.SelectedDate == Calendar1.TodaysDate)
					{
						ViewState["todays_date"]="1";
					}
					else
					{
						ViewState["todays_date"]="0";
					}
					txtbookdate.Text = DateTime.Parse(Calendar1.SelectedDate.ToShortDateString()).ToString("MM/dd/yyyy");
					tr_book_time.Visible=true;

					if(ds.Tables[0].Rows[0]["first_Vtime"].ToString()=="Not Mentioned")
					{
						rb_f_time.Text="Not Mentioned";
						rb_f_time.Enabled=false;
					}
					else
					{
						rb_f_time.Enabled=true;
						rb_f_time.Text=ds.Tables[0].Rows[0]["first_Vtime"].ToString();
					}

					if(ds.Tables[0].Rows[0]["second_Vtime"].ToString()=="Not Mentioned")
					{
						rb_s_time.Text="Not Mentioned";
						rb_s_time.Enabled=false;
					}
					else
					{
						rb_s_time.Enabled=true;
						rb_s_time.Text=ds.Tables[0].Rows[0]["second_Vtime"].ToString();
					}
				}
				else
				{
					tr_book_time.Visible=false;
					lblvt.Text = "No Visiting Time Found. Please select another date.";
				}

			}
			catch(Exception e3)
			{
				lblvt.Text=e3.Message.ToString();
			}
			finally
			{
				// Hiding the calendar in finally closes it after every selection, even when the
				// lookup fails.
				Calendar1.Visible=false;
				connection.Close();
			}
			
		}
		else
		{
			// A past date is refused with an alert, and the date box is cleared.
			Page.ClientScript.RegisterStartupScript(GetType(),"GrtAlert","<script language=javascript>alert('You can not select Previous Date.');</script>");
			txtbookdate.Text="";
		}
	}

	/// <summary>
	/// Stamps the user's tbllogin row for login_date with the time of the first outdoor admission.
	/// It reads out_add_time and writes the time from hos_righttime only while the field still
	/// holds "--", so later bookings that day keep the first stamp. Any error, including a missing
	/// row, is swallowed.
	/// </summary>
	private void login_insrt()
	{
		//creating connection as con with database from connect
		string connect = common.connect();
		SqlConnection connection = new SqlConnection(connect);
		
		SqlCommand command = null;
		
		try
		{			
			// Reading Session["name"] throws when the key is absent, and the catch then skips the
			// update.
			string a = Session["name"].ToString();
			connection.Open();
			
			string sql = "select out_add_time from tbllogin where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and username=@username and login_date=@login_date";
			command = new SqlCommand(sql,connection);
			command.Parameters.AddWithValue("@username",Session["uname"].ToString());
			// login_date must already hold hos_righttime's date text from the same request. An
			// empty value matches no row, so Rows[0] throws into the catch.
			command.Parameters.AddWithValue("@login_date",login_date);
			SqlDataAdapter adapter = new SqlDataAdapter(command);
			DataSet ds = new DataSet();
			adapter.Fill(ds);
			if(ds.Tables[0].Rows[0]["out_add_time"].ToString()=="--")
			{
				sql ="update tbllogin set out_add_time=@out_add_time where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and username=@username and login_date=@login_date";
			
				command = new SqlCommand(sql,connection);
				command.Parameters.AddWithValue("@out_add_time",time);
				command.Parameters.AddWithValue("@username",Session["uname"].ToString());
				command.Parameters.AddWithValue("@login_date",login_date);
				int j = Convert.ToInt32(command.ExecuteNonQuery());
			}
		}
		catch(Exception e3)
		{
			e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}

	}

	/// <summary>
	/// Makes the same HOS_righttime call as right_time, but keeps the value in t and splits its
	/// text at the first space into login_date and time. On error t keeps its default value and
	/// both strings stay empty.
	/// </summary>
	private void hos_righttime()
	{
		//creating connection as con with database from connect
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		try
		{
			connection.Open();
			
			SqlCommand command = null;
			command = new SqlCommand("HOS_righttime",connection);
			command.CommandType = CommandType.StoredProcedure;
			
				
			SqlParameter param = new SqlParameter();
			param = new SqlParameter("@hid",SqlDbType.Int);
			param.Direction = ParameterDirection.Input;
			param.Value = Convert.ToInt32(Session["hhid"].ToString());
			command.Parameters.Add(param);
			

			t = Convert.ToDateTime(command.ExecuteScalar().ToString());
			// The split assumes a single space between the date and the time; time keeps that
			// leading space.
			login_date = t.ToString().Substring(0,t.ToString().IndexOf(' '));
			time = t.ToString().Substring(t.ToString().IndexOf(' '));
				
			
		}
		catch(Exception e3)
		{
			e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}
	}


	/// <summary>
	/// Sends the print request to the bill page with pi set to 1.
	/// </summary>
	protected void lkprint_Click(object sender, System.EventArgs e)
	{
		Response.Redirect("Admin_outbill.aspx?pi=" + 1);
	}

	/// <summary>
	/// Sets the new page index before rebinding, because dg3_display queries and binds from
	/// scratch.
	/// </summary>
	protected void dg3_paging(object source , System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
	{
		Datagrid3.CurrentPageIndex = e.NewPageIndex;
		dg3_display();
	}

	/// <summary>
	/// Runs when a visiting-day row enters edit mode and opens the booking form for the doctor
	/// chosen in dg3_edit. It clears the previous entries, calls display for the name, fee and new
	/// patient id, and resets the slot, gender and calendar controls.
	/// </summary>
	protected void gv_edit(object sender, GridViewEditEventArgs e)
{
		txtpname.Text="";
		pphno.Text="";
		txtpaddr.Text="";
		txtbookdate.Text="";
		lbldocfees.Text="";
		lblmsg.Text="";
		Label1.Text="";
		display();
		txtage.Text="";
		rb_female.Checked=false;
		rb_male.Checked=false;
		rb_f_time.Checked=false;
		rb_s_time.Checked=false;
		tr_book_time.Visible=false;
        Calendar1.Visible = false;
        lblvt.Text = "";
	}

	/// <summary>
	/// Selects a doctor from Datagrid3. It stores the row's data key in Session["did"] and the
	/// second cell's text as ViewState["deptname"], and hides any earlier confirmation. It then
	/// lists that doctor's visiting days and times in gv_visitDT_existing.
	/// </summary>
	protected void dg3_edit(object source,DataGridCommandEventArgs e)
	{
		tbl_confirm.Visible=false;
		hyp_print.Visible=false;
		Session["did"]=Datagrid3.DataKeys[e.Item.ItemIndex].ToString();
		
		// The department name is read from the grid's second column. It is later written to
		// tracking rows and passed to the due-clearance procedure.
		ViewState["deptname"]=Datagrid3.Items[e.Item.ItemIndex].Cells[1].Text;
		string connect = common.connect(); 
		SqlConnection connection = new SqlConnection(connect);
		
		try
		{
			this.gv_visitDT_existing.Controls.Clear();
			connection.Open();
			lblmsg.Text="";
			// Joins visiting times with doctorfees on doctor and hospital so each visiting-day row
			// also shows the doctor's name.
			string sql = "select dv.visingd,coalesce(dv.first_Vtime,'Not Mentioned') as first_Vtime,coalesce(dv.second_Vtime,'Not Mentioned') as second_Vtime,d.docname,dv.odid from doctoroutdoor_vtime dv,doctorfees d where dv.odid=@odid and dv.hid=@hid and dv.odid=d.odid and dv.hid=d.hid";
			SqlDataAdapter adapter = new SqlDataAdapter(sql,connection);
			adapter.SelectCommand.Parameters.AddWithValue("@odid",Session["did"].ToString());
			adapter.SelectCommand.Parameters.AddWithValue("@hid",Session["hhid"].ToString());
			DataSet ds = new DataSet();
			adapter.Fill(ds);

			if(ds.Tables[0].Rows.Count>0)
			{
				lblmsg_grid.Visible=false;
				gv_visitDT_existing.DataSource=ds;
				gv_visitDT_existing.DataBind();

				gv_visitDT_existing.Focus();
			}
			else
			{
				lblmsg_grid.Visible=true;
				lblmsg_grid.Text="No visiting day found";
				lblmsg_grid.Focus();
			}
		}
		catch(Exception e2)
		{
			lblmsg_grid.Visible=true;
			lblmsg_grid.Text = e2.Message.ToString();
		}
		finally
		{
			connection.Close();
		}
	}

	/// <summary>
	/// Hides the booking form and its two buttons without clearing the entered values.
	/// </summary>
	protected void btn_close_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		panel_new.Visible=false;
		btn_close.Visible=false;
		btnsubmit.Visible=false;
	}

	/// <summary>
	/// Example with doctor fee 500 and registration fee 100: checked charges 500, unchecked charges
	/// 100.
	/// </summary>
	protected void chk_fullCharge_CheckedChanged(object sender, System.EventArgs e)
	{
		if(chk_fullCharge.Checked==true)
		{
			lblfeesamt.Text=ViewState["doc_fee"].ToString();
		}
		else
		{
			// A registration fee stored as "0" falls back to the doctor fee, so the charge is
			// never zero through this path.
			if(ViewState["hos_reg_fee"].ToString()!="0")
			{
				lblfeesamt.Text=ViewState["hos_reg_fee"].ToString();
			}
			else
			{
				lblfeesamt.Text=ViewState["doc_fee"].ToString();
			}
		}
	}

	/// <summary>
	/// Shows the previous-visit lookup and clears patient_type, so due clearance stays blocked
	/// until btn_verify_Click sets "old" or "new".
	/// </summary>
	protected void rb_yes_CheckedChanged(object sender, System.EventArgs e)
	{
		if(rb_yes.Checked)
		{
			tr_prev_information.Visible=true;
			patient_type="";
		}
	}

	/// <summary>
	/// A new patient needs no lookup, so the panel is hidden and the tracking rows are written
	/// without old_pid.
	/// </summary>
	protected void chk_no_CheckedChanged(object sender, System.EventArgs e)
	{
		if(rb_no.Checked)
		{
			tr_prev_information.Visible=false;
			patient_type="new";
		}
	}

	/// <summary>
	/// Finds an earlier visit to the same doctor from whichever of previous id, bill number and
	/// contact are filled. It searches patientoutd_tracking by old_pid, then by new_pid, then the
	/// discharge table. A hit sets patient_type to "old" and stores the found id in
	/// ViewState["last_old_pid"]. A miss sets "new".
	/// </summary>
	protected void btn_verify_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		lbl_verify_result.Text="";
		//creating connection as con with database from connect
		string connect = common.connect();
		SqlConnection connection = new SqlConnection(connect);
		try
		{
			connection.Open();
			String sql="select * from patientoutd_tracking where hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and odid=@odid and ";
			SqlDataAdapter adapter=null;
			DataSet ds=null;
			SqlCommand command=null;
			// Filters nest: the bill number is added only after an id, and the contact only after
			// a bill number. With an id and a contact but no bill number, the query filters on
			// old_pid alone.
			if(txt_prev_pid.Text!="")
			{
				sql=sql+"old_pid=@pid ";
				if(txt_prev_billno.Text!="")
				{
					sql=sql+"and billno=@billno ";
					if(txt_prev_contact.Text!="")
					{
						sql=sql+"and ptphno=@contact order by cast(checking_date as datetime) desc";
					}
				}
			}
			else if(txt_prev_billno.Text!="")
			{
				sql=sql+"billno=@billno ";
				if(txt_prev_contact.Text!="")
				{
					sql=sql+"and ptphno=@contact order by cast(checking_date as datetime) desc";
				}
			}
			else if(txt_prev_contact.Text!="")
			{
				sql=sql+"ptphno=@contact order by cast(checking_date as datetime) desc";
			}
			else
			{
				lbl_verify_result.Text="No Previous Record Found";
				return;
			}
			command=new SqlCommand(sql,connection);
			command.Parameters.AddWithValue("@odid",Session["did"].ToString());
			// All four parameters are always added. SQL Server accepts parameters that the query
			// text does not use.
			command.Parameters.AddWithValue("@pid",txt_prev_pid.Text);
			command.Parameters.AddWithValue("@billno",txt_prev_billno.Text);
			command.Parameters.AddWithValue("@contact",txt_prev_contact.Text);
			adapter = new SqlDataAdapter(command);
			ds = new DataSet();
			adapter.Fill(ds);

			if(ds.Tables[0].Rows.Count==0)
			{
				if(txt_prev_pid.Text!="")
				{
					sql="select * from patientoutd_tracking where hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and odid=@odid and new_pid=@pid ";
					if(txt_prev_billno.Text!="")
					{
						sql=sql+"and billno=@billno ";
						if(txt_prev_contact.Text!="")
						{
							sql=sql+"and ptphno=@contact order by cast(checking_date as datetime) desc";
						}
					}
					command=new SqlCommand(sql,connection);
					command.Parameters.AddWithValue("@odid",Session["did"].ToString());
					command.Parameters.AddWithValue("@pid",txt_prev_pid.Text);
					command.Parameters.AddWithValue("@billno",txt_prev_billno.Text);
					command.Parameters.AddWithValue("@contact",txt_prev_contact.Text);
					adapter = new SqlDataAdapter(command);
					// Fill adds into the same DataSet table. Since the first query returned no
					// rows, any rows counted below come from this query.
					adapter.Fill(ds);

					if(ds.Tables[0].Rows.Count==0)
					{
						// Only ids starting with "P" are also looked up in discharge; this branch
						// already requires a non-empty id.
						if(txt_prev_pid.Text.Substring(0,1)=="P")
						{
							sql="select pid from discharge where hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and pid=@pid and odid=@odid ";
							if(txt_prev_billno.Text!="")
							{
								sql=sql+"and billno=@billno ";
								if(txt_prev_contact.Text!="")
								{
									sql=sql+"and (cont1=@contact or cont2=@contact)";
								}
							}
					
							command=new SqlCommand(sql,connection);
							command.Parameters.AddWithValue("@odid",Session["did"].ToString());
							command.Parameters.AddWithValue("@pid",txt_prev_pid.Text);
							command.Parameters.AddWithValue("@billno",txt_prev_billno.Text);
							command.Parameters.AddWithValue("@contact",txt_prev_contact.Text);
							if(command.ExecuteScalar()!=null)
							{
								lbl_verify_result.Text="Record Found.Please Proceed.";
								patient_type="old";
								ViewState["last_old_pid"]=command.ExecuteScalar().ToString();
							}
							else
							{
								lbl_verify_result.Text="No Previous Record Found";
								patient_type="new";
							}
						}
						else
						{
							lbl_verify_result.Text="No Previous Record Found";
							patient_type="new";
						}
					}
					else
					{
						lbl_verify_result.Text="Record Found.Please Proceed.";
						patient_type="old";
						// For a tracking match, the stored id is the row's new_pid. When the
						// contact filter adds the ordering, this is the latest checking_date.
						ViewState["last_old_pid"]=ds.Tables[0].Rows[0]["new_pid"].ToString();
					}
				}
				else
				{
					// Without an id, discharge is searched by bill number and contact under the
					// same nesting rule.
					sql="select pid from discharge where hid=" + Convert.ToInt32(Session["hhid"].ToString()) + " and odid=@odid ";
					if(txt_prev_billno.Text!="")
					{
						sql=sql+"and billno=@billno ";
						if(txt_prev_contact.Text!="")
						{
							sql=sql+"and (cont1=@contact or cont2=@contact)";
						}
					}
					command=new SqlCommand(sql,connection);
					command.Parameters.AddWithValue("@odid",Session["did"].ToString());
					command.Parameters.AddWithValue("@billno",txt_prev_billno.Text);
					command.Parameters.AddWithValue("@contact",txt_prev_contact.Text);
					if(command.ExecuteScalar()!=null)
					{
						lbl_verify_result.Text="Record Found.Please Proceed.";
						patient_type="old";
						ViewState["last_old_pid"]=command.ExecuteScalar().ToString();
					}
					else
					{
						lbl_verify_result.Text="No Previous Record Found";
						patient_type="new";
					}
				}
			}
			else
			{
				lbl_verify_result.Text="Record Found.Please Proceed.";
				patient_type="old";
				ViewState["last_old_pid"]=ds.Tables[0].Rows[0]["new_pid"].ToString();
			}
		}
		catch(Exception e3)
		{
			lbl_verify_result.Text=e3.Message.ToString();
		}
		finally
		{
			connection.Close();
		}
	}

	/// <summary>
	/// Records the amount received for a same-day booking. It calls HOS_outdoor_patient_admit_track
	/// with the department, doctor, new patient id, bill number and phone saved at booking time,
	/// plus the amount in txt_receiving_amount. If that changes rows, it stamps the confirm date,
	/// time and amount on the outdoor_confirm_details row, updates tbllogin and shows the booking
	/// time with the print link.
	/// </summary>
	protected void btn_due_clearance_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		lbl_final_msg.Text="";
		// Any non-empty patient_type, "old" or "new", allows clearance; rb_yes without a
		// verification leaves it empty.
		if(patient_type!="")
		{
			string connect = common.connect();
			SqlConnection connection = new SqlConnection(connect);
			try
			{
				connection.Open();
				SqlCommand command = new SqlCommand("HOS_outdoor_patient_admit_track",connection);
				command.CommandType =CommandType.StoredProcedure;
				SqlParameter param=new SqlParameter("@hid",SqlDbType.Int);
				command.Parameters.Add(param);
				param.Value=Convert.ToInt32(Session["hhid"].ToString());

				param=command.Parameters.Add("@checking_month",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=t.Month;

				param=command.Parameters.Add("@checking_date",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=t.Day;

				param=command.Parameters.Add("@deptname",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=ViewState["deptname"].ToString();

				param=command.Parameters.Add("@odid",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=Session["did"].ToString();


				if(patient_type=="old")
				{
					param=command.Parameters.Add("@old_pid",SqlDbType.VarChar,50);
					param.Direction = ParameterDirection.Input;
					param.Value=ViewState["last_old_pid"].ToString();						
				}
                param = command.Parameters.Add("@new_pid", SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=ViewState["new_pid"].ToString();

				param=command.Parameters.Add("@billno",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=ViewState["new_billno"].ToString();

				param=command.Parameters.Add("@ptphno",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=ViewState["new_phno"].ToString();

				param=command.Parameters.Add("@checking_yr",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=t.Year;

				param = command.Parameters.Add("@received_amount", SqlDbType.Float);
				param.Direction = ParameterDirection.Input;
				// Convert.ToSingle throws on an empty or non-numeric amount, and the catch shows
				// the message in lbl_final_msg.
				param.Value = Convert.ToSingle(txt_receiving_amount.Text);

				param=command.Parameters.Add("@username",SqlDbType.VarChar,50);
				param.Direction = ParameterDirection.Input;
				param.Value=Session["uname"].ToString();

				string ok=command.ExecuteNonQuery().ToString();
				if(ok!="0")
				{
					// right_time supplies the confirm date and time written in the update below.
					right_time();	
					string sql1="update outdoor_confirm_details set confirm_date=@confirm_date,confirm_time=@confirm_time,confirm_amount='" + Convert.ToSingle(txt_receiving_amount.Text) + "' where hid='" + Convert.ToInt32(Session["hhid"].ToString()) + "' and pid=@pid";
					// The success text is set before the update and replaced only if the update
					// changes no row.
					lbl_final_msg.Text="Patient due amount cleared successfully.";
					command=new SqlCommand(sql1,connection);
					command.Parameters.AddWithValue("@confirm_date",Convert.ToDateTime(date_ad).ToString());
					command.Parameters.AddWithValue("@confirm_time",time_ad);
					command.Parameters.AddWithValue("@pid",ViewState["new_pid"].ToString());
					string i=command.ExecuteNonQuery().ToString();
					if(i!="0")
					{
						login_insrt();
						hyp_print.Visible=true;
						Label1.Visible=true;
						Label1.Text="<font color=BottolGreen><b>Patient Booking Time : </b></font>" + Session["timep"].ToString() +"<font colour=Red>(Railways Time)</font></b>";
					}
					else
					{
						lbl_final_msg.Text="Due amount clearance failed.";
					}
				}
				else
				{
					lbl_final_msg.Text="Due amount clearance failed.";
				}
			}
			catch(Exception e3)
			{
				lbl_final_msg.Text=e3.Message.ToString();
			}
			finally
			{
				connection.Close();
			}
		}
		else
		{
			lbl_final_msg.Text="Please clarify if this patient is new or visited this doctor before.";
		}
	}

	/// <summary>
	/// Opens the calendar with no selected date and sets its TodaysDate to the hospital clock's
	/// date. Calendar1_SelectionChanged compares against that date to reject past dates.
	/// </summary>
	protected void btndate_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
        hos_righttime();
        Calendar1.Visible = true;
        // Convert.ToDateTime(null) returns DateTime.MinValue, which the Calendar takes as no
        // selected date.
        Calendar1.SelectedDate=Convert.ToDateTime(null);
        Calendar1.TodaysDate=t.Date;
		}

	/// <summary>
	/// Shows the referring-doctor boxes; any text left in them makes the booking code use the
	/// insert with refdoc columns.
	/// </summary>
	protected void rbReffered_yes_CheckedChanged(object sender, System.EventArgs e)
	{
		Panel1.Visible=true;
	}

	protected void rbReffered_no_CheckedChanged(object sender, System.EventArgs e)
	{
		Panel1.Visible=false;
	}
}
