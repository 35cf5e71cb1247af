<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.usermanager2" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title><%= System.Net.WebUtility.HtmlEncode(MelnoRel.net.Utilities.get_html_title_usermanager()) %></title>
  <link rel="stylesheet" href="assets/css/core.css" />
  <script>gSessionBrowser = '<%= m_session_browser %>';</script>
  <script src="assets/js/core.js"></script>
  <script src="assets/js/usermanager.js"></script>
</head>
<body<%= m_body_attr %>>
  <div id="um_panel_area"><%= m_panel_area_html %></div>
  <div id="popupWindow"></div>
</body>
</html>
