<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.detail" %>
<%@ Register TagPrefix="ctw" TagName="JobSeparationsTable" Src="Job_separations_table.ascx" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title><%= m_title_html %></title>
  <link rel="stylesheet" href="<%= m_path_info_killer %>assets/css/core.css" />
</head>
<body<%= m_body_attr %>>
  <div id="errorMsg"><%= m_error_msg %></div>
  <div id="detailSlice"><%= m_detail_slice_html %></div>
  <% if (m_for_cert_data_print) { %><div id="certDataPrint"><%= m_cert_data_print_html %></div><% } %>
  <div id="previewStatus" class="<%= m_preview_status %>"><%= m_preview_status %></div>
  <div id="previewImage" data-job="<%= m_job_id %>" data-view="<%= m_view_name %>" data-image="<%= m_image_url %>"
       data-width="<%= m_image_width %>" data-height="<%= m_image_height %>" data-tile-size="<%= m_image_tile_size %>"
       data-overlap="<%= m_image_overlap %>" data-scroll="<%= m_current_scroll %>"><% if (!string.IsNullOrEmpty(m_preview_url)) { %><img src="<%= m_preview_url %>" alt="" /><% } %></div>
  <div id="jobDetailData"><%= m_job_detail_data %></div>
  <div id="command" data-fxn="<%= m_cmd_fxn %>"><%= m_cmd_txt %></div>
  <ctw:JobSeparationsTable ID="m_job_separations_table" runat="server" />
</body>
</html>
