<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="ContactUs.aspx.cs" Inherits="TimesheetWebApplication.ContactUs" Title="Contact us" %>
<asp:Content ID="ContactUsContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <asp:ValidationSummary ID="ContactUsValidationSummary" runat="server" CssClass="ValidationSummary" />
    <div id="ForgottenPasswordDiv" runat="server" class="Form">
        <h2 id="HeaderLabel" runat="server">Contact us</h2>
        <div id="SubjectDiv" runat="server" class="Field">
            <label id="SubjectLabel" runat="server">Subject:</label>
            <asp:DropDownList ID="SubjectList" runat="server" />
            <asp:RequiredFieldValidator ID="SubjectListRequiredFieldValidator" runat="server" ControlToValidate="SubjectList"
                InitialValue="-1" Display="Dynamic" CssClass="Validator" Text="*" ErrorMessage="A subject must be chosen" />
        </div>
        <div id="MessageDiv" runat="server" class="Field">
            <label id="MessageLabel" runat="server">Message:</label>
            <asp:TextBox ID="MessageTextBox" runat="server" TextMode="MultiLine" Rows="8" Columns="50" />
            <asp:RequiredFieldValidator ID="MessageTextBoxRequiredFieldValidator" runat="server" ControlToValidate="MessageTextBox"
                Display="Dynamic" CssClass="Validator" Text="*" ErrorMessage="A message must be entered" />
        </div>
        <div id="EmailDiv" runat="server" class="Field">
            <label id="EmailLabel" runat="server">Your e-mail:</label>
            <asp:TextBox ID="EmailTextBox" runat="server" MaxLength="255" />
            <asp:RequiredFieldValidator ID="EmailTextBoxRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox"
                Display="Dynamic" CssClass="Validator" Text="*" ErrorMessage="<%$ Resources:Timesheet, EmailMustBeEntered %>" />
        </div>
        <div id="ErrorSection" runat="server" class="Error">
            <span id="ErrorLabel" runat="server"></span>
        </div>
        <div class="Buttons">
            <asp:Button ID="SendMessageButton" runat="server" Text="Send" OnClick="SendMessageButton_Clicked" />
        </div>
    </div>
</asp:Content>
