<%@ Control Language="C#" %>
<%-- The signed-in patient's name. --%>
<span style="font-size: 8pt; font-family: Verdana; color: #0000cc;">Welcome, <%= HttpUtility.HtmlEncode(Convert.ToString(Session["StrPname"])) %></span>
