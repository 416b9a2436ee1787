<%@ Control Language="C#" %>
<table border="0" cellpadding="0" cellspacing="0" style="width: 100%">
    <tr>
        <td align="center" style="height: 25px; font-size: 7pt; font-family: Verdana; color: Gray;">
            Northfield Medical Centre, Level 18, 12 Example Road, Springfield. Tel: 555-0100</td>
    </tr>
</table>
