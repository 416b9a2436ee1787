<%@ Page Language="C#" AutoEventWireup="true" CodeFile="login.aspx.cs" Inherits="login" %>
<%@ Register Src="header_patient.ascx" TagName="header_patient" TagPrefix="uc3" %>
<%@ Register Src="Footer.ascx" TagName="footer" TagPrefix="uc4" %>

<!DOCTYPE html PUBLIC "-//W3C//Dtd XHTML 1.0 transitional//EN" "http://www.w3.org/tr/xhtml1/Dtd/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="head" runat="server">
    <title>Patient Sign In</title>
</head>
<body>
    <form id="Form1" method="post" runat="server">
        <div align="center">
            <uc3:header_patient ID="Header_patient1" runat="server" />
            <table border="0" cellpadding="5" cellspacing="0" style="width: 40%; margin-top: 30px;">
                <tr>
                    <td align="right" style="width: 40%">
                        <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">User ID :</span></td>
                    <td align="left">
                        <asp:TextBox ID="txtuid" runat="server" Width="150px" CssClass="Form_fields"></asp:TextBox></td>
                </tr>
                <tr>
                    <td align="right">
                        <span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Password :</span></td>
                    <td align="left">
                        <asp:TextBox ID="txtpwd" runat="server" Width="150px" TextMode="Password" CssClass="Form_fields"></asp:TextBox></td>
                </tr>
                <tr>
                    <td></td>
                    <td align="left">
                        <asp:Button ID="btnlogin" runat="server" Text="Sign In" OnClick="btnlogin_Click" /></td>
                </tr>
                <tr>
                    <td align="center" colspan="2">
                        <asp:Label ID="lblmsg" runat="server" Font-Names="Verdana" Font-Size="8pt" ForeColor="Red"></asp:Label></td>
                </tr>
            </table>
            <uc4:footer ID="Footer1" runat="server" />
        </div>
    </form>
</body>
</html>
