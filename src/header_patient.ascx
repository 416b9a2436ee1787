<%@ Control Language="C#" %>
<%-- Page heading; holds the ScriptManager that the pages' UpdatePanels need. --%>
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
    <tr>
        <td align="left" style="height: 40px; background-color: #2C61A9; padding-left: 10px; font-family: Georgia; font-size: 16pt; color: White;">
            Northfield Medical Centre - Patient Booking</td>
    </tr>
</table>
