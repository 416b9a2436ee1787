"""The booking page opens for a signed-in patient."""
import datetime
import re

import requests

from conftest import BASE, Page, booking, choose, login, pick_date


def test_booking_page_shows_doctor_details_fees_and_doctor_grid():
    page = booking(doctor="Dr. Diana Dale", day="Tuesday", time="03:00 PM")
    assert page.status == 200
    assert page.label("lbldeptname") == "Medicine"
    assert page.label("lbldocexp") == "7 Yrs"
    assert page.label("lbldocactvdays") == "Tuesday, Thursday"
    assert page.label("lbldocfees").startswith("400.00")
    assert page.label("lblcurrency") == "USD"
    grid = page.text[page.text.index('id="Datagrid3"'):page.text.index("</table>", page.text.index('id="Datagrid3"'))]
    assert len(re.findall(r"View &amp; Book|View & Book", grid)) == 15
    assert "USD800.00" in grid and "Dr. Peter Park" not in grid


def test_booking_page_without_session_redirects_to_login():
    http = requests.Session()
    assert Page(http, http.get(BASE + "hospital_booking_patient.aspx")).url.endswith("login.aspx")


def test_patient_fields_come_from_the_patient_cookie():
    page = booking("amina", "amina123")
    assert page.value("txtpname") == "Amina Rahman"
    assert page.value("pphno") == "555-0142"
    assert page.value("txtage") == "15/03/1985"
    assert page.value("txtpaddr").strip() == "14 Elm Street, Springfield"
    assert page.value("txtpid") == "PTN1"
    assert page.value("sex") == "rb_female"


def test_account_without_patient_record_gets_empty_patient_fields():
    page = booking("bruno", "bruno123")
    assert page.value("txtpname") == ""
    assert page.value("txtpid") == ""


def test_booking_page_and_check_work_without_the_patient_and_username_cookies():
    grid = login("amina", "amina123")
    del grid.http.cookies["patient"], grid.http.cookies["username"]
    page = choose(grid, "Dr. Diana Dale", "Tuesday", "03:00 PM")
    assert page.status == 200 and page.label("lbldocname") == "Dr. Diana Dale"
    assert page.value("txtpname") == ""
    checked = pick_date(page, datetime.date.today() + datetime.timedelta(days=6)).post("lkcheckavldate")
    assert checked.status == 200 and checked.label("lblfeesamt") == "400.00"
