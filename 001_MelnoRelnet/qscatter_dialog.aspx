<%@ Page Language="C#" AutoEventWireup="true" Inherits="MelnoRel.net.ScatterQueueDialog" %>
<!DOCTYPE html>
<html>
<head>
  <meta charset="utf-8" />
  <title>qscatter</title>
  <script src="assets/js/dlgmgr.js"></script>
</head>
<body>
  <form id="form1" runat="server">
    <div id="dtbDialog" data-ctx-id="<%= m_this_dialog_ctx_id %>"></div>
  </form>
</body>
</html>
