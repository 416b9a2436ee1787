/*
 * Code-behind of a Web Forms page where a signed-in account books a doctor's appointment for a
 * patient. Page_Load needs Session["StrPid"]. It fills the currency labels, binds the department's
 * doctors through functionincludeothercontrol case 1, doctorgrid, bind_doctor and show_doctor, and
 * prefills the form from the "patient" cookie. The check link runs chkdoctorfees, which copies the
 * row chosen by show_doctor into session keys, sets the fees, and may ask for a due amount before
 * functionCheckAvailability runs. Submitting adds the patient, saves the booking through an
 * ordered parameter array, builds the ticket HTML with getDetails and stores it with saveBlob.
 * Session keys and view-state amounts carry the state between postbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Edu.com.Demo;

using System.Globalization;
using System.IO;

public partial class hospital_booking_patient : System.Web.UI.Page
{
    /// <summary>
    /// Helper objects are created again for every request, because ASP.NET builds a new page
    /// instance per request, so they keep no state across postbacks.
    /// </summary>
    clsCommon objcom = new clsCommon();
    ConnectDb objcon = new ConnectDb();
    clsCustom objadms = new clsCustom();
    clsPatientInfo objpatient = new clsPatientInfo();
    clsDoctorInfo objdoc = new clsDoctorInfo();
    clsAddPatient objp = new clsAddPatient();
    objLogin objlogin = new objLogin();
    /// <summary>
    /// Connection string handed to most data calls below: doctorgrid, saveBlob, uptran,
    /// record_consultation and the booking saves.
    /// </summary>
    string locdbcon = clsCommon.createDBCon();
    /// <summary>
    /// Read from appSettings and converted with Convert.ToInt32 when a due clearance is sent to
    /// FinUpdate in submit_h. A missing or non-numeric value makes that conversion fail there, not
    /// here.
    /// </summary>
    string Licence = System.Configuration.ConfigurationManager.AppSettings["Licence"];

    /// <summary>
    /// Set only on the first load in Page_Load. Being instance fields, these three values are gone
    /// on every postback, because the page object is rebuilt.
    /// </summary>
    string encPid;
    string encOdid;
    string encTimeAppointment;

    /// <summary>
    /// The first load builds the doctor panel and prefills the patient. Postbacks only pass the
    /// session check and leave the rest to the event handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an account id in session the user is sent to login.aspx. Response.Redirect with
        // one argument ends the response, so the rest of the method does not run.
        if (Session["StrPid"] == "" || Session["StrPid"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (!IsPostBack)
        {


            // A request carrying realod=uesr already holds encrypted values in epid, eodid and
            // etime, and they are taken as they are. Otherwise the account id is taken from
            // session as is, while the doctor id and visiting time are encrypted here.
            if (Request.QueryString["realod"] == "uesr")
            {

                encPid = Request.QueryString["epid"];
                encOdid = Request.QueryString["eodid"];
                encTimeAppointment = Request.QueryString["etime"];
            }
            else
            {
                encPid = Session["StrPid"].ToString();
                encOdid = objlogin.Encrypt(Session["odid"].ToString());
                encTimeAppointment = objlogin.Encrypt(Session["time"].ToString());
            }

            // The client function chk runs before the check-availability postback. If it returns
            // false, the postback is cancelled.
            lkcheckavldate.Attributes.Add("onclick", "return chk(Form1);");
            // The first cell of the first table from Financial is used as the currency text.
            // fees() strips that same text from the front of a doctor's fee.
            DataSet ds = objadms.Financial();
            lblcurrency1.Text = ds.Tables[0].Rows[0][0].ToString();
            lblcurrency.Text = ds.Tables[0].Rows[0][0].ToString();
            // Case 1 resets the form controls and binds the doctor grid from Session["date"],
            // Session["time"] and Session["StrDeptcode"]. It then shows the doctor in
            // Session["docid"].
            functionincludeothercontrol(1, "");

            // Prefill runs only when the "patient" cookie has a ptnid subkey. get_ptndetails must
            // return at least one table, and an empty first table leaves the form untouched.
            if (Request.Cookies["patient"] != null && Request.Cookies["patient"]["ptnid"] != null)
            {
                DataSet dds = new clspatient().get_ptndetails(Request.Cookies["patient"]["ptnid"]);
                if (dds.Tables[0].Rows.Count > 0)
                {
                    txtpname.Text = dds.Tables[0].Rows[0]["ptnname"].ToString();
                    pphno.Text = dds.Tables[0].Rows[0]["ptnphone"].ToString();
                    txtpaddr.Text = dds.Tables[0].Rows[0]["ptnaddr"].ToString();
                    // Any gender text other than exactly "MALE", including empty text, selects
                    // female.
                    if (dds.Tables[0].Rows[0]["ptngender"].ToString() == "MALE")
                    {
                        rb_male.Checked = true;
                    }
                    else
                    {
                        rb_female.Checked = true;
                    }
                    // change DateFormat MM/dd/yyyy to dd/MM/yyyy
                    txtage.Text = objadms.getageddMM(dds.Tables[0].Rows[0]["ptnage"].ToString());
                    // The visible patient id takes a "PTN" prefix. patient_type later passes this
                    // text as it stands to get_ptn_details1.
                    txtpid.Text = "PTN" + Request.Cookies["patient"]["ptnid"];
                }
            }
        }
    }




    /// <summary>
    /// The page index is set before rebinding, so case 2 loads the new page. Passing "yes" also
    /// reads the selected row, which needs a row to be selected. Any exception is shown in
    /// lblmsg_grid instead of failing the request.
    /// </summary>
    protected void dg3_paging(object sender, DataGridPageChangedEventArgs e)
    {
        try
        {
            Datagrid3.CurrentPageIndex = e.NewPageIndex;
            functionincludeothercontrol(2, "yes");

        }
        catch (Exception ex)
        {
            lblmsg_grid.Text = ex.Message;
        }
    }

    /// <summary>
    /// Reacts only to link-button commands in the doctor grid. The row's data key becomes
    /// Session["odid"], which selected_doctor, gv_edit and btnsubmit_Click read later.
    /// Convert.ToInt32 throws if that key is not numeric.
    /// </summary>
    protected void dg3_edit(object sender, DataGridCommandEventArgs e)
    {
        if (e.CommandSource is LinkButton)
        {
            Session["odid"] = Datagrid3.DataKeys[e.Item.ItemIndex].ToString();
            show_visiting_days(Convert.ToInt32(Datagrid3.DataKeys[e.Item.ItemIndex]));

        }
    }



    /// <summary>
    ///****************************************************************
    /// This is a main function. Through this fuction the webpage get the value
    /// from different text fields and put its into the database.
    /// If this function one give a confirmation message then data will be stored
    /// into database.
    /// ****************************************************************
    /// </summary>
    protected void btnsubmit_Click(object sender, ImageClickEventArgs e)
    {
        // as per required by hospital
        string ptnname = txtpname.Text;
        // Values are taken as typed. The age box holds text that chkage1 elsewhere reads as a
        // dd/MM/yyyy birth date.
        string ptnphone = pphno.Text;
        string ptnage = txtage.Text;
        string ptnaddr = txtpaddr.Text;
        string ptngender = "";

        // A referred booking is refused here before any data is written.
        if (rbReffered_yes.Checked == true)
        {
            lblmsg.Text = "Information has not been provided yet.";
            return;
        }

        // All four patient fields must be non-empty. Whitespace counts as filled because nothing
        // is trimmed.
        if (ptnname == "" || ptnphone == "" || ptnage == "" || ptnaddr == "")
        {
            lblmsg.Text = "Please fillup all required field";
            return;
        }

        // Without the terms box checked, nothing is saved.
        if (chk_terms.Checked != true)
        {
            lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
            return;
        }

        // Needs Session["odid"], set by dg3_edit or bind_doctor. A missing key throws
        // NullReferenceException.
        int odid = Convert.ToInt32(Session["odid"].ToString());

        if (rb_male.Checked == true)
        {
            ptngender = "MALE";
        }
        else
        {
            ptngender = "FEMALE";
        }
        // Fixed purpose code for this path. submit_h maps a "Consultation" purpose to the same 10.
        int purpose = 10;
        // The date box holds dd/MM/yyyy text, written by Calendar1_SelectionChanged or
        // bind_doctor. getdateddMM1 turns it into text that Convert.ToDateTime parses with the
        // server culture.
        string bookdate = objadms.getdateddMM1(txtbookdate.Text);
        string time = Session["time"].ToString();
        DateTime bookdt = Convert.ToDateTime(bookdate);

        string yrs = bookdt.Year.ToString();
        string mnth1 = bookdt.Month.ToString();
        string dayss = bookdt.Day.ToString();
        string dd;
        // Builds a month/day/year string that pads only the month to two digits. Month 3, day 5
        // gives "03/5/" plus the year, and month 11, day 15 gives "11/15/" plus the year. The same
        // string fills parm[2] and parm[6].
        if (mnth1.Length == 1)
            dd = "0" + mnth1 + "/" + dayss + "/" + yrs;
        else
            dd = mnth1 + "/" + dayss + "/" + yrs;

        int book = 1;
        // as per required by hospital
        if (ptnaddr == "")
            ptnaddr = "NONE";

        double received_amt, fees_amt;

        if (ViewState["received_amt"] == null)
        {
            received_amt = txt_receiving_amount.Text.Length == 0 ? 0.0 : Convert.ToDouble(txt_receiving_amount.Text);
        }
        else
        {
            received_amt = Convert.ToDouble(ViewState["received_amt"]);
        }

        if (lblfeesamt.Text.Length == 0)
            selected_doctor(); // the fees of the selected doctor, as Check works them out
        // The label holds numFormat output from fees() or btn_due_clearance_Click. It must parse
        // as a double under the server culture.
        fees_amt = Convert.ToDouble(lblfeesamt.Text);

        // The patient row is added before the booking is saved, and its returned id goes into
        // parm[4]. A failed booking leaves that patient row in place.
        string Aptnid = objcom.Add_Ptndetails(ptnname, ptnphone, ptnage, ptnaddr, ptngender, locdbcon);
        int pid = Convert.ToInt32(Aptnid);

        // The position of each value is what saveBooking_asPatient reads. 0 is the doctor id, 1
        // the purpose, 2 and 6 the date, 3 the time, 4 the patient id and 5 the booked flag. 7 to
        // 11 are the patient fields, 12 the user id, 13 and 14 the received amount and fee, and 15
        // and 16 the special and first time flags.
        object[] parm = new object[18];
        parm[0] = odid;
        parm[1] = purpose;
        parm[2] = dd;
        parm[3] = time;
        parm[4] = pid;
        parm[5] = book;
        parm[6] = dd;
        parm[7] = ptnname;
        parm[8] = ptnphone;
        parm[9] = ptnage;
        parm[10] = ptnaddr;
        parm[11] = ptngender;
        parm[12] = Session["StrUid"].ToString(); // if any change make change in clspatient with line number 255,
        parm[13] = received_amt;
        parm[14] = fees_amt;
        parm[15] = rb_s_time.Checked;  //special time
        parm[16] = rb_f_time.Checked;
        // bookdt was parsed from a date alone, so this is the short time text of that parse. No
        // visiting time comes from the form here.
        parm[17] = bookdt.ToShortTimeString();

        int newApptnid = -1;
        List<string> arrayMessages;
        // On success newApptnid holds the new appointment id. On failure arrayMessages is read at
        // indexes 0 to 3 below, so it must hold at least four entries.
        bool insertOk = objcom.saveBooking_asPatient(parm, out  newApptnid, out arrayMessages, locdbcon);
        if (insertOk == true)
        {
            // The ticket HTML is built first, because getDetails also fills the hidden fields and
            // labels shown after booking, and saveBlob stores the string it returns.
            string ptnDetailsPreview = getDetails(newApptnid);
            // Clears the stored received and final amounts so a following booking on this page
            // does not reuse them.
            viewstate();
            if (chk_terms.Checked == true)
            {
                lblmsg.Text = "Booking successfully completed. Please take a print out of your ticket.";
                hyp_print.Text = "Click here to print a copy of your ticket.";
                // The two event names go into the event1 and event2 columns of adm_blob, and
                // Session["blob_eventType"] fills eventtype.
                string[] ary = new string[2];
                ary[0] = "DoctorAppointment";
                ary[1] = "DoctorDept";

                Session["blob_eventType"] = "Doctor Appointment";
                saveBlob(locdbcon, ptnDetailsPreview, ary, newApptnid);
            }
            else
            {

                lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
            }
        }
        else
        {
            // A "mail_error" marker in slot 3 means the booking was stored but the mail was not
            // sent, so the page adds a note about where to find the ticket.
            if (arrayMessages[3] == "mail_error")
            {
                lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]) + " Your Account has been created and booked. Mail not Delivered due to time out, so please visit our Account Tab to Check Your Ticket.";
            }
            else
            {
                lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]);
            }
        }
    }

    protected void btn_close_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("patient_account_detail.aspx");
    }
    /// <summary>
    /// A checked full-charge box copies the formatted fee into the received box. Unchecking it
    /// empties that box, which btnsubmit_Click then reads as 0.0 unless an amount is already stored
    /// in view state.
    /// </summary>
    protected void chk_fullCharge_CheckedChanged(object sender, EventArgs e)
    {
        if (chk_fullCharge.Checked == true)
        {
            txt_receiving_amount.Text = lblfeesamt.Text;
        }
        else
        {
            txt_receiving_amount.Text = "";
        }
    }

    /// <summary>
    /// Only the checked case is handled. Hiding is done by chk_no_CheckedChanged.
    /// </summary>
    protected void rb_yes_CheckedChanged(object sender, EventArgs e)
    {
        if (rb_yes.Checked)
        {
            tr_prev_information.Visible = true;
            UpdatePanel1.Visible = true;
        }
    }
    protected void chk_no_CheckedChanged(object sender, EventArgs e)
    {
        // Tests rb_no, not a check box, so the row and UpdatePanel1 hide only when that radio
        // button is selected.
        if (rb_no.Checked)
        {
            tr_prev_information.Visible = false;
            UpdatePanel1.Visible = false;
        }
    }
    /// <summary>
    /// Looks up an earlier patient of this account by patient id, bill number or phone, whichever
    /// are filled.
    /// </summary>
    protected void btn_verify_Click(object sender, ImageClickEventArgs e)
    {
        string ptnid = txt_prev_pid.Text.Trim();
        string ptnbill_no = txt_prev_billno.Text.Trim();
        string ptnphone = txt_prev_contact.Text.Trim();
        datetimetype last = objp.get_last_pt_Info(Session["StrPid"].ToString());
        rfinf[] found;

        // A pid of 0 from get_last_pt_Info means the account has no earlier patient, and
        // verification stops.
        if (last.pid == 0)
        {
            lbl_verify_result.Text = "You can not proceed. No Previous Patient Information";
            return;
        }

        // With all three boxes empty, nothing happens and no message is shown.
        if ((ptnid.Length != 0) || (ptnbill_no.Length != 0) || (ptnphone.Length != 0))
        {
            found = objp.get_prev_pt_details(ptnphone, ptnid, ptnbill_no, Session["StrPid"].ToString());
            // Only the first entry of the result is read. PTN_NO, BILL_NO and PHONE_NO each show
            // the message returned with it, and only OK fills the form.
            if (found[0].result == "PTN_NO")
            {
                lbl_verify_result.Text = found[0].message;
                return;
            }
            else if (found[0].result == "BILL_NO")
            {
                lbl_verify_result.Text = found[0].message;
                return;
            }
            else if (found[0].result == "PHONE_NO")
            {
                lbl_verify_result.Text = found[0].message;
                return;
            }
            else if (found[0].result == "OK")
            {
                txtpname.Text = found[0].ptnname;
                pphno.Text = found[0].ptnphone;
                txtage.Text = found[0].ptnage;
                txtpaddr.Text = found[0].ptnaddr;
                txtpid.Text = "PTN" + found[0].ptnid;
                // Both radios are cleared first so that exactly one ends up checked.
                rb_male.Checked = rb_female.Checked = false;
                if (found[0].ptngender == "MALE")
                {
                    rb_male.Checked = true;
                }
                else
                {
                    rb_female.Checked = true;
                }
            }
        }

    }
    /// <summary>
    /// A referred booking keeps only the account name in the form and hides verify and submit, so
    /// btnsubmit_Click cannot be reached this way.
    /// </summary>
    protected void rbReffered_yes_CheckedChanged(object sender, EventArgs e)
    {
        if (rbReffered_yes.Checked)
        {
            chk_non_referred_view();
            btn_verify.Visible = false;
            chk_prev_patientinfo.Checked = false;
            btnsubmit.Visible = false;
        }
    }
    protected void rbReffered_no_CheckedChanged(object sender, EventArgs e)
    {
        if (rbReffered_no.Checked)
        {
            chk_prev_patientinfo.Checked = false;
            btnsubmit.Visible = true;
            tr_prev_information.Visible = false;
            // The previous-info box is enabled only when the account has an earlier patient.
            datetimetype last = objp.get_last_pt_Info(Session["StrPid"].ToString());
            if (last.pid == 0)
            {
                chk_prev_patientinfo.Enabled = false;
            }
            else
            {
                chk_prev_patientinfo.Enabled = true;
            }
            // Case 1 also clears both referred radios and the previous-info box when no "username"
            // cookie is present.
            functionincludeothercontrol(1, "");
        }

    }
    protected void rb_s_time_CheckedChanged(object sender, EventArgs e)
    {

        // Picking the special time checks the doctor at once. functionCheckAvailability needs
        // Session["StrDcode"], which selected_doctor sets.
        if (rb_s_time.Checked)
        {
            functionCheckAvailability();
        }
    }
    protected void btndate_Click(object sender, ImageClickEventArgs e)
    {
        // The calendar toggles only while the check link is hidden. After a date is picked the
        // link is shown, so the calendar cannot reopen until show_doctor hides the link again.
        if (lkcheckavldate.Visible == false)
        {
            if (Calendar1.Visible == true)
            {
                Calendar1.Visible = false;
            }
            else
            {
                Calendar1.Visible = true;
            }

        }
    }

    protected void lkcheckavldate_Click(object sender, EventArgs e)
    {
        // All the checks before booking run here: fees, patient type, extra due amount and
        // availability.
        chkdoctorfees();
    }


    protected void Calendar1_SelectionChanged(object sender, EventArgs e)
    {
        // A new date clears the chosen time so that availability is checked again for it.
        lbltime.Text = "";
        rb_f_time.Checked = false;
        rb_s_time.Checked = false;
        // Written as dd/MM/yyyy, the form that getdateddMM1 and chkage1 expect from the text
        // boxes.
        txtbookdate.Text = Calendar1.SelectedDate.ToString("dd/MM/yyyy");
        lkcheckavldate.Visible = true;
        tr_book_time.Visible = true;
        Calendar1.Visible = false;
        chk_prev_patientinfo.Enabled = false;
    }

    protected void chkage()
    {
        // Age is computed before the empty check, so objcom.Age receives empty text as well.
        int age = objcom.Age(txtage.Text);

        if (txtage.Text == "")
        {
            lblmsg.Text = "Please Enter Your correct Age";
        }
        else if (age > 120)
        {
            lblmsg.Text = "Please type a valid Age (from 0 to 120)";
        }

        else
        {
            lblmsg.Text = "";
        }
    }

    /// <summary>
    /// Treats the text as a birth date in exactly dd/MM/yyyy. A single-digit day or month without a
    /// leading zero fails the parse.
    /// </summary>
    protected bool chkage1(string strDate)
    {
        DateTime startDate = new DateTime(1850, 1, 1);

        try
        {
            DateTime convertedDate = DateTime.ParseExact(strDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Both bounds are strict: the date must lie after the start of 1850 and before the
            // current server time. Anything else, or a format error, returns false.
            if (convertedDate < DateTime.Now && convertedDate > startDate)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        catch (FormatException)
        {
            return false;
        }

    }

    /// <summary>
    /// saving grid
    /// </summary>
    /// <param name="dg"></param>
    /// <returns></returns>
    public string save_grid(DataGrid dg)
    {
        // Renders the grid's HTML into a string instead of the response.
        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);
        dg.RenderControl(hw);
        return sw.ToString();
    }


    /// <summary>
    ///*********************************************
    /// This function retrive the data from database and prepared the webpage
    /// for only for GENERAL/REGULAR PATIENT
    /// *********************************************
    /// </summary>
    protected void for_regular_ptn()
    {
        // Needs Session["StrPname"]. A missing key throws NullReferenceException.
        txtpname.Text = Session["StrPname"].ToString();
        tr_prev_information.Visible = false;
        btnsubmit.Visible = true;
    }

    protected void chk_non_referred_view()
    {
        // Only the name is set, and the other patient fields keep their values.
        txtpname.Text = Session["StrPname"].ToString();
    }
    /// <summary>
    ///*********************************************
    /// This function check the patient id of the patient in combination with the
    /// purpuse of the appointment (e.g Emargency)
    /// If doctor is not available then a confirmation message is given
    /// and no further move should be done.
    /// Patient should click on the "back button" to move the different/available
    /// doctor
    /// *********************************************
    /// </summary>
    protected void functionCheckAvailability()
    {
        // The doctor id comes from Session["StrDcode"], which selected_doctor sets, so this check
        // needs the check link or a grid selection to have run first.
        string odid = Session["StrDcode"].ToString();


        string bookdate = objadms.getdateddMM1(txtbookdate.Text);
        string time = Session["time"].ToString();
        DateTime bookdt = Convert.ToDateTime(bookdate);
        string record = "adm_appointment";
        // avlchk looks at adm_appointment for this doctor, date and time. A return of 9 means not
        // available, and every other value lets the booking go on unchanged.
        int i = objcom.avlchk(odid, bookdt, time, record);
        if (i == 9)
        {
            lblmsg.Text = " Jaltabex has detected that this doctor is not available on "
                + txtbookdate.Text + " at " + time;
            // Hiding submit blocks booking until another date or doctor passes the check.
            btnsubmit.Visible = false;
            lbltime.Text = "";
            return;
        }



        return;
    }

    /// <summary>
    ///*********************************************************************
    /// This is a main function of this web page. It do 8 different thing according to
    /// numeric varibale value.
    /// 1. When the page is loaded 
    /// 2. When the patient select the doctor and trying to book the remaining
    ///    thing is same as above
    /// 3. when the patient ask for further previous information
    /// 4. Pop up the username control
    /// 5. Remove the username control
    /// 6. doing nothing with several controls
    /// 7. Verify ptntid
    /// 8. Get patient id if the patient exists before
    /// *********************************************************************
    /// </summary>
    /// <param name="i"></param>
    /// <param name="t"></param>
    protected void functionincludeothercontrol(int i, string t)
    {


        // Each case runs only when there is no "username" cookie with a "user" subkey, so requests
        // carrying that cookie leave the page as it is.
        switch (i)
        {
            case 1:
                // Case 1 resets the booking controls to their first state and rebinds the grid
                // from session values. bind_doctor then shows the doctor in Session["docid"].
                if (Request.Cookies["username"] == null || Request.Cookies["username"]["user"] == null)
                {
                    lblmsg_grid.Text = "";
                    panel_new.Visible = false;
                    tbl_confirm.Visible = false;
                    btn_due_clearance.Visible = false;
                    lbltime.Visible = false;
                    lbltime.Text = "";
                    lbl_sptime.Visible = false;
                    lbl_sptime.Text = "";
                    chk_prev_patientinfo.Checked = false;
                    chk_fullCharge.Checked = false;
                    rbReffered_yes.Checked = false;
                    rbReffered_no.Checked = false;
                    rb_terms.Enabled = false;
                    tr_book_time.Visible = false;
                    rb_f_time.Checked = false;
                    rb_s_time.Checked = false;

                    // Session["date"] goes straight into doctorgrid's to_date with MM/DD/YYYY, so
                    // it must be month-first text. bind_doctor also parses it with
                    // Convert.ToDateTime.
                    string d = Session["date"].ToString();
                    string tm1 = Session["time"].ToString();
                    string dpt = Session["StrDeptcode"].ToString();
                    Datagrid3.DataSource = doctorgrid(dpt, d, tm1);
                    Datagrid3.DataBind();
                    string value = Session["docid"].ToString();
                    bind_doctor(value);



                    if (t == "yes")
                    {
                        string docname = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[0].Text;
                        string deptname = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[1].Text;
                        string docdegree = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[2].Text;
                        string docexp = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[3].Text;
                        string docfees = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[4].Text;
                        lblmsg_grid.Visible = true;


                    }
                }
                break;
            // Case 2 rebinds the grid for the booking date in the box, passed through
            // getdateddMM1, and the time in lbltime. It serves paging.
            case 2:
                if (Request.Cookies["username"] == null || Request.Cookies["username"]["user"] == null)
                {
                    string dt = txtbookdate.Text;
                    string tm1 = lbltime.Text;
                    Datagrid3.DataSource = doctorgrid(Session["StrDeptcode"].ToString(), objadms.getdateddMM1(dt), tm1);
                    Datagrid3.DataBind();

                    if (t == "yes")
                    {

                        // Reads the selected row, so SelectedIndex must point at a row of the
                        // current page or the indexer throws.
                        string docname = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[0].Text;
                        string deptname = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[1].Text;
                        string docdegree = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[2].Text;
                        string docexp = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[3].Text;
                        string docfees = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[4].Text;
                        lblmsg_grid.Visible = true;
                        // The last argument joins "Confirmation" with department, doctor, date and
                        // time into one string.
                        objdoc.Doctordetails(docname, deptname, docdegree, docexp, docfees, dt,
                            tm1, txtpaddr.Text,
                        "Confirmation" + deptname + docname + dt + tm1);
                    }
                }
                break;
            // Case 3 first validates the age box as a birth date. It then fills the form from the
            // account's last patient or clears it.
            case 3:
                if (Request.Cookies["username"] == null || Request.Cookies["username"]["user"] == null)
                {
                    if (chkage1(txtage.Text) != true)
                    {
                        lblmsg.Text = "Age is not valid(Invalid date format or hasn't entered before 1850 or after Today).";
                        return;
                    }
                    if (chk_prev_patientinfo.Checked == true)
                    {
                        datetimetype last = objp.get_last_pt_Info(Session["StrPid"].ToString());
                        // A pid of 0 means no earlier patient: the fields are emptied and a
                        // message is shown.
                        if (last.pid == 0)
                        {
                            txtpname.Text = "";
                            pphno.Text = "";
                            txtage.Text = "";
                            txtpaddr.Text = "";
                            lblmsg.Text = "No Previous Patient Information";
                        }
                        else
                        {
                            txtpname.Text = last.ptnname;
                            pphno.Text = last.ptnphone;
                            txtage.Text = last.ptnage;
                            txtpaddr.Text = last.ptnaddr;
                            rb_male.Checked = rb_female.Checked = false;
                            if (last.ptngender == "MALE")
                            {
                                rb_male.Checked = true;
                            }
                            else
                            {
                                rb_female.Checked = true;
                            }

                        }
                    }
                    else
                    {
                        txtpname.Text = "";
                        pphno.Text = "";
                        txtage.Text = "";
                        txtpaddr.Text = "";
                        txtage.Text = "2008/01/01"; // formatted
                        lblmsg1.Text = "";
                        lblmsg.Text = "";
                        if (rbReffered_yes.Checked == true)
                        {
                            lblmsg.Text = "Information has not been provided yet.";
                        }
                        else
                        {
                            txtage.Text = objadms.getagemmdd(Convert.ToDateTime("2008/01/01"));
                        }
                    }
                }
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
        }


    }

    /// <summary>
    /// To get pid
    /// </summary>
    /// <returns></returns>
    protected string get_pid()
    {

        // Needs Session["StrDeptcode"] and Session["StrUid"]. Either missing throws
        // NullReferenceException.
        string dpt = Session["StrDeptcode"].ToString();

        loginclass lgn = objlogin.getloginDetails("PTN_SEC", Session["StrUid"].ToString());
        // Only a "T" status records the consultation and returns the account id. Any other status
        // returns null, which Convert.ToInt32 in submit_h turns into 0.
        if (lgn.Check_status == "T")
        {
            double tranno = record_consultation(dpt);
            uptran(tranno);
            return Session["StrPid"].ToString();
        }
        // No consultation is recorded on this path.
        return null;
    }

    /// <summary>
    /// This function puts the transaction number on the patient's latest transaction.
    /// </summary>
    /// <param name="tranno"></param>
    protected void uptran(double tranno)
    {
        // Targets only the row with the highest ymid for this patient. Convert.ToInt32 rounds
        // halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
        objcon.Exefunc("update adm_ymaster set tranno = " + Convert.ToInt32(tranno) + " where ymid in(select max(ymid) from adm_ymaster where ptnno='"
            + Convert.ToInt32(Session["StrPid"]) + "')", locdbcon);
    }

    /// <summary>
    ///*********************************************
    /// This function records the consultation transaction of the patient
    /// for the given department and returns the transaction number.
    /// *********************************************
    /// </summary>
    /// <returns></returns>
    protected double record_consultation(string dpt)
    {
        // Decides between opening a new daily record and adding to today's. The result is
        // max_tranno either way.
        double tranno;

        clsncr objncr = new clsncr();
        clshosp objhosp = new clshosp();
        double ymid = 0;
        string maxdate = "";
        string ymdt = "";
        DataSet ds = objhosp.get_maxymid(Session["StrPid"].ToString());
        // curdate supplies the server's current date as text, and maxdate is compared with the
        // latest entry date below.
        DataSet ds1 = objcom.curdate(locdbcon);

        if (ds1.Tables[0].Rows.Count > 0)
            maxdate = ds1.Tables[0].Rows[0][0].ToString();
        else
            maxdate = "";
        // With no earlier record ymid stays 0, and get_ymdate(0) is still called.
        if (ds.Tables[0].Rows.Count > 0)
            ymid = Convert.ToDouble(ds.Tables[0].Rows[0][0].ToString());
        else
            ymid = 0;

        ds = objhosp.get_ymdate(ymid);
        if (ds.Tables[0].Rows.Count > 0)
            ymdt = ds.Tables[0].Rows[0]["entrydate"].ToString();
        // The compare is on exact text, so entrydate and the curdate value must print in the same
        // format. If they do not, a new master row is opened even on the same day.
        if (ymdt != maxdate)
        {
            // A new master row is opened as an O/P General/Regular consultation, with quantity,
            // unit and pmsr 1 and rates 0. Convert.ToDateTime(maxdate) throws if curdate returned
            // no row.
            tranno = objhosp.max_tranno(maxdate, Session["StrPid"].ToString(), locdbcon);
            datetimetype dt = new datetimetype();
            dt.pid = Convert.ToInt32(Session["StrPid"]); dt.sub = "consultation"; dt.tranno = Convert.ToInt32(tranno);
            dt.patient_type = "General/Regular"; dt.credit_type = "O/P"; dt.dname = dpt; dt.pmsr = 1;
            dt.qty = 1; dt.unit = 1; dt.rate = 0;
            dt.whn = Convert.ToDateTime(maxdate).ToShortDateString(); dt.srate = 0;
            objncr.y_m_master(dt, locdbcon);
            return tranno;
        }
        else
        {
            // On the same day the latest record is marked "Admitted" and a consultation
            // transaction is added to it, using the user number of the PTN_SEC login.
            tranno = objhosp.max_tranno(maxdate, Session["StrPid"].ToString(), locdbcon);

            int ymid1 = Convert.ToInt32(ymid);
            int pid = Convert.ToInt32(Session["StrPid"].ToString());

            objncr.y_m_status(ymid1, pid, "Admitted", locdbcon);
            loginclass lgn = objlogin.getloginDetails("PTN_SEC", Session["StrUid"].ToString());
            objcom.adtran("consultation", Session["StrPid"].ToString(), lgn.User_number, dpt, "ymtran", locdbcon);
            return tranno;
        }
    }


    /// <summary>
    ///*********************************************
    /// This function shows the details of the selected doctor
    /// in the controls of this page.
    /// *********************************************
    /// </summary>
    /// <param name="docname"></param>
    /// <param name="deptname"></param>
    /// <param name="currency"></param>
    /// <param name="docdegree"></param>
    /// <param name="docexp"></param>
    /// <param name="docamount"></param>
    /// <param name="optime"></param>
    /// <param name="avldays"></param>
    /// <param name="avl"></param>
    /// <param name="rw"></param>
    protected void show_doctor(string docname, string deptname, string currency, string docdegree, string docexp, double docamount, string optime, string avldays, string avl, int rw)
    {
        // Shows the doctor panel and hides both the check link and submit. The branch below
        // decides what can be used next.
        Label1.Visible = true;
        lbl_confirm_1.Visible = true;
        lbldocname.Visible = true;
        lbldeptname.Visible = true; lbldocexp.Visible = true; lbldocdegre.Visible = true;
        lbldocfees.Visible = true; lbldocfees1.Visible = true;
        verify.Visible = true;
        tr_doc_optm.Visible = true;
        tr_doc_actv_days.Visible = true;
        tbl_confirm.Visible = true;
        panel_new.Visible = true;
        Datagrid3.Visible = true;
        lbldoctotfees.Visible = false;
        lbldoctotfees1.Visible = false;
        lbldoctotfees2.Visible = false;
        lbldocoptime.Text = optime;
        lbldocactvdays.Text = avldays;
        lbldocname.Text = docname;
        lbldeptname.Text = deptname;
        lbldocexp.Text = docexp + " " + "Yrs";
        lbldocdegre.Text = docdegree;
        // Fees are shown through numFormat with a service-charge note. The plain number for
        // booking is written by fees() into lblfeesamt.
        lbldocfees.Text = objcom.numFormat(docamount.ToString(),locdbcon) + " (+Service Charge)";
        lbl_currency.Text = currency;
        lbl_currency1.Text = currency;
        lbldocfees1.Text = objcom.numFormat(docamount.ToString(),locdbcon) + " (+Service Charge)";
        lkcheckavldate.Visible = false;
        btnsubmit.Visible = false;
        lblmsg_grid.Visible = true;

        // An "Admitted" status shows the check link with a message and leaves SelectedIndex
        // unchanged.
        if (avl == "Admitted")
        {
            lblmsg_grid.Text = "Jaltabex has detected that this doctor is already in-door for certain time thats why it can not be accepted now. ";
            lkcheckavldate.Visible = true;

        }
        else
        {
            try
            {
                lblmsg_grid.Text = "*The user-Id and password for your account will be send to you, by e-mail, after booking is successful.";
                txt_receiving_amount.Visible = true;
                lblcurrency.Visible = true;
                chk_prev_patientinfo.Visible = true;
                rbReffered_no.Visible = true;
                rbReffered_yes.Visible = true;
                rb_terms.Visible = true;
                chk_fullCharge.Visible = true;
                hlk_terms.Visible = true;
                chk_terms.Visible = true;
                btnsubmit.Visible = true;

                // This is the row that selected_doctor and case 2 read later, so rw must be a row
                // index of the bound grid page.
                Datagrid3.SelectedIndex = rw;
            }
            catch (Exception ex)
            { }
        }

    }



    /// <summary>
    ///*********************************************
    /// This function check it comes for general/regular patient or private patient
    /// provide information according to that comes from "addpatient" table
    /// *********************************************
    /// </summary>
    protected void patient_type()
    {
        // Fills the patient fields from the record behind the id in txtpid, or falls back to the
        // account name.
        rfinf[] found;
        string ptnid = txtpid.Text.Trim();
        if (ptnid.Length != 0)
        {
            found = objp.get_ptn_details1(ptnid);
            // PTN_NO means no record was found. The name is set from Session["StrPname"] only when
            // the name box is empty, and the other branch sets the same name.
            if (found[0].result == "PTN_NO")
            {
                if (txtpname.Text.Length == 0)
                {
                    for_regular_ptn();
                }
                else
                {
                    chk_non_referred_view();
                }
                return;
            }
            // When the "patient" cookie has a name subkey, the form is left as it is.
            if (Request.Cookies["patient"] == null || Request.Cookies["patient"]["ptnname"] == null)
            {
                // An ONLINE record writes its address into txtaddrd rather than txtpaddr. The name
                // box is locked only when the record has a user id.
                if (found[0].ptnsource == "ONLINE")
                {
                    txtpname.Text = found[0].ptnname;
                    pphno.Text = found[0].ptnphone;
                    txtaddrd.Text = found[0].ptnaddr;
                    if (found[0].uid != null)
                        txtpname.Enabled = false;

                    // The birth date is turned into the age box's text by getagemmdd.
                    txtage.Text = objadms.getagemmdd(found[0].birthdate); // change return in mmdd
                    rb_male.Checked = rb_female.Checked = false;
                    if (found[0].ptngender == "MALE")
                    {
                        rb_male.Checked = true;
                    }
                    else
                    {
                        rb_female.Checked = true;
                    }
                }
                else
                {
                    txtpname.Text = found[0].ptnname;
                    pphno.Text = found[0].ptnphone;
                    txtage.Text = objadms.getagemmdd(found[0].birthdate);  // change return in mmdd
                    txtpaddr.Text = found[0].ptnaddr;
                    rb_male.Checked = rb_female.Checked = false;
                    if (found[0].ptngender == "MALE")
                    {
                        rb_male.Checked = true;
                    }
                    else
                    {
                        rb_female.Checked = true;
                    }
                }
            }
        }
        else
        {
            if (txtpname.Text.Length == 0)
            {
                for_regular_ptn();
            }
            else
            {
                chk_non_referred_view();
            }
        }
    }

    /// <summary>
    ///*********************************************
    /// Ultimatly this function check all file (including avaiable time ,
    /// patient type etc) after choosing a difinate doctor for booking
    /// *********************************************
    /// </summary>
    protected void chkdoctorfees()
    {
        // The order matters: selected_doctor must run first, because it writes lblfeesamt and the
        // session keys read later.
        double received_amt;
        double fees_amt;
        selected_doctor();
        // An empty received box takes the stored final amount, or 0.0 when there is none. A filled
        // box must parse as a double.
        if (txt_receiving_amount.Text.Length == 0)
        {
            if (ViewState["final_amt"] == null)
            {
                received_amt = 0.0;
            }
            else
            {
                received_amt = Convert.ToDouble(ViewState["final_amt"]);
            }
            // The amount stored here is what btnsubmit_Click, submit_h and btn_due_clearance_Click
            // read later.
            ViewState["received_amt"] = received_amt;
        }
        else
        {
            received_amt = Convert.ToDouble(txt_receiving_amount.Text);
            ViewState["received_amt"] = received_amt;
        }

        fees_amt = Convert.ToDouble(lblfeesamt.Text);
        // Stored for submit_h, which reads it from view state rather than from the label.
        ViewState["fees_amt"] = fees_amt;

        patient_type();

        double additional_due_amt;
        // Only when check_address answers "NO" is an extra due amount worked out from received and
        // fees. Any other answer means none is due.
        if (objp.check_address(txtpaddr.Text) == "NO")
            additional_due_amt = objp.Additional_due_fees(received_amt, fees_amt);
        else
            additional_due_amt = 0.0;
        // A positive due amount shows it with the clearance button and skips the availability
        // check. Otherwise availability is checked.
        if (additional_due_amt > 0.0)
        {
            lbl_currency2.Text = objadms.Financial().Tables[0].Rows[0][0].ToString();
            lbl_final_msg.Text = objcom.numFormat(additional_due_amt.ToString(), locdbcon);
            lblmsg.Text = "* Jaltabex has detected that the entered patient's information is not valid. So, " + lbl_currency2.Text + " " + lbl_final_msg.Text + " is added here. After getting it from patient's address, make him/her an " + lbl_currency2.Text + "  " + objcom.numFormat(received_amt.ToString(),locdbcon) + " paid patient";
            lbl_final_msg.Visible = true;
            btn_due_clearance.Visible = true;
        }
        else
        {
            functionCheckAvailability();
        }
    }

    /// <summary>
    ///***********************************************************
    /// This function post the message of additional due fees amount
    /// and proceed to booking after taking the additional amount
    /// ***********************************************************
    /// </summary>
    protected void submitform()
    {
        functionincludeothercontrol(6, "");
        functionincludeothercontrol(7, "");
    }

    /// <summary>
    ///*********************************************
    /// this function set some controls visible false after choosing
    /// a definate doctor according to the requirement.
    /// It also transfer information from selected datagrid to different controls
    /// *********************************************
    /// </summary>
    protected void selected_doctor()
    {
        // Needs Session["odid"] and a selected grid row. A missing key or a SelectedIndex of -1
        // throws.
        string odid = Session["odid"].ToString();
        lbldocfees1.Visible = false;

        Session["StrDcode"] = odid;
        // Cell positions follow the grid's column order: 0 name, 1 department, 2 degree, 3
        // experience, 4 fee with currency, 5 visiting time, 6 visiting days, 7 availability.
        Session["StrDname"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[0].Text;
        Session["StrDept"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[1].Text;
        Session["StrDegree"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[2].Text;
        Session["StrExp"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[3].Text;
        Session["StrFees"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[4].Text;
        Session["StrOptim"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[5].Text;
        Session["StrOpdays"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[6].Text;
        Session["StrAvl"] = Datagrid3.Items[Datagrid3.SelectedIndex].Cells[7].Text;
        // Looks up the department code by the department name shown in the row, with quotes
        // doubled. If no department has that name, Rows[0] throws.
        DataTable dt = objcon.Fn_Populate_Datagrid("select dept_code from adm_department where deptname ='" + Datagrid3.Items[Datagrid3.SelectedIndex].Cells[1].Text.Replace("'", "''") + "'", "Dept",locdbcon).Tables["Dept"];
        Session["StrDeptcode"] = dt.Rows[0][0].ToString();
        Session["docid"] = Datagrid3.DataKeys[Datagrid3.SelectedIndex].ToString();
        string purpose = Session["StrPurpose"].ToString();
        // Only a "Consultation" purpose fills the fee label through fees(). For other purposes
        // lblfeesamt keeps its earlier value.
        if (purpose == "Consultation")
        {
            fees(Session["StrFees"].ToString());
        }

    }

    /// <summary>
    /// This is a webpage bind function. Checks if submitted from url with parameters (encrypted)
    /// If not parameters entered it checks if otherwise submitted using datasource on grid pag  
    /// </summary>
    /// <param name="odid"></param>
    protected void bind_doctor(string odid)
    {
        buttongrid d;
        // The grid is bound again with its current data source before the doctor is looked up.
        Datagrid3.DataBind();
        // Session["odid"] is updated here, so later steps use the doctor passed in.
        Session["odid"] = odid;
        string bookdate;
        string time;
        // On a realod=uesr request the time comes from the decrypted etime and the date from the
        // "date" query value in dd/MM/yyyy form. Otherwise both come from session, and the box
        // gets the date as dd/MM/yyyy.
        if (Request.QueryString["realod"] == "uesr")
        {
            time = objlogin.Decrypt(Request.QueryString["etime"], locdbcon);
            txtbookdate.Text = Request.QueryString["date"];
            bookdate = objadms.getdateddMM1(txtbookdate.Text);
        }
        else
        {
            bookdate = Session["date"].ToString();
            DateTime dt = Convert.ToDateTime(bookdate);
            time = Session["time"].ToString();
            txtbookdate.Text = dt.ToString("dd/MM/yyyy");
        }
        // When get_doc_details finds nothing, the panel stays as it is and no script is added.
        d = objdoc.get_doc_details(odid, time, bookdate, 0);
        if (d != null)
        {

            show_doctor(d.docname, d.deptname, d.currency, d.docdegree, d.docexp, d.docamount, d.optime, d.avldays, d.avl, d.rw);
        }
        else
        {
            return;
        }
        // After a reload from the query string, a startup script calls the client function
        // closewindow.
        if (Request.QueryString["realod"] == "uesr")
        {
            string script1 = "<script type=\"text/javascript\">";
            script1 += "closewindow();";
            script1 += @"</script>";
            Page.RegisterStartupScript("script1", script1);

        }
    }

    /// <summary>
    ///**************************************************
    /// This function get the webpage to go back (previous webpage) or to other webpage.
    /// *************************************************
    /// </summary>
    protected void btn_cancel_Click()
    {
        Response.Redirect("hospital_booking_grid.aspx");
    }

    protected void rb_terms_CheckedChanged()
    {
        // Submit stays visible only while the terms radio is checked.
        if (rb_terms.Checked)
        {
            btnsubmit.Visible = true;
        }
        else
        {
            btnsubmit.Visible = false;
        }
    }

    /// <summary>
    ///*********************************************
    /// This function fetch all the information in doctor datagrid and store it into database
    /// after checking fully correct. It is a final function for submission
    /// *********************************************
    /// </summary>
    /// <param name="patientid"></param>
    protected void submit_h(string patientid)
    {
        int purpose; string transid; int doctorid; int odid; int pid;
        DateTime bookdate; string time;
        datetimetype rfm = new datetimetype();
        // These starting values are replaced below before the array is built.
        purpose = 0; transid = " "; doctorid = 0; odid = -9999; pid = -9999;
        bookdate = DateTime.MaxValue; time = "99:99:99";
        double received_amt, fees_amt;

        received_amt = Convert.ToDouble(ViewState["received_amt"]);
        fees_amt = Convert.ToDouble(ViewState["fees_amt"]);

        if (chk_terms.Checked != true)
        {
            lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
            return;
        }

        string purpose1 = Session["StrPurpose"].ToString();
        int tagno = purpose1 == "Consultation" ? 10 : Convert.ToInt32(purpose1); // a consultation is booked as purpose 10 (btnsubmit_Click)

        // The referer record with the highest tag number for this purpose supplies the purpose and
        // doctor id that go into parm. transid and docid are read but not sent.
        rfm = objpatient.getDetailsFromMaxTagno_asReferer(tagno);
        purpose = rfm.tagno;
        transid = rfm.transid;
        doctorid = rfm.docid;
        odid = rfm.odid;
        // Unlike btnsubmit_Click, slots 2 and 6 receive a DateTime instead of month/day/year text.
        bookdate = Convert.ToDateTime(objadms.getdateddMM1(txtbookdate.Text));
        time = Session["time"].ToString();

        // get_pid records the consultation as a side effect. When the login check fails, get_pid
        // returns null and pid becomes 0.
        pid = Convert.ToInt32(get_pid());
        int book = 1;

        // Same layout as in btnsubmit_Click, with one more slot. Slot 18 holds the amount
        // FinUpdate returns for a due clearance, or 0.
        object[] parm = new object[19];
        parm[0] = odid;
        parm[1] = purpose;
        parm[2] = bookdate;
        parm[3] = time;
        parm[4] = pid;
        parm[5] = book;
        parm[6] = bookdate;
        parm[7] = txtpname.Text;
        parm[8] = pphno.Text;
        parm[9] = txtage.Text;
        parm[10] = txtpaddr.Text;
        if (rb_male.Checked == true)
        {
            parm[11] = "MALE";
        }
        else
        {
            parm[11] = "FEMALE";
        }
        parm[12] = Session["StrUid"].ToString(); // if any change make change in clspatient with line number 255,
        parm[13] = received_amt;
        parm[14] = fees_amt;
        parm[15] = rb_s_time.Checked;
        parm[16] = rb_f_time.Checked;
        parm[17] =  bookdate.ToShortTimeString();

        // With a "patient" cookie holding ptnid, no payment or field checks run here and the
        // booking is saved straight away.
        if (Request.Cookies["patient"] != null && Request.Cookies["patient"]["ptnid"] != null)
        {
            double actual_due_clr_amt = 0.0;
            double claimed_amt2 = 0.0;


            // A patientid of "1" means the extra due amount shown in lbl_final_msg is being
            // cleared as well.
            if (patientid == "1")
            {
                actual_due_clr_amt = Convert.ToDouble(lbl_final_msg.Text);
               

                object[] parm1 = new object[9];
                parm1[0] = Convert.ToInt32(Licence);
                parm1[1] = "PTN_SEC";
                parm1[2] = (Int64)0;
                parm1[3] = 0;
                parm1[4] = 0;
                parm1[5] = "due clearance";
                parm1[6] = actual_due_clr_amt;
                parm1[7] = "patient booking";
                parm1[8] = 0;
                // Sends the due clearance through the FinUpdate procedure. The slots are licence,
                // section, id, two zeros, type, amount, source and a zero.
                claimed_amt2 = objcom.Proc_Exec_account_1("FinUpdate", parm1);
                parm[18] = claimed_amt2;
                // The cleared due is added to the received amount. For example, 300 received plus
                // 50 due sends 350 in slot 13.
                received_amt = received_amt + actual_due_clr_amt;
                parm[13] = received_amt;
            }
            else
            {
                parm[18] = 0;
            }

            
            
            int aptnid;
            List<string> arrayMessages;
            bool insertOk = objpatient.saveBooking_asPatient(parm, out aptnid, out arrayMessages);
            if (insertOk == true)
            {
                if (chk_terms.Checked == true)
                {
                    string ptnDetailsPreview = getDetails(aptnid);
                    string[] ary = new string[2];
                    ary[0] = "DoctorAppointment";
                    ary[1] = "DoctorDept";
                    Session["blob_eventType"] = "Doctor Appointment";
                    saveBlob(locdbcon, ptnDetailsPreview, ary, aptnid);
                    lblmsg.Text = "Booking successfully completed. Please take a print out of your ticket.";
                    hyp_print.Text = "Click here to print a copy of your ticket.";

                    
                }
                else
                {
                    lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
                }
            }
            else
            {
                // Only this branch checks for the mail_error marker. The other two failure
                // branches show the plain error text.
                if (arrayMessages[3] == "mail_error")
                {
                    lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]) + " Your Account has been created and booked. Mail not Delivered due to time out, so please visit our Account Tab to Check Your Ticket.";
                }
                else
                {
                    lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]);
                }
            }
        }
        else
        {
            // Needs full payment unless the booking is referred. With a fee of 500, a received
            // amount of 0 or 400 is refused, and 500 or more goes on.
            if ((received_amt == 0.00 || received_amt < fees_amt) && (rbReffered_yes.Checked == false))
            {
                lblmsg.Text = "Please receive full payment";
                return;
            }

            if (chk_prev_patientinfo.Checked != true)
            {
                // All four fields must be filled, and here that includes the patient id box.
                if (txtpname.Text == "" || pphno.Text == "" || txtpid.Text == "" || txtpaddr.Text == "")
                {
                    lblmsg.Text = "Please give full information";
                }
                else
                {
                    string patientName = txtpname.Text;
                    string gender = "";
                    if (rb_female.Checked == true)
                    {
                        gender = "FEMALE";
                    }
                    else if (rb_male.Checked == true)
                    {
                        gender = "MALE";
                    }

                    string ptnphone = pphno.Text;
                    string ptnage = txtage.Text;
                    string ptnaddr = txtpaddr.Text;
                    string Apid;
                    // A new patient row is added, and its id and fields replace slots 4 and 7 to
                    // 11 of the prepared array.
                    Apid = objcom.Add_Ptndetails(patientName, ptnphone, ptnage, ptnaddr, gender,locdbcon);

                    int pid1 = Convert.ToInt32(Apid);


                    parm[4] = pid1;
                    parm[7] = patientName;
                    parm[8] = ptnphone;
                    parm[9] = ptnage;
                    parm[10] = ptnaddr;
                    parm[11] = gender;

                    int aptnid;
                    List<string> arrayMessages;
                    bool insertOk = objpatient.saveBooking_asPatient(parm, out aptnid, out  arrayMessages);
                    if (insertOk == true)
                    {
                        if (chk_terms.Checked == true)
                        {
                            string ptnDetailsPreview = getDetails(aptnid);
                            string[] ary = new string[2];
                            ary[0] = "DoctorAppointment";
                            ary[1] = "DoctorDept";

                            Session["blob_eventType"] = "Doctor Appointment";
                            saveBlob(locdbcon, ptnDetailsPreview, ary, aptnid);

                            lblmsg.Text = "Booking successfully completed. Please take a print out of your ticket.";
                            hyp_print.Text = "Click here to print a copy of your ticket.";
                        }
                        else
                        {
                            lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
                        }
                    }
                    else
                    {
                        lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]);
                    }
                }


            }
            else
            {
                double actual_due_clr_amt;
                double claimed_amt2 = 0.0;

                // Uses the account's last patient. A pid of 0 stops the booking with a message.
                datetimetype last = objp.get_last_pt_Info(Session["StrPid"].ToString());
                if (last.pid == 0)
                {
                    lblmsg.Text = "You can not proceed. No Previous Patient Information";
                    return;
                }
                else
                {
                    string paid = last.pid.ToString();
                    int pid2 = Convert.ToInt32(paid);

                    // Only the patient id is replaced, and the other slots keep the values from
                    // the form.
                    parm[4] = pid2;
                    
                    
                    if (patientid == "1")
                    {
                        actual_due_clr_amt = Convert.ToDouble(lbl_final_msg.Text);
                       

                        object[] parm1 = new object[9];
                        parm1[0] = Convert.ToInt32(Licence);
                        parm1[1] = "PTN_SEC";
                        parm1[2] = (Int64)0;
                        parm1[3] = 0;
                        parm1[4] = 0;
                        parm1[5] = "due clearance";
                        parm1[6] = actual_due_clr_amt;
                        parm1[7] = "patient booking";
                        parm1[8] = 0;
                        claimed_amt2 = objcom.Proc_Exec_account_1("FinUpdate", parm1);
                        
                        parm[18] = claimed_amt2;
                        received_amt = received_amt + actual_due_clr_amt;
                        parm[13] = received_amt;
                    }
                    else
                    {
                        parm[18] = 0;
                    }
                    int aptnid;
                    List<string> arrayMessages;
                    bool insertOk = objpatient.saveBooking_asPatient(parm, out aptnid, out arrayMessages);

                    if (insertOk == true)
                    {
                        if (chk_terms.Checked == true)
                        {
                            string ptnDetailsPreview = getDetails(aptnid);

                            string[] ary = new string[2];
                            ary[0] = "DoctorAppointment";
                            ary[1] = "DoctorDept";
                            Session["blob_eventType"] = "Doctor Appointment";
                            saveBlob(locdbcon, ptnDetailsPreview, ary, aptnid);

                            lblmsg.Text = "Booking successfully completed. Please take a print out of your ticket.";
                            hyp_print.Text = "Click here to print a copy of your ticket.";
                        }
                        else
                        {
                            lblmsg.Text = "** Please Agree to Terms & Condition, then Booking can only be completed **.";
                        }
                    }
                    else
                    {
                        lblmsg.Text = objcom.errormsg(arrayMessages[0], arrayMessages[1], arrayMessages[2]);
                    }
                }
            }
        }
    }
    protected void btn_due_clearance_Click(object sender, ImageClickEventArgs e)
    {
        double actual_due_clr_amt;
        double actual_claimed_amt;

        // The shown due text must parse as a number. It is added to the stored received amount, so
        // 300 received and 50 due puts 350 into the fee label.
        actual_due_clr_amt = Convert.ToDouble(lbl_final_msg.Text);
        actual_claimed_amt = Convert.ToDouble(ViewState["received_amt"]) + actual_due_clr_amt;
        divtag.Visible = true;
        lblfeesamt.Text = objcom.numFormat(actual_claimed_amt.ToString(),locdbcon);
    }
    protected void lkprint_Click(object sender, EventArgs e)
    {
        // Registers a script that opens prn_format1.aspx in a modeless dialog of 900 by 500
        // pixels. The "detailsp" key is also used by gv_edit, and within one request only the
        // first block registered under a key is written.
        string js = "<script language=\"javascript\">";
        js += "window.showModelessDialog(\"prn_format1.aspx\",\"modalbox\",\"dialogWidth:900px;dialogHeight:500px;status:no;scrollbars=yes\");";
        js += "</script>";
        Page.RegisterClientScriptBlock("detailsp", js);
    }
    #region "time section functions"

    protected void chk_prev_patientinfo_CheckedChanged(object sender, EventArgs e)
    {
        // Fills the form from the account's last patient when the previous-info box changes.
        datetimetype last = objp.get_last_pt_Info(Session["StrPid"].ToString());
        rfinf[] found;
        string ptnid = last.pid.ToString();

        // Runs only while the "patient" cookie has no name subkey.
        if ((Request.Cookies["patient"] == null || Request.Cookies["patient"]["ptnname"] == null) && (ptnid.Length != 0))
        {
            found = objp.get_ptn_details1(ptnid);
            // With an empty previous-id box the account name is used instead. Which helper runs
            // depends on whether "not referred" is checked.
            if (txt_prev_pid.Text.Length == 0)
            {
                if (rbReffered_no.Checked == false)
                {
                    for_regular_ptn();
                }
                else
                {
                    chk_non_referred_view();
                }
                return;
            }
            txtpname.Text = found[0].ptnname;
            pphno.Text = found[0].ptnphone;
            // The age box gets the birth date converted by getagemmdd.
            txtage.Text = objadms.getagemmdd(found[0].birthdate);  // change return in mmdd
            txtpaddr.Text = found[0].ptnaddr;
            rb_male.Checked = rb_female.Checked = false;
            if (found[0].ptngender == "MALE")
            {
                rb_male.Checked = true;
            }
            else
            {
                rb_female.Checked = true;
            }
        }

    }

    protected void chk_clearance_Click(object sender, EventArgs e)
    {
        // Session["StrPid"] is used as the patient id for both the finance call and the master
        // record.
        int pid = Convert.ToInt32(Session["StrPid"]);
        double lastpmsr;
        double lastunit;

        // Same FinUpdate layout as in submit_h, but slot 0 is 0 and slot 2 carries the patient id.
        object[] parm = new object[9];
        parm[0] = 0;
        parm[1] = "PTN_SEC";
        parm[2] = pid;
        parm[3] = 0;
        parm[4] = 0;
        parm[5] = "due clearance";
        parm[6] = Convert.ToDouble(lbl_final_msg.Text);
        parm[7] = "patient booking";
        parm[8] = 0;
        objcom.Proc_Exec_account_1("FinUpdate", parm);

        // Reads pmsr and unit of the patient's latest master row, so both can be raised by one
        // below.
        string qry = "select pmsr, unit from adm_ymaster where ymid in(select max(ymid) from adm_ymaster where ptnno='" + pid + "')";
        DataTable dt = objcon.Fn_Populate_Datagrid(qry, "q", locdbcon).Tables["q"];
        txt_pay_due.Visible = false;
        lbl_due_pay.Visible = false;
        lbl_pay_due.Visible = false;
        if (dt.Rows.Count > 0)
        {
            lastpmsr = Convert.ToDouble(dt.Rows[0][0]);
            lastunit = Convert.ToDouble(dt.Rows[0][1]);
        }
        else
        {
            // Without a master row both start from 0, and the update below finds no row to change.
            lastpmsr = 0;
            lastunit = 0;
        }

        // For example, pmsr 2 and unit 3 become 3 and 4 on the latest row.
        qry = "update adm_ymaster set pmsr=" + (lastpmsr + 1) + ",unit=" + (lastunit + 1) + "  " +
           "where ymid in(select max(ymid) from adm_ymaster where ptnno='" + pid + "')";
        objcon.Exefunc(qry,locdbcon);

    }


    #endregion

    public void fees(string docfees)
    {
        // The fee text starts with the currency text from Financial, as built in doctorgrid. That
        // prefix is cut off by length, so a currency "$" and a fee "$500" leave "500".
        string curr = objadms.Financial().Tables[0].Rows[0][0].ToString();
        double docfees1 = Convert.ToDouble(docfees.Substring(curr.Length, docfees.Length - curr.Length));
        docfees = objcom.numFormat(docfees1.ToString(),locdbcon);
        lblfeesamt.Text = docfees;
        // After this the stored fee no longer carries the currency, so it cannot be passed to fees
        // again.
        Session["StrFees"] = docfees;
    }

   public void functFormatdgrid()
    {
        // Repeats the first-load setup: currency labels, then case 1 to rebind the grid and doctor
        // panel.
        DataSet ds = objadms.Financial();

        lblcurrency1.Text = ds.Tables[0].Rows[0][0].ToString();
        lblcurrency.Text = ds.Tables[0].Rows[0][0].ToString();
        functionincludeothercontrol(1, "");
    }

    protected void rb_f_time_CheckedChanged(object sender, EventArgs e)
    {
        // Picking the first visiting time runs the same availability check as the special time.
        if (rb_f_time.Checked)
        {
            functionCheckAvailability();
        }


    }

    protected void gv_edit(object sender, GridViewEditEventArgs e)
    {
        string odid = Session["odid"].ToString();
        // The visiting time is taken from cell 3 of the row being edited. It is encrypted together
        // with Session["odid"] for the popup's query string.
        string optime = gv_visitDT_existing.Rows[e.NewEditIndex].Cells[3].Text;

        string enOptime = objlogin.Encrypt(optime);
        string enodid = objlogin.Encrypt(odid);

        string jss = "<script language=\"javascript\">";

        // Calls the client function popitup with the grid-screen URL carrying eodid and etime, the
        // plain visiting time as title, and a 500 by 200 size.
        jss += "popitup(" + "'hospital_booking_gridScreen.aspx?" + "&eodid=" + enodid + "&etime=" + enOptime + "'," + "'" + optime + "'" + ",'500','200');";
        jss += "</script>";
        Page.RegisterClientScriptBlock("detailsp", jss);
        // Marks the row as selected without entering edit mode.
        gv_visitDT_existing.SelectedIndex = e.NewEditIndex;
    }

    /// <summary>
    ///*********************************************
    /// This function lists the doctors of the department in the doctor grid
    /// (by name): degree, experience, fees with the currency, leave dates and
    /// availability on the booking date (MM/dd/yyyy) at the visiting time.
    /// *********************************************
    /// </summary>
    protected DataSet doctorgrid(string dpt, string date, string time)
    {
        // The date goes to the query through to_date with MM/DD/YYYY, so callers must pass
        // month-first text. Quotes are doubled.
        string dt = "to_date('" + date.Replace("'", "''") + "', 'MM/DD/YYYY')";
        // Status per doctor: "On Leave" when the booking date lies within the leave range, where
        // missing leave dates count as not on leave. "Full" when the bookings for that date and
        // time reach noofpatient, so 20 bookings against a limit of 20 gives Full. Otherwise
        // docstatus.
        string qry = "select d.odid, d.docname, t.deptname, d.docdegree, d.docexp, h.currency || d.docfees as docfees,"
            + " coalesce(to_char(d.leavefrom, 'DD/MM/YYYY') || ' - ' || to_char(d.leaveto, 'DD/MM/YYYY'), '') as availdate,"
            + " case when coalesce(" + dt + " between d.leavefrom and d.leaveto, false) then 'On Leave'"
            + " when (select count(*) from adm_appointment a where a.odid = d.odid and a.bookdate = " + dt
            + " and a.booktime = '" + time.Replace("'", "''") + "') >= d.noofpatient then 'Full' else d.docstatus end as avail"
            + " from adm_doctor d join adm_department t on t.dept_code = d.dept_code cross join adm_hospital h"
            + " where d.dept_code = '" + dpt.Replace("'", "''") + "' order by d.docname, d.odid";
        // Each doctor appears once per row of adm_hospital, because that table is cross-joined to
        // supply the currency.
        return objcon.Fn_Populate_Datagrid(qry, "doctors", locdbcon);
    }

    /// <summary>
    ///*********************************************
    /// This function shows the visiting days of the doctor with the
    /// 1st and 2nd visiting time, to book one of them.
    /// *********************************************
    /// </summary>
    /// <param name="odid"></param>
    protected void show_visiting_days(int odid)
    {
        // Visiting days are sorted with the weekday_no database function. The quoted aliases keep
        // the mixed-case names first_Vtime and second_Vtime in the result.
        string qry = "select d.docname, v.visingd, v.first_vtime as \"first_Vtime\", v.second_vtime as \"second_Vtime\""
            + " from adm_doctor_vtime v join adm_doctor d on d.odid = v.odid where v.odid = " + odid + " order by weekday_no(v.visingd)";
        DataSet ds = objcon.Fn_Populate_Datagrid(qry, "visit", locdbcon);
        gv_visitDT_existing.DataSource = ds;
        gv_visitDT_existing.DataBind();
        // An empty result binds an empty grid and shows a message in lblmsg_grid.
        if (ds.Tables["visit"].Rows.Count == 0)
        {
            lblmsg_grid.Visible = true;
            lblmsg_grid.Text = "No visiting day found";
        }
    }

    /// <summary>
    /// Clears the amounts kept in the view state once the booking is saved.
    /// </summary>
    protected void viewstate()
    {
        // The stored fee amount is kept. Only the received and final amounts are cleared.
        ViewState["received_amt"] = null;
        ViewState["final_amt"] = null;
    }

    /// <summary>
    /// Stores the ticket of the booking, to print it (prn_format1.aspx).
    /// </summary>
    /// <param name="con"></param>
    /// <param name="ticket"></param>
    /// <param name="ary">event names</param>
    /// <param name="apptid"></param>
    protected void saveBlob(string con, string ticket, string[] ary, int apptid)
    {
        // The account id, the event type from session and the ticket HTML go into one adm_blob
        // row. Quotes are doubled in the event type and the ticket, and the two event names are
        // inserted as given.
        objcon.Exefunc("insert into adm_blob (apptid, accountpid, eventtype, event1, event2, ticket) values (" + apptid + ", "
            + Convert.ToInt32(Session["StrPid"]) + ", '" + Convert.ToString(Session["blob_eventType"]).Replace("'", "''") + "', '"
            + ary[0] + "', '" + ary[1] + "', '" + ticket.Replace("'", "''") + "')", con);
    }

    public string getDetails(int detailsnumber)
    {
        // BookInfotoprint loads the saved booking by its id. Its fields also fill the hidden
        // values and labels on the page.
        datetimetype dm = objcom.BookInfotoprint(detailsnumber);
        puid.Value = dm.ptnname;
        tbl_visiting_time.Text = dm.booktime;
        // "Dr." is removed wherever it occurs in the doctor's name.
        tbl_doctorname.Text = dm.docname.Replace("Dr.", "");
        // whn must parse with Convert.ToDateTime, and it is shown as a long date in the server
        // culture.
        tbl_visiting_day.Text = Convert.ToDateTime(dm.whn).ToLongDateString();
        pageidno.Value = dm.tagno.ToString();
        // Combines the age with the stored age text as "age yrs," followed by the patient age.
        details.Value = dm.age.ToString() + " yrs," + dm.ptnage;

        // Returns a full HTML page that calls window.print when it loads. Patient, doctor, day and
        // time values are HTML-encoded, while the tag number and transaction date are inserted as
        // they are.
        return "<html style=\"-moz-transition: background-color 200ms linear\" dir=\"ltr\"><head> <meta charset=\"utf-8\"> <title>Appointment's Confirmation & Tag No</title> <style>::-webkit-scrollbar{width:12px;height:12px; -webkit-appearance: none; display: block;}::-webkit-scrollbar-track{border:0}::-webkit-scrollbar-thumb{background-color:rgba(0,0,0,.1);box-shadow:inset 1px 1px 0 rgba(0,0,0,.1), inset 0 -1px 0 rgba(0,0,0,.07);border:0; background-color: #ffffff;}::-webkit-scrollbar-corner{background-color:transparent}.scrollbar-overlay::-webkit-scrollbar-thumb, body::-webkit-scrollbar-thumb{border:2px solid #fff; background-color: #ffffff;}.scrollbar-overlay::-webkit-scrollbar-track, body::-webkit-scrollbar-track{border:2px solid"
               + " #fff; background-color: #ffffff;}::-webkit-scrollbar-thumb:vertical{min-height: 30px;}::-webkit-scrollbar-thumb:horizontal{min-width: 30px;}</style>"
               + "<style>::-webkit-scrollbar{width:12px;height:12px;-webkit-appearance: none; display: block;}::-webkit-scrollbar-track{border:0}::-webkit-scrollbar-thumb{background-color:rgba(0,0,0,.1);box-shadow:inset 1px 1px 0 rgba(0,0,0,.1), inset 0 -1px 0 rgba(0,0,0,.07);border:0; background-color: #ffffff;}::-webkit-scrollbar-corner{background-color:transparent}.scrollbar-overlay::-webkit-scrollbar-thumb, body::-webkit-scrollbar-thumb{border:2px solid"
               + " #fff; background-color: #ffffff;}.scrollbar-overlay::-webkit-scrollbar-track, body::-webkit-scrollbar-track{border:2px solid #fff; background-color: #ffffff;}::-webkit-scrollbar-thumb:vertical{min-height: 30px;}::-webkit-scrollbar-thumb:horizontal{min-width: 30px;}</style>"
               + "<link rel=\"stylesheet\" media=\"all\" href=\"chrome-extension://bhlhnicpbfdaejbiiiainiififihkehj/css/content_scripts/quick_sticky.css\">"
               + @"<script type=""text/javascript"">
                    window.onload = function () {
                    window.print('');

                       }
                    </script><script type=""text/javascript"">function MM_reloadPage(init) {  //reloads the window if Nav4 resized
                    if (init==true) with (navigator) {if ((appName==""Netscape"")&&(parseInt(appVersion)==4)) {
                    document.MM_pgW=innerWidth; document.MM_pgH=innerHeight; onresize=MM_reloadPage; }}
                    else if (innerWidth!=document.MM_pgW || innerHeight!=document.MM_pgH) location.reload();
                    }
                    MM_reloadPage(true);
                    //-->
                    </script></head>"
               + @"<body bgcolor=""#ffffff"" topmargin=""0"" leftmargin=""0"" marginheight=""0"" marginwidth=""0"" style=""width: 100%; height: 100%;"">
                    <table style=""line-height:1.9"" width=""0"" cellpadding=""0"" cellspacing=""0"" height=""0"" border=""0"" align=""center"" width=""93%""> <tr> <td> <table border=""0"" cellpadding=""30"" cellspacing=""0"" width=""100%""> <tr> <td style=""border: 1px solid #cccccc""> <table style=""width:100%; line-height:1.9"" border=""0"" cellspacing=""2"" valign=""top"" bgcolor=""#FFFFFF"" cellpadding=""2"" align=""center"" align=""left""> </tr>"
               + "<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Northfield Medical Centre</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Level 18, 12 Example Road, Springfield.</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Tel: 555-0100, Fax: 555-0101</td>"
               +"</tr>"      
               +          "<tr>"
               +          "<td colspan=\"2\" style=\"text-align:center\">--------------------------------------</td>"
               +          "</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Tag No: " + dm.tagno + "</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">."+ HttpUtility.HtmlEncode(tbl_doctorname.Text) + "</td>"
               +"</tr>"
                +"<tr>"
               +"<td colspan=\"2\">.</td>"
               +" </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Patient name : </label> </td> <td valign=""top"" align=""right""> <label class=""mail_label""> " + HttpUtility.HtmlEncode(puid.Value) + @"  </label> </td> </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Patient Age : </label> </td> <td valign=""top"" align=""right""> <label class=""mail_label"">"+ HttpUtility.HtmlEncode(details.Value) + @"  </label> </td> </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Patient Gender : </label> </td> <td valign=""top"" align=""right""> <label class=""mail_label"">"+HttpUtility.HtmlEncode(dm.ptngender) +@"  </label> </td> </tr>"
               + "<tr>"
               +"<td colspan=\"2\">-------------------------------------------------</td>"
               +" </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Doctor Name :</label> </td> <td valign=""top"" align=""right""> <label class=""mail_label"">" + HttpUtility.HtmlEncode(tbl_doctorname.Text) + @"  </label> </td> </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Visiting Day :</label> </td> <td valign=""top"" align=""right""> <label class=""mail_label"">" + HttpUtility.HtmlEncode(tbl_visiting_day.Text) + @"  </label> </td> </tr>"
               + @"<tr> <td height=""10"" valign=""top""></td> </tr>"
               + @"<tr> <td valign=""top"" class=""item_title""> <label class=""mail_label"">Visiting Time : </label> </td> <td valign=""top"" align=""right""> <label class=""mail_label"">" + HttpUtility.HtmlEncode(tbl_visiting_time.Text) + @" </label> </td> </tr>"
               + "<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">In case of always check appointment, please, come 30min before</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Your OPD appointment sequence order will be accordingly</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">"+dm.tran_date.ToString()+"</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">--------------------------------------</td>"
               +"</tr>"
               +"<tr>"
               +"<td colspan=\"2\" style=\"text-align:center\">Thanks </br>Northfield Medical Centre</td>"
               +"</tr>"
               +@"</table>
                   </td>
                    </tr>
                    </table> </td> </tr> </table></body></html>";
    }

}
