<%@ WebHandler Language="C#" Class="MelnoRel.net.jmf" %>
