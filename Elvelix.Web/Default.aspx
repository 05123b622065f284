<%@ Page Language="C#" Inherits="Elvelix.Web._Default" %>
