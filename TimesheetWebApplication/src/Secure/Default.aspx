<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="TimesheetWebApplication.Secure.Default" Title="Home" %>
<%@ Register Src="~/WebUserControls/TimesheetsOverview.ascx" TagPrefix="uc" TagName="TimesheetsOverview" %>
<asp:Content ID="SecureDefaultContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <uc:TimesheetsOverview ID="MyTimesheetsOverview" runat="server" CssClass="Overview"
        HeaderText="<%$ Resources:Timesheet, MyTimesheets %>" DescriptionText="Your latest timesheets." />
    <uc:TimesheetsOverview ID="ApprovalTimesheetsOverview" runat="server" CssClass="Overview" ShowUserNameColumn="true"
        HeaderText="Awaiting my approval" DescriptionText="Timesheets submitted to you for approval." />
</asp:Content>
