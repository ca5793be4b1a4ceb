<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="Timesheets.aspx.cs" Inherits="TimesheetWebApplication.Secure.Timesheets" Title="Timesheets" %>
<%@ Register Src="~/WebUserControls/TimesheetsOverview.ascx" TagPrefix="uc" TagName="TimesheetsOverview" %>
<asp:Content ID="TimesheetsContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <uc:TimesheetsOverview ID="TimesheetsList" runat="server" />
</asp:Content>
