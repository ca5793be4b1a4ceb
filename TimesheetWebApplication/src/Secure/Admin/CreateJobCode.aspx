<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="CreateJobCode.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.CreateJobCode" Title="Create job code" %>
<asp:Content ID="CreateJobCodeContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateJobCode %>" /></h2>
    <asp:ValidationSummary ID="CreateJobCodeValidationSummary" runat="server" />
    <div id="OrganisationSection" runat="server" class="Field">
        <asp:Label runat="server" AssociatedControlID="OrganisationList" Text="<%$ Resources:Timesheet, Organisation %>" />
        <asp:DropDownList ID="OrganisationList" runat="server" />
        <asp:RequiredFieldValidator ID="OrganisationListRequiredFieldValidator" runat="server" ControlToValidate="OrganisationList" InitialValue="-1" ErrorMessage="An organisation must be chosen" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="CodeTextBox" Text="Code" />
        <asp:TextBox ID="CodeTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="CodeTextBoxRequiredFieldValidator" runat="server" ControlToValidate="CodeTextBox" ErrorMessage="A code must be entered" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="NameTextBox" Text="Name" />
        <asp:TextBox ID="NameTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="NameRequiredFieldValidator" runat="server" ControlToValidate="NameTextBox" ErrorMessage="A name must be entered" Text="*" />
    </div>
    <div class="Buttons">
        <asp:Button ID="CreateJobCodeButton" runat="server" OnClick="CreateJobCodeButton_Clicked" Text="<%$ Resources:Timesheet, CreateJobCode %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
