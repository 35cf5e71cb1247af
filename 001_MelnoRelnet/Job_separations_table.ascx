<%@ Control Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.Job_separations_table" %>
<% if (m_view_bag != null) { %>
<div class="jobSeparations" id="jobSeparations_<%= m_view_bag.m_job_id %>"<%= m_view_bag.m_show_edit_columns ? "" : m_view_bag.m_on_click %>>
<% if (!string.IsNullOrEmpty(m_view_bag.m_error_msg)) { %><div class="error"><%= System.Net.WebUtility.HtmlEncode(m_view_bag.m_error_msg) %></div><% } %>
<table class="separationsTable">
<% int sep_index = 0; foreach (var sep in m_view_bag.m_job_separations) { %>
  <tr class="separation<%= sep.m_sep_is_printed ? "" : " notPrinted" %>" data-sep-id="<%= sep.m_sep_id %>">
    <% if (m_view_bag.m_show_view_column) { %><td><input type="checkbox" class="viewSep" value="<%= sep.m_sep_id %>"<%= (m_view_bag.m_view_column_initial_checks & (1 << sep_index)) == 0 ? " checked=\"checked\"" : "" %> /></td><% } %>
    <td class="sepColor" style="background:<%= MelnoRel.net.Utilities.cvt_visual_to_html_color(sep.m_visual ?? "NONE") %>">&nbsp;</td>
    <td class="sepName" style="min-width:<%= m_min_width_spot_color_name %>"><%= System.Net.WebUtility.HtmlEncode(sep.m_name) %></td>
    <td class="sepVisual"><%= System.Net.WebUtility.HtmlEncode(sep.m_visual) %></td>
    <% if (m_view_bag.m_show_edit_columns) { %>
    <td class="sepChangedName"><%= System.Net.WebUtility.HtmlEncode(sep.m_changed_name) %></td>
    <td class="sepChangedVisual"><%= System.Net.WebUtility.HtmlEncode(sep.m_changed_visual) %></td>
    <td><a href="#" id="<%= sep.m_edit_id %>" class="editSep" data-name="<%= System.Net.WebUtility.HtmlEncode(sep.m_name) %>" data-visual="<%= System.Net.WebUtility.HtmlEncode(sep.m_visual) %>">&#9998;</a></td>
    <% } %>
    <td class="sepNotes"><%= sep.m_notes_html %></td>
  </tr>
<% sep_index++; } %>
</table>
<%= m_view_bag.m_command_html %>
</div>
<% } %>
