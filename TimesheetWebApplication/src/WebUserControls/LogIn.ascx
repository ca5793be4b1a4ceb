<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LogIn.ascx.cs" Inherits="TimesheetWebApplication.WebUserControls.Login" %>
<div id="LoginDiv" runat="server">
    <h2 id="HeaderLabel" runat="server"></h2>
    <div class="Field">
        <label id="EmailLabel" runat="server"></label>
        <asp:TextBox ID="EmailTextbox" runat="server" MaxLength="255" />
        <asp:RequiredFieldValidator ID="EmailTextboxValidator" runat="server" ControlToValidate="EmailTextbox"
            Display="Dynamic" CssClass="Validator" ErrorMessage="<%$ Resources:Timesheet, EmailMustBeEntered %>" />
    </div>
    <div class="Field">
        <label id="PasswordLabel" runat="server"></label>
        <asp:TextBox ID="PasswordTextbox" runat="server" TextMode="Password" MaxLength="50" />
        <asp:RequiredFieldValidator ID="PasswordTextboxValidator" runat="server" ControlToValidate="PasswordTextbox"
            Display="Dynamic" CssClass="Validator" ErrorMessage="<%$ Resources:Timesheet, PasswordMustBeEntered %>" />
    </div>
    <div id="KeepMeLoggedInSection" runat="server" class="Field">
        <asp:CheckBox ID="KeepMeLoggedInCheckbox" runat="server" />
    </div>
    <div id="ErrorSection" runat="server" class="Error">
        <span id="ErrorLabel" runat="server"></span>
    </div>
    <div class="Buttons">
        <asp:Button ID="LoginInButton" runat="server" OnClick="LoginInButton_Clicked" />
    </div>
</div>
