"""Sign in, choose a doctor."""
import requests

from conftest import BASE, Page, booking, login, next_date


def test_sign_in_sets_cookies_and_opens_doctor_choice(amina):
    assert amina.url.endswith("hospital_booking_grid.aspx")
    assert "Welcome, Amina Rahman" in amina.text
    assert "Dr. Aaron Abbott" in amina.text
    assert "ptnid=1" in amina.http.cookies.get("patient")
    assert "user=" not in amina.http.cookies.get("username")


def test_account_without_patient_record_has_no_ptnid(bruno):
    assert bruno.url.endswith("hospital_booking_grid.aspx")
    assert "ptnid" not in bruno.http.cookies.get("patient")


def test_wrong_password_shows_message():
    page = login("amina", "wrong")
    assert page.url.endswith("login.aspx")
    assert "Invalid user id or password." in page.text
    assert page.http.cookies.get("patient") is None


def test_doctor_choice_needs_sign_in():
    http = requests.Session()
    assert Page(http, http.get(BASE + "hospital_booking_grid.aspx")).url.endswith("login.aspx")


def test_choosing_a_doctor_sets_the_booking_and_opens_the_booking_page():
    page = booking(doctor="Dr. Diana Dale", day="Thursday", time="09:00 AM")
    assert page.url.endswith("hospital_booking_patient.aspx")
    assert page.label("lbldocname") == "Dr. Diana Dale"
    assert page.label("lbldocoptime") == "09:00 AM"
    assert page.value("txtbookdate") == next_date(3)
