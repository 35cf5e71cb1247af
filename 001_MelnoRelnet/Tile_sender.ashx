<%@ WebHandler Language="C#" Class="MelnoRel.net.Tile_sender" %>
