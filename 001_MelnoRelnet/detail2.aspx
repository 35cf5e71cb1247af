<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.detail2" %>
<%@ Register TagPrefix="ctw" TagName="JobSeparationsTable" Src="Job_separations_table.ascx" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title><%= m_title_html %></title>
  <link rel="stylesheet" href="<%= m_path_info_killer %>assets/css/core.css" />
  <script>
    gSessionBrowser = '<%= m_session_browser %>';
    gJobId = '<%= m_job_id %>';
    gJobIdWithPage = '<%= m_job_id_with_page %>';
    gViewName = '<%= m_view_name %>';
    gPreviewStatus = '<%= m_preview_status %>';
    gShowingOriginalState = <%= m_showing_original_state %>;
    gInitialDisabledSeps = <%= m_initial_disabled_seps %>;
    gModificationId = '<%= m_modification_id %>';
    gInitialLevel = '<%= m_initial_level %>';
    gMaximumLevel = '<%= m_maximum_level %>';
    gTileLayerWidth = <%= m_tile_layer_width %>;
    gTileLayerHeight = <%= m_tile_layer_height %>;
    gTileSize = <%= m_tile_size %>;
    gBoundsX = <%= m_bounds_x %>;
    gBoundsY = <%= m_bounds_y %>;
    gCenterX = '<%= m_center_x %>';
    gCenterY = '<%= m_center_y %>';
    gCurrentPage = <%= m_current_page %>;
    gNumPages = <%= m_num_pages %>;
    gUseMultiPagePreview = <%= m_use_multi_page_preview ? "true" : "false" %>;
    gGfxHeight = <%= m_use_changedjobdetail_gfx_height.ToString(System.Globalization.CultureInfo.InvariantCulture) %>;
    gGfxWidth = <%= m_use_changedjobdetail_gfx_width.ToString(System.Globalization.CultureInfo.InvariantCulture) %>;
    gTileUrl = '<%= m_path_info_killer %>Tile_sender.ashx';
    gDeepZoomUrl = '<%= m_path_info_killer %>imagehandler.ashx/deepzoom/';
    gPathInfoKiller = '<%= m_path_info_killer %>';
  </script>
  <script src="<%= m_path_info_killer %>assets/js/core.js"></script>
  <script src="<%= m_path_info_killer %>assets/js/detail.js"></script>
</head>
<body<%= m_body_attr %>>
  <div id="errorMsg"><%= m_error_msg %></div>
  <% if (m_for_cert_data_print) { %><div id="certDataPrint"><%= m_cert_data_print_html %></div><% } else { %>
  <div id="previewStatus" class="<%= m_preview_status %>"><a href="#" onclick="openExaminationLog();return false;"><%= m_preview_status %></a>
    <% if (m_preview_status == "error") { %><input type="button" value="&#8635;" onclick="examineAgain();" /><% } %></div>
  <div id="previewControls">
    <input type="button" value="-" onclick="zoom(-1);" /><span id="zoomLevel"></span><input type="button" value="+" onclick="zoom(1);" />
    <input type="button" value="&lt;" onclick="switchPage(gCurrentPage - 1);" /><span id="pageNumber"></span><input type="button" value="&gt;" onclick="switchPage(gCurrentPage + 1);" />
  </div>
  <div id="previewImage"><% if (!string.IsNullOrEmpty(m_preview_url)) { %><img src="<%= m_preview_url %>" alt="" /><% } %></div>
  <div id="tileView"></div>
  <div id="jobDetailData"><%= m_job_detail_data %></div>
  <% } %>
  <ctw:JobSeparationsTable ID="m_job_separations_table" runat="server" />
  <div id="popupWindow"></div>
  <div id="jobMethodScript" style="display:none"></div>
</body>
</html>
