"""Drives the running site (start.sh) over HTTP, posting forms back as a browser does."""
import datetime
import os
import re
import subprocess
from html.parser import HTMLParser

import pytest
import requests

BASE = "http://127.0.0.1:8080/"


class _Form(HTMLParser):
    """The values a browser would post: hidden fields, text inputs, checked boxes, text areas."""

    def __init__(self, html):
        super().__init__()
        self.data, self._area = {}, None
        self.feed(html)

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        name = a.get("name")
        if not name or "disabled" in a:
            return
        kind = a.get("type", "text").lower()
        if tag == "input" and kind in ("checkbox", "radio"):
            if "checked" in a:
                self.data[name] = a.get("value", "on")
        elif tag == "input" and kind not in ("submit", "image", "button"):
            self.data[name] = a.get("value", "")
        elif tag == "textarea":
            self._area = name
            self.data[name] = ""

    def handle_data(self, data):
        if self._area:
            self.data[self._area] += data

    def handle_endtag(self, tag):
        if tag == "textarea" and self._area:
            # a browser drops the newline that follows <textarea>
            value = self.data[self._area]
            self.data[self._area] = value[2:] if value.startswith("\r\n") else value
            self._area = None


class Page:
    def __init__(self, http, response):
        response.encoding = "utf-8"
        self.http, self.url, self.text, self.status = http, response.url, response.text, response.status_code

    def form(self):
        return _Form(self.text).data

    def post(self, target="", argument="", **values):
        """Posts the form back: target is the control that fired (LinkButton, AutoPostBack box, grid command)."""
        data = self.form()
        data.update(__EVENTTARGET=target, __EVENTARGUMENT=argument)
        data.update(values)
        for name in [k for k, v in data.items() if v is None]:
            del data[name]
        return Page(self.http, self.http.post(self.url, data=data))

    def click(self, image_button, **values):
        return self.post(**{image_button + ".x": "1", image_button + ".y": "1"}, **values)

    def label(self, control_id):
        m = re.search(r'id="%s"[^>]*>(.*?)</(span|textarea)>' % control_id, self.text, re.S)
        return m.group(1).strip() if m else None

    def value(self, name):
        return self.form().get(name)


def login(uid, password):
    http = requests.Session()
    page = Page(http, http.get(BASE + "login.aspx"))
    return page.post(txtuid=uid, txtpwd=password, btnlogin="Sign In")


def choose(grid_page, doctor, day, time):
    """Chooses a doctor's visiting day and time on hospital_booking_grid.aspx."""
    rows = re.findall(r"<tr[^>]*>(.*?)</tr>", grid_page.text, re.S)
    for row in rows:
        cells = [re.sub(r"<[^>]+>", "", c).strip() for c in re.findall(r"<td[^>]*>(.*?)</td>", row, re.S)]
        if cells[:1] == [doctor] and cells[3:5] == [day, time]:
            target, argument = re.search(r"__doPostBack\(&#39;(.*?)&#39;,&#39;(.*?)&#39;\)", row).groups()
            return grid_page.post(target, argument)
    raise AssertionError("no row for %s %s %s" % (doctor, day, time))


def next_date(weekday):
    """The booking date the doctor choice sets for a weekday (0 = Monday), as the page shows it."""
    today = datetime.date.today()
    return (today + datetime.timedelta(days=(weekday - today.weekday() + 6) % 7 + 1)).strftime("%d/%m/%Y")


def pick_date(page, date, calendar="Calendar1"):
    """Clicks a day of an asp:Calendar (its argument counts days from 2000-01-01)."""
    return page.post(calendar, str((date - datetime.date(2000, 1, 1)).days))


def sql(query):
    """One value from the site's database (start.sh's cluster)."""
    out = subprocess.run(["psql", "-tA", "-h", "127.0.0.1", "-p", "55432", "-U", "hosp", "-d", "hospital", "-c", query],
                         env=dict(os.environ, PGPASSWORD="hosp_local_pw"), capture_output=True, text=True, check=True)
    return out.stdout.strip()


def booking(uid="amina", password="amina123", doctor="Dr. Diana Dale", day="Tuesday", time="03:00 PM"):
    """Signs in, chooses the doctor's visiting day and time, and returns the booking page."""
    return choose(login(uid, password), doctor, day, time)


@pytest.fixture
def amina():
    """Signed in as the account that has booked a patient before."""
    return login("amina", "amina123")


@pytest.fixture
def bruno():
    """Signed in as the account that has never booked."""
    return login("bruno", "bruno123")
