<%@ Application Codebehind="Global.asax.cs" Inherits="TimesheetWebApplication.Global" Language="C#" %>
