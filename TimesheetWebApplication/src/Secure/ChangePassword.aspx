<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="TimesheetWebApplication.Secure.ChangePassword" Title="Change password" %>
<asp:Content ID="ChangePasswordContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <asp:ValidationSummary ID="ChangePasswordValidationSummary" runat="server" />
    <div id="ChangePasswordDiv" runat="server">
        <h2 id="HeaderLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ChangePassword %>" /></h2>
        <div>
            <label id="OldPasswordLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, OldPassword %>" /></label>
            <asp:TextBox ID="OldPasswordTextbox" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="OldPasswordTextboxValidator" runat="server" ControlToValidate="OldPasswordTextbox" Display="Dynamic" ErrorMessage="<%$ Resources:Timesheet, PasswordMustBeEntered %>" Text="*" />
        </div>
        <div>
            <label id="NewPasswordLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, NewPassword %>" /></label>
            <asp:TextBox ID="NewPasswordTextbox" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="NewPasswordTextboxValidator" runat="server" ControlToValidate="NewPasswordTextbox" Display="Dynamic" ErrorMessage="<%$ Resources:Timesheet, PasswordMustBeEntered %>" Text="*" />
        </div>
        <div>
            <label id="ConfirmNewPasswordLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ConfirmNewPassword %>" /></label>
            <asp:TextBox ID="ConfirmNewPasswordTextbox" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="ConfirmNewPasswordTextboxValidator" runat="server" ControlToValidate="ConfirmNewPasswordTextbox" Display="Dynamic" ErrorMessage="<%$ Resources:Timesheet, PasswordMustBeEntered %>" Text="*" />
        </div>
        <div id="ErrorSection" runat="server" class="Error"><span id="ErrorLabel" runat="server"></span></div>
        <div>
            <asp:Button ID="ChangePasswordButton" runat="server" Text="<%$ Resources:Timesheet, ChangePassword %>" OnClick="ChangePasswordButton_Clicked" />
            <asp:Button ID="CancelButton" runat="server" Text="Cancel" CausesValidation="false" OnClick="CancelButton_Clicked" />
        </div>
    </div>
    <div id="PasswordChangedDiv" runat="server" visible="false">
        <asp:Literal runat="server" Text="<%$ Resources:Timesheet, PasswordChanged %>" />
        <a href="~/Secure/Default.aspx" runat="server">Home</a>
    </div>
</asp:Content>
