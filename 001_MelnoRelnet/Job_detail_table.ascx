<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.Job_detail_table" %>
<%@ Register TagPrefix="ctw" TagName="JobSeparationsTable" Src="Job_separations_table.ascx" %>
<% if (m_view_bag != null) { %>
<div class="jobDetail" id="jobDetail_<%= m_view_bag.m_job_id %>">
  <div class="jobTitle"><%= System.Net.WebUtility.HtmlEncode(m_view_bag.m_job_title) %></div>
  <div class="jobPreview"><img src="<%= m_view_bag.m_preview_url_for_page %>" <%= m_view_bag.m_preview_click_js %> alt="" /></div>
  <% if (m_view_bag.m_use_multi_page_preview) { %>
  <div class="jobPages" data-pre="<%= m_view_bag.m_preview_url_pre_page_num_part %>" data-post="<%= m_view_bag.m_preview_url_post_page_num_part %>"><%= m_view_bag.m_current_page %> / <%= m_view_bag.m_num_pages %></div>
  <% } %>
  <div class="jobInfoTable"><%= m_view_bag.m_job_info_table_html %></div>
<% } %>
  <ctw:JobSeparationsTable ID="m_job_separations_table" runat="server" />
<% if (m_view_bag != null) { %>
</div>
<% } %>
