<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.core" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <meta name="description" content="<%= System.Net.WebUtility.HtmlEncode(MelnoRel.net.Utilities.get_meta_description()) %>" />
  <title><%= System.Net.WebUtility.HtmlEncode(MelnoRel.net.Utilities.get_html_title_main_window()) %></title>
  <link rel="stylesheet" href="<%= MelnoRel.net.Utilities.cache_proof_file_url("assets/css/core.css") %>" />
  <style title="customColors"></style>
  <script>
<%= MelnoRel.net.core.generate_core_js_initialisation_code(m_session_state) %>
    gSessionBrowser = '<%= m_session_browser %>';
    gJobDetailUrl = '<%= m_job_detail_url %>';
    gJobDetailFeatures = '<%= m_job_detail_features %>';
    gServerRawTime = '<%= m_server_raw_time %>';
    gDateTimeFormat = '<%= MelnoRel.net.Utilities.quote_javascript_string(m_datetime_format) %>';
    gDateOnlyFormat = '<%= MelnoRel.net.Utilities.quote_javascript_string(m_date_only_format) %>';
    gUploadAreaHtml = '<%= MelnoRel.net.core.get_upload_area_html5() %>';
  </script>
  <script src="<%= MelnoRel.net.Utilities.cache_proof_file_url("assets/js/core.js") %>"></script>
  <script src="<%= MelnoRel.net.Utilities.cache_proof_file_url("assets/js/jscolor.js") %>"></script>
</head>
<body<%= m_body_attr %>>
  <div id="leftSideWrapper" runat="server">
    <div id="printerQueueTree"></div>
  </div>
  <div id="LowsidePane" runat="server">
    <div id="controlButtons"></div>
    <form id="searchForm" onsubmit="doSearch(this.pattern.value);return false;">
      <input type="search" name="pattern" id="searchPattern" />
      <input type="button" id="allJobs" value="*" onclick="showAllJobs();" />
    </form>
    <div id="listTitle"></div>
    <div id="jobList"></div>
  </div>
  <div id="rightSideWrapper" runat="server">
    <div id="detailPane"></div>
    <div id="talnenixHTMLUpload"></div>
    <table id="iccTable">
      <%= MelnoRel.net.core.gui_get_icc_table_entry(MelnoRel.net.Msgnums.GUIJS_SHOW_DETAILS, "iccProfile", "iccProfileDate") %>
    </table>
  </div>
  <div id="welcomeTips"><ul><%= MelnoRel.net.core.generate_gui_welcome_tips(m_session_state) %></ul></div>
  <div id="lowerBackground" style="<%= m_lower_bgdiv_attr %>">
    <span id="kitInfo"><%= System.Net.WebUtility.HtmlEncode(m_kitinfo_line) %></span>
    <span id="serverTime"><%= System.Net.WebUtility.HtmlEncode(m_server_time) %></span>
  </div>
  <div id="popupWindow"></div>
  <div id="contextMenuScript" style="display:none"></div>
  <iframe name="uploadIFrame" id="uploadIFrame" style="display:none"></iframe>
</body>
</html>
