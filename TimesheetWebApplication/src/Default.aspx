<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="TimesheetWebApplication.Default" Title="Sign in" %>
<%@ Register Src="~/WebUserControls/LogIn.ascx" TagPrefix="uc" TagName="LogIn" %>
<asp:Content ID="DefaultContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <uc:LogIn ID="LoginWebUserControl" runat="server" CssClass="Form" RedirectUrl="~/Secure/Default.aspx"
        HeaderText="Sign in" LoginText="Sign in" />
</asp:Content>
