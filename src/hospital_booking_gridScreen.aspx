<%@ Page Language="C#" AutoEventWireup="true" CodeFile="hospital_booking_gridScreen.aspx.cs" Inherits="hospital_booking_gridScreen" %>

<!DOCTYPE html PUBLIC "-//W3C//Dtd XHTML 1.0 transitional//EN" "http://www.w3.org/tr/xhtml1/Dtd/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="head" runat="server">
    <title>Choose Your Visiting Date</title>
    <script type="text/javascript" src="Jsscript/ajax.js" language="javascript"></script>
</head>
<body>
    <form id="Form1" method="post" runat="server">
        <div align="center">
            <asp:Label ID="lbltime" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="#0000cc"></asp:Label>
            <asp:Calendar ID="Calendar1" runat="server" ForeColor="Black" Width="246px" OnSelectionChanged="Calendar1_SelectionChanged"
                Font-Size="7pt" Font-Names="Verdana" NextPrevFormat="FullMonth" BackColor="White" ToolTip="Click on the date you want to visit.">
                <SelectedDayStyle BackColor="#333399" ForeColor="White"></SelectedDayStyle>
                <TitleStyle Font-Size="10pt" Font-Bold="True" ForeColor="#333399" BackColor="White"></TitleStyle>
            </asp:Calendar>
        </div>
    </form>
</body>
</html>
