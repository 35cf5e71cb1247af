<%@ WebHandler Language="C#" Class="MelnoRel.net.imagehandler" %>
