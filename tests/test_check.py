"""Check (fees, availability, due), full doctor charge, due clearance."""
import datetime

from conftest import booking, pick_date, sql

SOON = datetime.date.today() + datetime.timedelta(days=6)


def checked(page, date=SOON, **values):
    return pick_date(page, date).post("lkcheckavldate", **values)


def test_check_shows_the_fee_total_and_keeps_submit():
    page = checked(booking(doctor="Dr. Diana Dale"))
    assert page.label("lblfeesamt") == "400.00"
    assert page.label("lblmsg") == ""
    assert 'id="btnsubmit"' in page.text
    assert 'id="btn_due_clearance"' not in page.text  # no due


def test_full_doctor_charge_copies_the_total_and_clears_it_when_unticked():
    page = checked(booking(doctor="Dr. Diana Dale"))
    full = page.post("chk_fullCharge", chk_fullCharge="on")
    assert full.value("txt_receiving_amount") == "400.00"
    assert full.post("chk_fullCharge", chk_fullCharge=None).value("txt_receiving_amount") == ""


def test_check_for_a_doctor_on_leave_says_not_available_and_hides_submit():
    page = checked(booking(doctor="Dr. Carl Chen", day="Monday", time="10:00 AM"))
    assert page.label("lblmsg") == ("Jaltabex has detected that this doctor is not available on "
                                    + SOON.strftime("%d/%m/%Y") + " at 10:00 AM")
    assert 'id="btnsubmit"' not in page.text


def test_check_when_the_visiting_time_is_full_says_not_available():
    date = datetime.date.today() + datetime.timedelta(days=40)
    first = checked(booking(doctor="Dr. Bella Brooks", day="Monday", time="05:00 PM"), date)
    assert first.label("lblmsg") == ""  # one patient allowed per time: still free
    assert first.click("btnsubmit").label("lblmsg").startswith("Booking successfully completed.")
    again = checked(booking(doctor="Dr. Bella Brooks", day="Monday", time="05:00 PM"), date)
    assert "this doctor is not available on " + date.strftime("%d/%m/%Y") in again.label("lblmsg")
    assert 'id="btnsubmit"' not in again.text


def test_check_without_address_shows_the_due_and_due_clearance_records_it():
    page = checked(booking("bruno", "bruno123", doctor="Dr. Diana Dale"), txt_receiving_amount="100")
    assert page.label("lbl_final_msg") == "300.00"
    assert "the entered patient's information is not valid" in page.label("lblmsg")
    due = page.click("btn_due_clearance")
    assert due.label("lblfeesamt") == "400.00"
    assert 'id="divtag"' in due.text and 'id="txt_pay_due"' in due.text
    before = int(sql("select count(*) from adm_account where ptnno = 2 and amount = 300"))
    cleared = due.post(chk_clearance="Clear Due")
    assert 'id="txt_pay_due"' not in cleared.text
    assert int(sql("select count(*) from adm_account where ptnno = 2 and amount = 300")) == before + 1
