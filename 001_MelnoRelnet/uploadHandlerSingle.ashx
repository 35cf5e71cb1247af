<%@ WebHandler Language="C#" Class="MelnoRel.net.uploadHandlerSingle" %>
