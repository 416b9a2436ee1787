<%@ Control Language="C#" %>
<%-- The patient's menu. --%>
<table border="0" cellpadding="5" cellspacing="0" style="width: 90%; font-size: 8pt; font-family: Verdana;">
    <tr><td align="left"><a href="hospital_booking_grid.aspx">Book a Doctor</a></td></tr>
    <tr><td align="left"><a href="patient_account_detail.aspx">My Account</a></td></tr>
    <tr><td align="left"><a href="login.aspx">Sign In</a></td></tr>
</table>
