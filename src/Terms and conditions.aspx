<%@ Page Language="C#" %>

<!DOCTYPE html PUBLIC "-//W3C//Dtd XHTML 1.0 transitional//EN" "http://www.w3.org/tr/xhtml1/Dtd/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>Terms and Conditions</title>
</head>
<body style="font-size: 9pt; font-family: Verdana;">
    <h3>Terms and Conditions of Booking</h3>
    <ol>
        <li>A booking is for the doctor, date and visiting time shown on the ticket.</li>
        <li>Please come 30 minutes before the visiting time with a print out of your ticket.</li>
        <li>The doctor's fees and the booking fees are to be paid in full; a due is to be cleared before the visit.</li>
    </ol>
</body>
</html>
