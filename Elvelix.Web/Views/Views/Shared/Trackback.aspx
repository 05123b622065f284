<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ViewModel>" ContentType="text/xml" %><?xml version="1.0" encoding="utf-8"?>
<response><error><%= Model.GetItem<int>("ErrorCode") %></error><% if (Model.GetItem<string>("ErrorMessage") != null) { %><message><%= Html.Encode(Model.GetItem<string>("ErrorMessage")) %></message><% } %></response>
