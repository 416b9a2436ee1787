"""Referred by a hospital authority, visited before with Verify, use previous patient's information."""
import re

import pytest

from conftest import booking, sql


def disabled(page, control_id):
    tag = re.search(r'<input[^>]*id="%s"[^>]*>' % control_id, page.text).group(0)
    return "disabled" in tag or 'class="aspNetDisabled"' in page.text[page.text.index(tag) - 60:page.text.index(tag)]


def test_referred_yes_hides_submit_and_no_shows_it():
    page = booking()
    yes = page.post("rbReffered_yes", p="rbReffered_yes")
    assert 'id="btnsubmit"' not in yes.text
    no = yes.post("rbReffered_no", p="rbReffered_no")
    assert 'id="btnsubmit"' in no.text
    assert not disabled(no, "chk_prev_patientinfo")


def test_referred_no_leaves_previous_information_disabled_without_previous_patient():
    no = booking("bruno", "bruno123").post("rbReffered_no", p="rbReffered_no")
    assert disabled(no, "chk_prev_patientinfo")


def test_visited_before_yes_shows_previous_information_and_no_hides_it():
    yes = booking().post("rb_yes", q="rb_yes")
    assert 'id="txt_prev_pid"' in yes.text
    assert 'id="txt_prev_pid"' not in yes.post("rb_no", q="rb_no").text


@pytest.mark.parametrize("given", [{"txt_prev_pid": "PTN2"}, {"txt_prev_billno": "BL000002"}, {"txt_prev_contact": "555-0143"}])
def test_verify_with_a_right_detail_fills_the_form(given):
    page = booking().post("rb_yes", q="rb_yes").click("btn_verify", txtpname="", pphno="", **given)
    assert page.label("lbl_verify_result") == ""
    assert (page.value("txtpname"), page.value("pphno"), page.value("txtage")) == ("Karim Rahman", "555-0143", "02/07/2010")
    assert page.value("txtpid") == "PTN2"
    assert page.value("sex") == "rb_male"  # a browser shows the last checked radio: Karim alone, not amina's own Female


@pytest.mark.parametrize("given, message", [
    ({"txt_prev_pid": "PTN999"}, "Previous patient id does not match."),
    ({"txt_prev_pid": "PTN2", "txt_prev_billno": "BL000001"}, "Previous bill no does not match."),
    ({"txt_prev_contact": "000"}, "Previous contact no does not match.")])
def test_verify_with_a_wrong_detail_says_which(given, message):
    page = booking().post("rb_yes", q="rb_yes").click("btn_verify", **given)
    assert page.label("lbl_verify_result") == message


def test_verify_without_previous_patient_cannot_proceed():
    page = booking("bruno", "bruno123").post("rb_yes", q="rb_yes").click("btn_verify", txt_prev_pid="PTN1")
    assert page.label("lbl_verify_result") == "You can not proceed. No Previous Patient Information"


def test_use_previous_patient_information_fills_the_form_from_the_last_patient():
    page = booking().post("rbReffered_no", p="rbReffered_no").post("rb_yes", q="rb_yes")
    used = page.post("chk_prev_patientinfo", chk_prev_patientinfo="on", txt_prev_pid="PTN2", txtpname="", pphno="", txtpaddr="")
    last = sql("select p.ptnname || '|' || p.ptnphone || '|' || trim(p.ptnaddr, E' \\t\\r\\n') from adm_appointment a join adm_patient p"
               " on p.ptnid = a.ptnid where a.uid = 'amina' order by a.apptid desc limit 1")
    assert "|".join([used.value("txtpname"), used.value("pphno"), used.value("txtpaddr").strip()]) == last
