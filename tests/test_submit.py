"""Submit the booking, print the ticket, close and the terms page."""
import datetime
import re

from conftest import BASE, Page, booking, pick_date, sql

DATE = datetime.date.today() + datetime.timedelta(days=20)


def ready():
    page = booking(doctor="Dr. Rita Ross", day="Friday", time="10:00 AM")
    return pick_date(page, DATE).post("lkcheckavldate", txt_receiving_amount="900")


def test_submit_with_an_empty_field_asks_for_all_fields():
    assert ready().click("btnsubmit", pphno="").label("lblmsg") == "Please fillup all required field"


def test_submit_saves_patient_appointment_and_ticket():
    done = ready().click("btnsubmit", txtpname="Lina Rahman", pphno="555-0190", txtage="09/04/2015", sex="rb_female")
    assert done.label("lblmsg") == "Booking successfully completed. Please take a print out of your ticket."
    row = sql("select d.docname, a.bookdate, a.booktime, a.received, a.fees, p.ptnname, p.ptnage from adm_appointment a"
              " join adm_doctor d on d.odid = a.odid join adm_patient p on p.ptnid = a.ptnid order by a.apptid desc limit 1")
    assert row == "Dr. Rita Ross|%s|10:00 AM|900.00|900.00|Lina Rahman|04/09/2015" % DATE.isoformat()
    printed = done.post("hyp_print")
    assert 'window.showModelessDialog("prn_format1.aspx"' in printed.text
    ticket = re.sub(r"\s+", " ", re.sub(r"<[^>]+>", " ", Page(done.http, done.http.get(BASE + "prn_format1.aspx")).text))
    assert "Patient name : Lina Rahman" in ticket
    assert "Doctor Name : Rita Ross" in ticket
    assert "Visiting Day : " + DATE.strftime("%A, %B %d, %Y") in ticket
    assert "Visiting Time : 10:00 AM" in ticket
    assert re.search(r"Tag No: \d+", ticket)


COUNTS = "select (select count(*) from adm_appointment) || '|' || (select count(*) from adm_patient)"


def test_submit_with_terms_unticked_asks_to_agree_and_saves_nothing():
    page = ready()
    saved = sql(COUNTS)
    page = page.click("btnsubmit", chk_terms=None)
    assert page.label("lblmsg") == "** Please Agree to Terms & Condition, then Booking can only be completed **."
    assert sql(COUNTS) == saved


def test_submit_without_check_and_received_amount_saves_nothing_received():
    page = pick_date(booking(doctor="Dr. Rita Ross", day="Friday", time="10:00 AM"), DATE)
    done = page.click("btnsubmit", txtpname="Omar Haddad", txt_receiving_amount="")
    assert done.label("lblmsg").startswith("Booking successfully completed.")
    assert sql("select a.received || '|' || a.fees from adm_appointment a join adm_patient p on p.ptnid = a.ptnid"
               " where p.ptnname = 'Omar Haddad'") == "0.00|900.00"


def test_close_opens_the_account_page_and_the_terms_link_its_page():
    page = booking()
    closed = page.click("btn_close")
    assert closed.url.endswith("patient_account_detail.aspx") and "Amina Rahman" in closed.text
    terms = Page(page.http, page.http.get(BASE + "Terms%20and%20conditions.aspx"))
    assert terms.status == 200 and "Terms and Conditions" in terms.text
