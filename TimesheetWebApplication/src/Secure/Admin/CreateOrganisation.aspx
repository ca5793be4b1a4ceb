<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="CreateOrganisation.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.CreateOrganisation" Title="Create organisation" %>
<asp:Content ID="CreateOrganisationContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateOrganisation %>" /></h2>
    <asp:ValidationSummary ID="CreateOrganisationValidationSummary" runat="server" />
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="NameTextBox" Text="Name" />
        <asp:TextBox ID="NameTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="NameRequiredFieldValidator" runat="server" ControlToValidate="NameTextBox" ErrorMessage="A name must be entered" Text="*" />
    </div>
    <div class="Buttons">
        <asp:Button ID="CreateOrganisationButton" runat="server" OnClick="CreateOrganisationButton_Clicked" Text="<%$ Resources:Timesheet, CreateOrganisation %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
