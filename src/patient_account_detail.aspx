<%@ Page Language="C#" %>
<%@ Register Src="UserName.ascx" TagName="UserName" TagPrefix="uc1" %>
<%@ Register Src="sidemenu_patient.ascx" TagName="sidemenu_patient" TagPrefix="uc2" %>
<%@ Register Src="header_patient.ascx" TagName="header_patient" TagPrefix="uc3" %>
<%@ Register Src="Footer.ascx" TagName="footer" TagPrefix="uc4" %>

<!DOCTYPE html PUBLIC "-//W3C//Dtd XHTML 1.0 transitional//EN" "http://www.w3.org/tr/xhtml1/Dtd/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="head" runat="server">
    <title>My Account</title>
</head>
<body>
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
                    <td align="left" valign="top" style="font-size: 8pt; font-family: Verdana;">
                        Patient's account of <%= HttpUtility.HtmlEncode(Convert.ToString(Session["StrPname"])) %>
                    </td>
                </tr>
            </table>
            <uc4:footer ID="Footer1" runat="server" />
        </div>
    </form>
</body>
</html>
