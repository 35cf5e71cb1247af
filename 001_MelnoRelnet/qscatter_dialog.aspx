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
    <div id="dtbDialog" data-ctx-id="<%= m_this_dialog_ctx_id %>">
      <input type="text" data-dtb-name="timer" data-dtb-type="text" />
      <span data-dtb-name="timer_text" data-dtb-type="label"></span>
      <button type="button" data-dtb-name="apply" data-dtb-type="button">OK</button>
    </div>
  </form>
</body>
</html>
