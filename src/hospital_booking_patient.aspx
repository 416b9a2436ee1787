<%@ Page Language="C#" AutoEventWireup="true" CodeFile="hospital_booking_patient.aspx.cs"
    Inherits="hospital_booking_patient" EnableEventValidation="false" %>
<%@ Register Src="UserName.ascx" TagName="UserName" TagPrefix="uc1" %>
<%@ Register Src="sidemenu_patient.ascx" TagName="sidemenu_patient" TagPrefix="uc2" %>
<%@ Register Src="header_patient.ascx" TagName="header_patient" TagPrefix="uc3" %>
<%@ Register Src="Footer.ascx" TagName="footer" TagPrefix="uc4" %>

<!DOCTYPE html PUBLIC "-//W3C//Dtd XHTML 1.0 transitional//EN" "http://www.w3.org/tr/xhtml1/Dtd/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="head" runat="server">
    <title>Hospital Booking Patient</title>
    <script type="text/javascript" src="Jsscript/ajax.js" language="javascript"></script>
   
    <link href="style/corporatestyle.css" type="text/css" rel="stylesheet" />
    <link href="style/corporatestylefriend.css" type="text/css" rel="stylesheet" />
    <link href="style/style.css" type="text/css" rel="StyleSheet" />      
    <link href="style/style1.css" type="text/css" rel="StyleSheet" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/modal.css" rel="stylesheet" type="text/css" />
    <link href="style/stylefont.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
    <link href="style/dhtmlwindow.css" rel="stylesheet" type="text/css" />
</head>
<body >
		<form id="Form1" method="post" runat="server">
            <div align="center">
                <uc3:header_patient ID="Header_patient1" runat="server" />
                <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                <tr>
                    <td align="right" colspan="2">
                        <uc1:UserName ID="UserName2" runat="server" />
                    </td>
                </tr>
				<tr>
                    <td align="center" style="width: 25%" valign="top">
                        <uc2:sidemenu_patient ID="Sidemenu_patient1" runat="server" />
                    </td>
                    <td align="center" valign="top">
                        <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                            <tr>
                                <td align="center" style="width: 100%">
                        <asp:DataGrid ID="Datagrid3" runat="server" AllowPaging="True" Width="100%" AutoGenerateColumns="False"
                            DataKeyField="odid" CellPadding="5" PageSize="15" OnPageIndexChanged="dg3_paging"
                            OnEditCommand="dg3_edit">
                            <PagerStyle Mode="NumericPages" HorizontalAlign="Right" Font-Bold="True" Font-Size="8pt"
                                Font-Strikeout="False" Font-Underline="False" Font-Names="Verdana" ForeColor="White"
                                Font-Overline="False" Font-Italic="False" BackColor="#2C61A9"></PagerStyle>
                            <HeaderStyle Font-Bold="True" HorizontalAlign="Center" ForeColor="White" BackColor="#2C61A9"
                                Font-Strikeout="False" Font-Underline="False" Font-Names="Verdana" Font-Overline="False"
                                Font-Italic="False" Font-Size="8pt"></HeaderStyle>
                            <ItemStyle Font-Bold="False" HorizontalAlign="Center" Font-Strikeout="False" Font-Underline="False"
                                Font-Names="Verdana" Font-Overline="False" Font-Italic="False" Font-Size="7pt">
                            </ItemStyle>
                            <Columns>
                                <asp:BoundColumn DataField="docname" HeaderText="Doctor Name">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="30%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                <asp:BoundColumn DataField="deptname" HeaderText="Department">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="20%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                <asp:BoundColumn DataField="docdegree" HeaderText="Degree" Visible="False">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="3%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                <asp:BoundColumn DataField="docexp" HeaderText="Experience">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="5%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                <asp:BoundColumn DataField="docfees" HeaderText="Fees">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="10%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>

                                <asp:BoundColumn DataField="availdate" HeaderText="On Leave">
                                    <HeaderStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        Width="15%" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                
                                <asp:BoundColumn DataField="avail" HeaderText="Availability" Visible="False">
                                    <HeaderStyle Width="2%" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        HorizontalAlign="Left" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False"
                                        ForeColor="Black" />
                                </asp:BoundColumn>
                                <asp:EditCommandColumn EditText="View &amp; Book">
                                    <HeaderStyle HorizontalAlign="Left" Width="15%" Font-Bold="False" Font-Italic="False" Font-Names="Verdana"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False" />
                                    <ItemStyle HorizontalAlign="Left" Font-Bold="False" Font-Italic="False" Font-Names="Arial"
                                        Font-Overline="False" Font-Size="8pt" Font-Strikeout="False" Font-Underline="False" />
                                </asp:EditCommandColumn>

                            </Columns>
                        </asp:DataGrid>
                                </td>
                            </tr>
                            <tr>
                                <td align="center" style="width: 100%">
                        <table id="tbl_exclaim" runat="server" style="width: 100%">
                            <tr>
                                <td align="right" rowspan="2" style="width: 1%" valign="top">
                                                    <asp:Image ID="Image1" runat="server" ImageUrl="~/icons/webdev-alert-icon.png" Height="30px"
                                        Width="30px" /></td>
                                <td align="left" style="width: 99%; height: 20px" valign="bottom">
                                                    <asp:Label ID="Label2" runat="server" BackColor="#FFE0C0" CssClass="fieldname" Font-Bold="False"
                                        Font-Names="Verdana" Font-Size="8pt" ForeColor="Maroon" Width="76%">Please ensure the doctor you are booking is not <b>ON LEAVE</b> on your booking date.</asp:Label></td>
                            </tr>
                            <tr>
                                <td align="left" style="width: 99%">
                                </td>
                            </tr>
                        </table>
                                </td>
                            </tr>
                            <tr>
                                <td align="center" style="width: 100%">
                        <br />
                        <asp:GridView ID="gv_visitDT_existing" runat="server" AutoGenerateColumns="False"
                            Font-Names="Verdana" Font-Size="8pt" PageSize="7" Width="100%" OnRowEditing="gv_edit">
                            <Columns>
                                <asp:BoundField DataField="docname" HeaderText="Doctor Name">
                                    <HeaderStyle Font-Names="Verdana" ForeColor="White" BackColor="#2C61A9" HorizontalAlign="Center"
                                        VerticalAlign="Top" Font-Bold="True" Font-Size="8pt" />
                                    <ItemStyle Font-Names="Verdana" ForeColor="Black" HorizontalAlign="Center" VerticalAlign="Top"
                                        Font-Size="8pt" />
                                </asp:BoundField>
                                <asp:BoundField DataField="visingd" HeaderText="Visiting Day">
                                    <HeaderStyle Font-Names="Verdana" ForeColor="White" BackColor="#2C61A9" HorizontalAlign="Center"
                                        VerticalAlign="Top" Font-Bold="True" Font-Size="8pt" />
                                    <ItemStyle Font-Names="Verdana" ForeColor="Black" HorizontalAlign="Center" VerticalAlign="Top"
                                        Font-Size="8pt" />
                                </asp:BoundField>
                                <asp:BoundField DataField="first_Vtime" HeaderText="1st Visiting Time">
                                    <HeaderStyle Font-Names="Verdana" ForeColor="White" BackColor="#2C61A9" HorizontalAlign="Center"
                                        VerticalAlign="Top" Font-Bold="True" Font-Size="8pt" />
                                    <ItemStyle Font-Names="Verdana" ForeColor="Black" HorizontalAlign="Center" VerticalAlign="Top"
                                        Font-Size="8pt" />
                                </asp:BoundField>
                                <asp:BoundField DataField="second_Vtime" HeaderText="2nd Visiting Time">
                                    <HeaderStyle Font-Names="Verdana" ForeColor="White" BackColor="#2C61A9" HorizontalAlign="Center"
                                        VerticalAlign="Top" Font-Bold="True" Font-Size="8pt" />
                                    <ItemStyle Font-Names="Verdana" ForeColor="Black" HorizontalAlign="Center" VerticalAlign="Top"
                                        Font-Size="8pt" />
                                </asp:BoundField>
                                <asp:CommandField EditText="Book" ShowEditButton="True">
                                    <HeaderStyle Font-Names="Verdana" ForeColor="White" BackColor="#2C61A9" HorizontalAlign="Center"
                                        VerticalAlign="Top" Font-Bold="True" Font-Size="8pt" />
                                    <ItemStyle Font-Names="Verdana" ForeColor="Blue" HorizontalAlign="Center" VerticalAlign="Top"
                                        Font-Size="8pt" Font-Bold="False" />
                                </asp:CommandField>
                            </Columns>
                            <RowStyle CssClass="gridstyle" />
                        </asp:GridView>
                                </td>
                            </tr>
                            <tr>
                                <td align="center" style="width: 100%">
                                    <asp:Label ID="lblmsg_grid" runat="server" Font-Bold="True" ForeColor="Red"
                            Visible="False" Font-Names="Verdana" CssClass="fieldname" Font-Size="8pt" Width="98%"></asp:Label></td>
                            </tr>
						</table>
						
						<table id="panel_new" runat="server" border="0" cellpadding="0" cellspacing="0"
                            style="height: 256px;width: 100%;text-align:center;">
                            <tr>
                                <td align="right" style="border-top: #ffffff 1px solid; width: 16px; height: 14px" valign="bottom">
                                    <img height="14" src="image/tp_corner_2_1_new.jpg" width="15" /></td>
                                <td align="left" background="image/tr_top_new.gif" style="border-top: #d2d2d2 1px solid;
                                    height: 14px" valign="top" width="100%">
                                </td>
                                <td align="left" style="width: 16px; height: 14px" valign="bottom">
                                    <img height="14" src="image/tp_corner_2_2_new1.jpg" width="15" /></td>
                            </tr>
                            <tr>
                                <td align="center" background="image/master03_background.gif" colspan="3" style="border-right: #d2d2d2 1px solid;
                                    padding-right: 14px; padding-left: 40px; border-left: #d2d2d2 1px solid">
                                    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                                        <tr>
                                            <td align="right" style="width: 30%" valign="top">
                                                <asp:Image ID="Image2" runat="server" ImageUrl="~/image/bullet.gif" /></td>
                                                    <td align="left" rowspan="2" style="width: 70%" valign="top">
										<asp:Label ID="lbldocname" runat="server" CssClass="fieldname" Font-Bold="False"
                                                    Font-Names="Tahoma" Font-Size="9pt" Font-Underline="False" ForeColor="MediumBlue"
                                                    Width="90%"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="width: 30%">
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" colspan="2">
                                                <table id="verify" runat="server" border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                                                    <tr>
                                                        <td align="right" style="width: 30%">
                                                            <asp:Label ID="lbl_confirm_1" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Maroon">Doctor's Details</asp:Label>
                                                        </td>
                                                        <td style="width: 70%">
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="width: 30%">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Department :</span>
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldeptname" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="width: 30%">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Degree :</span>
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldocdegre" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="width: 30%">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Experience :</span>
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldocexp" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr id="tr_doc_optm" runat="server">
                                                        <td align="right" style="width: 30%">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Visiting Time :</span>
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldocoptime" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr id="tr_doc_actv_days" runat="server">
                                                        <td align="right" style="width: 30%">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Visiting Days :</span>
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldocactvdays" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td style="width: 30%">
                                                        </td>
                                                        <td align="left" style="width: 70%">
                                                            <asp:Label ID="lbldoctotfees" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                            <asp:Label ID="lbldoctotfees1" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                            <asp:Label ID="lbldoctotfees2" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Patient's Name :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:TextBox ID="txtpname" runat="server" Width="182px" CssClass="Form_fields"></asp:TextBox>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Phone No. :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:TextBox ID="pphno" runat="server" Width="124px" CssClass="Form_fields"></asp:TextBox>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Date of Birth :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:TextBox ID="txtage" runat="server" Width="47px" CssClass="Form_fields"></asp:TextBox>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%" valign="top">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Address :</span>
                                            </td>
                                            <td align="left" style="width: 70%" valign="top">
                                                <asp:TextBox ID="txtpaddr" runat="server" Width="125px" Height="42px" TextMode="MultiLine"
                                                    Columns="30" CssClass="Form_fields"></asp:TextBox>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Gender :</span>
                                            </td>
                                            <td align="left" style="width: 70%" valign="top">
                                                <asp:RadioButton ID="rb_male" Font-Size="8pt" runat="server" Text="Male" GroupName="sex" ForeColor="#0000C0" Font-Bold="False" Font-Names="Verdana" />&nbsp;<asp:RadioButton ID="rb_female" runat="server" Text="Female" Font-Size="8pt" GroupName="sex" ForeColor="#0000C0" Font-Names="Verdana" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Patient ID :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:TextBox ID="txtpid" runat="server" Width="124px" CssClass="Form_fields"
                                                    ReadOnly="True"></asp:TextBox>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Booking Date :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                                                    <tr>
                                                        <td align="left" style="width: 32%; height: 20px">
                                                <asp:TextBox ID="txtbookdate" runat="server" Width="122px" CssClass="Form_fields" ReadOnly="True"></asp:TextBox></td>
                                                                                <td align="left" style="width: 68%; height: 20px">
                                                                                    <asp:ImageButton ID="btndate" runat="server" ImageUrl="image/calender.gif" ToolTip="Select your visiting date" OnClick="btndate_Click" />
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="width: 30%">
                                            </td>
                                            <td align="left" valign="top" style="width: 70%">
                                                <asp:Calendar ID="Calendar1" runat="server" ForeColor="Black" Width="246px" OnSelectionChanged="Calendar1_SelectionChanged"
                                                    Font-Size="7pt" Font-Names="Verdana" NextPrevFormat="FullMonth"
                                                    BorderWidth="1px" BackColor="White" BorderColor="White" ToolTip="Click on the date you want to select.">
                                                    <TodayDayStyle BackColor="#CCCCCC"></TodayDayStyle>
                                                    <NextPrevStyle VerticalAlign="Bottom" Font-Size="8pt" Font-Bold="True" ForeColor="#333333"></NextPrevStyle>
                                                    <DayHeaderStyle Font-Size="8pt" Font-Bold="True"></DayHeaderStyle>
                                                    <SelectedDayStyle BackColor="#333399" ForeColor="White"></SelectedDayStyle>
                                                    <TitleStyle Font-Size="12pt" Font-Bold="True" BorderColor="Black" BorderWidth="4px"
                                                        ForeColor="#333399" BackColor="White"></TitleStyle>
                                                    <OtherMonthDayStyle ForeColor="#999999"></OtherMonthDayStyle>
                                                </asp:Calendar>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="width: 30%">
                                            </td>
                                            <td align="left" valign="top" style="width: 70%">
                                                <asp:Label ID="lblvt" runat="server" Font-Bold="False" Font-Names="Verdana" Font-Size="8pt"
                                                    ForeColor="Red" Width="98%"></asp:Label></td>
                                                                </tr>
                                                                <tr id="tr_book_time" runat="server">
                                            <td valign="top" align="right" style="padding-right: 5px; padding-left: 5px;
                                                            padding-bottom: 5px; border-left: #d2d2d2 1px solid; width: 246px; padding-top: 5px;">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Visiting Time :</span>
                                            </td>
                                            <td align="left" valign="bottom" style="border-right: #d2d2d2 1px solid;
                                                            padding-right: 5px; padding-left: 5px; width: 429px;">
                                                                    <table style="width: 100%;" cellpadding="0" cellspacing="0" border="0">
                                                                        <tr>
                                                                            <td align="right" style="width: 20%">
                                                                                <asp:RadioButton ID="rb_f_time" runat="server" Width="98%" Font-Bold="False" Font-Names="Courier New Baltic" Font-Size="9pt"  
                                                                                    ForeColor="Black" GroupName="bt" /></td>
                                                                        <td style="width: 40%" align="left" valign="top">
                                                            <asp:RadioButton ID="rb_s_time" runat="server" Width="98%" Font-Bold="False" Font-Names="Courier New Baltic" Font-Size="9pt"  
                                                                                    ForeColor="Black" GroupName="bt" /></td>
                                                                        <td style="width: 20%">
                                                            <asp:LinkButton ID="lkcheckavldate" runat="server" Font-Bold="False" Font-Names="Courier New Baltic"
                                                                                    Font-Size="10pt" Width="52px" ToolTip="Check if ur selected date & time are available or not" OnClick="lkcheckavldate_Click">Check</asp:LinkButton></td>
                                                                    </tr>
                                                                </table>
                                                                        <asp:Label ID="lbltime" runat="server" Font-Bold="False" 
                                                    Font-Names="Verdana" Font-Size="8pt" ForeColor="Red"
                                                    Width="90%"></asp:Label>
                                                                        <asp:Label ID="lbl_sptime" runat="server" Font-Bold="False"
                                                    Font-Names="Verdana" Font-Size="8pt" ForeColor="Red"
                                                    Width="90%"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%" valign="top">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Doctor's Fees
                                                    :</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                                                    <tr>
                                                        <td align="left" style="width: 8%" valign="top">
                                                <asp:Label ID="lbldocfees" runat="server" Font-Names="Courier New Baltic" Font-Size="10pt"
                                                    Width="98%" ForeColor="Black"></asp:Label></td>
                                                                                <td align="left" style="width: 92%" valign="top" colspan="2">
                                                            
                                        <asp:Label ID="lblcurrency" runat="server" Width="93px"
                                                    Font-Size="10pt" Font-Bold="False" Font-Names="Courier New Baltic" ForeColor="Black"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align="left" style="width: 8%" valign="top">
                                                            <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Total :</span>
                                                        </td>
                                                        <td align="left" style="width: 88%" valign="top">
                                                <asp:Label ID="lblfeesamt" runat="server" Font-Size="10pt"
                                                    Font-Bold="False" Font-Names="Courier New Baltic" ForeColor="Black"></asp:Label></td>
                                                                            <td align="left" style="width: 4%; height: 20px;" valign="top">
                                                            <asp:Label ID="lblcurrency1" runat="server" Font-Size="10pt"
                                                    Font-Names="Courier New Baltic" ForeColor="Black" Width="82px"></asp:Label>
                                                        </td>
                                                    </tr>
                                                    <tr>
                                                        <td align="left" colspan="3">
                                                <asp:CheckBox ID="chk_fullCharge" Font-Size="8pt" Font-Bold="False" runat="server" Text="Receive Full Doctor Charge"
                                                    AutoPostBack="True" OnCheckedChanged="chk_fullCharge_CheckedChanged" align="absmiddle" ForeColor="Maroon" Font-Names="Verdana" />
                                                        </td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Has Been Referred
                                                    By Any Hospital Authority?</span>
                                            </td>
                                            <td align="left" valign="top" style="width: 70%">
                                                <asp:RadioButton ID="rbReffered_yes" runat="server" AutoPostBack="True" GroupName="p"
                                                    ForeColor="#0000C0" Width="49px" Text="Yes" Font-Size="8pt" Font-Names="Verdana" OnCheckedChanged="rbReffered_yes_CheckedChanged" />
                                                                        <asp:RadioButton ID="rbReffered_no" Font-Size="8pt" runat="server" AutoPostBack="True"
                                                    GroupName="p" ForeColor="#0000C0" Width="41px" Text="No" Font-Names="Verdana" OnCheckedChanged="rbReffered_no_CheckedChanged" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" colspan="2">
                                                <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                                                        <ContentTemplate>
                                                                        <table id="Panel1" runat="server" border="0" cellpadding="0" cellspacing="0" style="width: 96%">
                                                                <tr>
                                                                    <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px"
                                                                        align="left" colspan="2">
                                                                        <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Has Doctor Authorised
                                                                            you For this treatment?</span>
                                                                    </td>
                                                                </tr>
                                                                <tr>
                                                                    <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 25%; padding-top: 5px"
                                                                        align="right">
                                                                                    <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Name :</span></td>
                                                                    <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 74%; padding-top: 5px"
                                                                        align="left">
                                                                    <asp:TextBox ID="txtdname" runat="server" Width="124px" CssClass="Form_fields"></asp:TextBox></td>
                                                                </tr>
                                                                <tr>
                                                                    <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 25%; padding-top: 5px"
                                                                        align="right">
                                                                                    <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Phone No. :</span></td>
                                                                    <td align="left" style="width: 74%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                    <asp:TextBox ID="txtaddrd" runat="server" Width="124px" CssClass="Form_fields"></asp:TextBox></td>
                                                                </tr>
                                                                <tr>
                                                                    <td align="right" style="width:25%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                                    <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Address :</span></td>
                                                                    <td align="left" style="width:74%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                    <asp:TextBox ID="txtdphno" runat="server" Width="124px" CssClass="Form_fields"></asp:TextBox></td>
                                                                </tr>
                                                                <tr>
                                                                    <td align="right" style="padding-right: 5px;
                                                                padding-left: 5px; padding-bottom: 5px;
                                                                padding-top: 5px;width:25%">
                                                                                </td>
                                                                    <td align="left" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;width:74%">
                                                                                </td>
                                                                </tr>
                                                            </table>
                                                                        </ContentTemplate>
                                                        <Triggers>
                                                            <asp:AsyncPostBackTrigger ControlID="rbReffered_no" EventName="CheckedChanged" />
                                                            <asp:AsyncPostBackTrigger ControlID="rbReffered_yes" EventName="CheckedChanged" />
                                                        </Triggers>
                                                    </asp:UpdatePanel>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">
                                                    Have You Visited Before?</span>
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:RadioButton ID="rb_yes" runat="server" AutoPostBack="True" GroupName="q" Text="Yes"
                                                    Width="49px" Font-Names="Verdana" Font-Size="8pt" OnCheckedChanged="rb_yes_CheckedChanged" /><span style="font-size: 8pt">
                                                                        </span>
                                                                    <asp:RadioButton ID="rb_no" runat="server" AutoPostBack="True" GroupName="q" Text="No, This is The First Time"
                                                    Width="171px" Font-Names="Verdana" Font-Size="8pt" OnCheckedChanged="chk_no_CheckedChanged" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" colspan="2">
                                                <table id="tr_prev_information" runat="server" border="0" cellpadding="0" cellspacing="0" style="width: 96%">
                                                    <tr>
                                                        <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px"
                                                            align="left" colspan="2">
                                                                <span style="color: maroon; font-size: 8pt; font-family: Verdana;">Please Provide Atleast One information</span></td>
                                                    </tr>
                                                    <tr>
                                                        <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 25%; padding-top: 5px"
                                                            align="right">
                                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Previous Patient ID :</span></td>
                                                        <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 74%; padding-top: 5px"
                                                            align="left">
                                                                <asp:TextBox ID="txt_prev_pid" runat="server" Width="134px" CssClass="Form_fields"></asp:TextBox></td>
                                                    </tr>
                                                    <tr>
                                                        <td style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; width: 25%; padding-top: 5px"
                                                            align="right">
                                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">
                                                                Previous Bill No :</span></td>
                                                        <td align="left" style="width: 74%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                <asp:TextBox ID="txt_prev_billno" runat="server" Width="134px" CssClass="Form_fields"></asp:TextBox></td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="width:25%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">
                                                                Previous Contact No. :</span></td>
                                                        <td align="left" style="width:74%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                                                <asp:TextBox ID="txt_prev_contact" runat="server" Width="135px" CssClass="Form_fields"></asp:TextBox></td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                                                width: 25%; padding-top: 5px">
                                                                <span style="color: #dcdcdc">.</span></td>
                                                        <td align="left" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                                                width: 74%; padding-top: 5px">
                                                                <asp:Label ID="lbl_verify_result" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Red"
                                                                    Width="98%"></asp:Label></td>
                                                    </tr>
                                                    <tr>
                                                        <td align="right" style="padding-right: 5px;
                                                                padding-left: 5px; padding-bottom: 5px;
                                                                padding-top: 5px;width:25%">
                                                                <span style="color: gainsboro">.</span></td>
                                                        <td align="left" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;width:74%">
                                                                <asp:ImageButton ID="btn_verify" runat="server" ImageUrl="~/Button/verify&continue.png"
                                                                    OnClick="btn_verify_Click" /></td>
                                                    </tr>
                                                </table>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td style="width: 30%">
                                            </td>
                                            <td align="left" style="width: 70%">
                                                <asp:CheckBox ID="chk_prev_patientinfo" runat="server" Text="Use Previous Patient's Information" AutoPostBack="True"
                                                    OnCheckedChanged="chk_prev_patientinfo_CheckedChanged" Font-Names="Verdana" Font-Size="8pt" ForeColor="Maroon" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 30%">
                                                <asp:RadioButton ID="rb_terms" runat="server" Font-Names="Courier New Baltic" Font-Size="10pt" ForeColor="Navy" />
                                                <asp:CheckBox ID="chk_terms" runat="server" Checked="true" Font-Bold="False" Font-Names="Courier New Baltic" Font-Size="10pt" ForeColor="Navy" /></td>
                                                                                <td align="left" style="height: 20px; width: 98%;" valign="middle">
                                        <asp:HyperLink ID="hlk_terms" runat="server" NavigateUrl="~/Terms and conditions.aspx"
                                                    Target="_blank" Font-Names="Courier New Baltic" Font-Size="10pt">I agree to Terms and Conditions</asp:HyperLink>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" colspan="2" style="height: 20px; width: 98%;" valign="middle">
                                                <asp:Label ID="lblmsg" runat="server" CssClass="fieldname" Font-Bold="False" Font-Names="Courier New Baltic" Font-Size="10pt" ForeColor="Red" Width="96%" Height="20px"></asp:Label>
                                                <asp:Label ID="lblmsg1" runat="server" CssClass="fieldname" Font-Bold="False" Font-Names="Courier New Baltic" Font-Size="10pt" ForeColor="Red" Width="96%"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" style="width: 15%; height: 25px;">
                                                <asp:ImageButton ID="btnsubmit" runat="server" ImageUrl="~/Button/submit_deep.png"
                                                    ToolTip="Book your doctor." OnClick="btnsubmit_Click" /></td>
                                                                                <td align="left" style="width: 85%; height: 25px;">
                                    <asp:ImageButton ID="btn_close" runat="server" ImageUrl="~/Button/close_deep.png"
                                                    OnClick="btn_close_Click"/>
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td align="right" style="width: 14px" valign="top">
                                    <img height="14" src="image/tp_corner_2_4.gif" width="15" /></td>
                                <td align="left" background="image/tp_bg_bottom.gif" valign="top">
                                    <img height="14" src="image/trans.gif" style="width: 365px" /></td>
                                <td align="left" style="width: 16px" valign="top">
                                    <img height="14" src="image/tp_corner_2_3.gif" width="15" /></td>
                            </tr>
                        </table>
                        
						
                        <table id="tbl_confirm" runat="server" border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                            <tr>
                                <td align="center" colspan="2" style="width: 100%; font-weight: bold; font-size: 12pt; color: #660033; font-family: Georgia; height: 25px;">
                                    -=
                                    Confirm This Patient =-</td>
                            </tr>
                            <tr>
                                <td align="left" colspan="2" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                    width: 100%; padding-top: 5px; text-align: left;">
                                </td>
                            </tr>
                            <tr>
                                <td align="left" colspan="2" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                    width: 100%; padding-top: 5px; height: 8px; text-align: left">
                                </td>
                            </tr>
                            <tr>
                                <td align="left" colspan="2" style="width: 100%; padding-right: 5px; padding-left: 5px; padding-bottom: 5px; padding-top: 5px;">
                                    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                                        <tr>
                                            <td align="right" style="width: 40%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Doctor's Fees :</span>
                                            </td>
                                            <td align="left" style="width: 60%">
                                                            <asp:Label ID="lbldocfees1" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Navy"></asp:Label>
                                                            <asp:Label ID="lbl_currency" runat="server" Font-Bold="False" Font-Names="Verdana" Font-Size="8pt"
                                                    ForeColor="DarkSlateBlue"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 40%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Booking Fees :</span>
                                            </td>
                                            <td align="left" style="width: 60%">
                                                            <asp:Label ID="lbl_booking_fees" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Navy"></asp:Label>
                                                            <asp:Label ID="lbl_currency1" runat="server" Font-Bold="False" Font-Names="Verdana" Font-Size="8pt"
                                                    ForeColor="DarkSlateBlue"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="right" style="width: 40%">
                                                <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Receiving Amount :</span>
                                            </td>
                                            <td align="left" style="width: 60%">
                                                            <asp:TextBox ID="txt_receiving_amount" runat="server" CssClass="Form_fields" Width="62px"></asp:TextBox>
                                                            <asp:Label ID="lbl_currency2" runat="server" Font-Bold="False" Font-Names="Verdana" Font-Size="8pt"
                                                    ForeColor="DarkSlateBlue"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" colspan="2">
                                                <asp:Label ID="lbl_final_msg" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Red"
                                                    Width="98%"></asp:Label>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" colspan="2">
                                                <asp:ImageButton ID="btn_due_clearance" runat="server" ImageUrl="~/Button/dueClearence.png"
                                                    OnClick="btn_due_clearance_Click" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td align="left" colspan="2">
                                                <div id="divtag" runat="server" visible="false">
                                                    <asp:Label ID="lbl_due_pay" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="#0000cc">Due Paid :</asp:Label>
                                                    <asp:TextBox ID="txt_pay_due" runat="server" CssClass="Form_fields" Width="62px"></asp:TextBox>
                                                    <asp:Label ID="lbl_pay_due" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="DarkSlateBlue">Record the due as paid</asp:Label>
                                                    <asp:Button ID="chk_clearance" runat="server" Text="Clear Due" Font-Names="Verdana" Font-Size="8pt" OnClick="chk_clearance_Click" />
                                                </div>
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                        <table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
                            <tr>
                                <td align="left" style="padding-right: 5px; padding-left: 5px; padding-bottom: 5px;
                                    width: 100%; padding-top: 5px; text-align: left;">
                                    <asp:Label ID="Label1" runat="server" CssClass="fieldname" Font-Bold="False" Font-Names="Verdana"
                                        Font-Size="9pt" ForeColor="Black"></asp:Label>
										<asp:LinkButton ID="hyp_print" ToolTip="Take a print out of your ticket." runat="server"
                                        CssClass="font" Font-Bold="True" Font-Size="9pt" ForeColor="Red"
                                        Font-Names="Verdana" OnClick="lkprint_Click">Print Ticket</asp:LinkButton>
                                    <asp:HiddenField ID="puid" runat="server" />
                                    <asp:HiddenField ID="pageidno" runat="server" />
                                    <asp:HiddenField ID="details" runat="server" />
                                    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; font-size: 8pt; font-family: Verdana;">
                                        <tr>
                                            <td align="left">
                                                <asp:Label ID="tbl_doctorname" runat="server"></asp:Label>
                                                <asp:Label ID="tbl_visiting_day" runat="server"></asp:Label>
                                                <asp:Label ID="tbl_visiting_time" runat="server"></asp:Label>
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
                </table>
						<uc4:footer ID="Footer1" runat="server"/>
           </div>
		</form>
	</body>
</HTML>
