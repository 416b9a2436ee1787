"""Jobs 1 and 2: sign in, choose a doctor."""
from conftest import BASE, Page, choose, login


def test_sign_in_sets_cookies_and_opens_doctor_choice(amina):
    assert amina.url.endswith("hospital_booking_grid.aspx")
    assert "Welcome, Amina Rahman" in amina.text
    assert "Dr. Aaron Abbott" in amina.text
    patient = amina.http.cookies.get("patient")
    assert "ptnid=1" in patient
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
    import requests
    http = requests.Session()
    page = Page(http, http.get(BASE + "hospital_booking_grid.aspx"))
    assert page.url.endswith("login.aspx")


def test_choosing_a_doctor_opens_the_booking_page(amina):
    page = choose(amina, "Dr. Diana Dale", "Tuesday", "03:00 PM")
    assert page.url.endswith("hospital_booking_patient.aspx")
