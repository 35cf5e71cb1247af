<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.print" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title><%= m_title_html %></title>
  <link rel="stylesheet" href="<%= m_path_info_killer %>assets/css/core.css" />
</head>
<body<%= m_body_attr %>>
  <% if (m_for_cert_data_print) { %><div id="certDataPrint"><%= m_cert_data_print_html %></div><% } %>
</body>
</html>
