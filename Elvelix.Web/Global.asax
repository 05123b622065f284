<%@ Application Language="C#" Inherits="ObsaLor.Mvc.ObsaLorApplication" %>
