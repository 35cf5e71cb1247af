<%@ WebHandler Language="C#" Class="MelnoRel.net.async" %>
