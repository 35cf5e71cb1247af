<%@ WebHandler Language="C#" Class="MelnoRel.net.Dlgmgr_async" %>
