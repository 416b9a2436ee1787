"""Page the doctor grid, view a doctor's visiting days, book one in the popup, pick the date."""
import datetime
import re

from conftest import BASE, Page, booking, pick_date


def doctor_grid(page):
    start = page.text.index('id="Datagrid3"')
    return re.sub(r"<[^>]+>", " ", page.text[start:page.text.index("</table>", start)])


def grid_links(page, grid):
    return re.findall(r"__doPostBack\(&#39;(%s\$\w+\$\w+)&#39;" % grid, page.text)


def test_second_page_of_doctor_grid_shows_sixteenth_doctor_onward():
    page = booking()
    page2 = page.post(grid_links(page, "Datagrid3")[-1])
    assert "Dr. Peter Park" in doctor_grid(page2) and "Dr. Quinn Quill" in doctor_grid(page2)
    assert "Dr. Aaron Abbott" not in doctor_grid(page2)


def test_view_and_book_lists_the_doctors_visiting_days():
    page = booking()
    view = page.post(grid_links(page, "Datagrid3")[3])  # Dr. Diana Dale
    rows = re.findall(r"<td[^>]*>([^<]*)</td><td[^>]*>(\w+day)</td><td[^>]*>([^<]*)</td><td[^>]*>([^<]*)</td>", view.text)
    assert rows == [("Dr. Diana Dale", "Tuesday", "09:00 AM", "03:00 PM"), ("Dr. Diana Dale", "Thursday", "09:00 AM", "03:00 PM")]
    none = page.post(grid_links(page, "Datagrid3")[5])  # Dr. Fiona Ford
    assert none.label("lblmsg_grid") == "No visiting day found"


def test_book_opens_the_date_popup_which_returns_to_the_booking_page():
    page = booking(doctor="Dr. Diana Dale")
    view = page.post(grid_links(page, "Datagrid3")[0])  # Dr. Aaron Abbott
    book = view.post("gv_visitDT_existing", "Edit$0")
    url = re.search(r"popitup\('([^']*)','05:00 PM','500','200'\)", book.text).group(1)
    again = re.search(r"popitup\('([^']*)','05:00 PM'", view.post("gv_visitDT_existing", "Edit$0").text).group(1)
    assert again != url  # the same values are not ciphered alike twice
    popup = Page(book.http, book.http.get(BASE + url))
    assert popup.label("lbltime") == "Visiting Time : 05:00 PM"
    date = datetime.date.today() + datetime.timedelta(days=9)
    back = pick_date(popup, date)
    assert "hospital_booking_patient.aspx?realod=uesr&" in back.url
    assert back.url.endswith("&date=" + date.strftime("%d/%m/%Y"))
    assert back.label("lbldocname") == "Dr. Aaron Abbott"
    assert back.label("lbldocoptime") == "05:00 PM"
    assert back.value("txtbookdate") == date.strftime("%d/%m/%Y")
    assert "closewindow();" in back.text
    # a postback of the page that came back keeps the doctor and time
    again = back.post("rbReffered_no", p="rbReffered_no")
    assert again.label("lbldocname") == "Dr. Aaron Abbott" and again.label("lbldocoptime") == "05:00 PM"


def test_calendar_button_and_calendar_set_the_booking_date_and_show_check():
    page = booking()
    assert 'id="Calendar1"' in page.text and 'id="lkcheckavldate"' not in page.text
    hidden = page.click("btndate")
    assert 'id="Calendar1"' not in hidden.text
    date = datetime.date.today() + datetime.timedelta(days=12)
    picked = pick_date(hidden.click("btndate"), date)
    assert picked.value("txtbookdate") == date.strftime("%d/%m/%Y")
    assert 'id="lkcheckavldate"' in picked.text and 'id="Calendar1"' not in picked.text
