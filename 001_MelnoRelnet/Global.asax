<%@ Application Language="C#" Inherits="MelnoRel.net.Global" %>
