// Scripts of the booking pages.

// Check link: a booking date must be chosen first.
function chk(form) {
    if (form.txtbookdate.value == "") {
        alert("Please select your booking date.");
        return false;
    }
    return true;
}

// Opens a page in a small window of the given size.
function popitup(url, title, w, h) {
    var win = window.open(url, title.replace(/\W/g, "_"), "width=" + w + ",height=" + h + ",scrollbars=yes,resizable=yes");
    if (win) {
        win.focus();
    }
    return false;
}

// In the window popitup opened: loads this address in the page that opened it, then closes.
function closewindow() {
    if (window.opener && !window.opener.closed) {
        window.opener.location.href = window.location.href;
        window.close();
    }
}

// Browsers that lack showModelessDialog open a window instead.
if (!window.showModelessDialog) {
    window.showModelessDialog = function (url, name, features) {
        var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features);
        return window.open(url, name, "width=" + (w ? w[1] : 800) + ",height=" + (h ? h[1] : 500) + ",scrollbars=yes");
    };
}
