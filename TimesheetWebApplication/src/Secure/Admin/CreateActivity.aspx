<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="CreateActivity.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.CreateActivity" Title="Create activity" %>
<asp:Content ID="CreateActivityContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateActivity %>" /></h2>
    <asp:ValidationSummary ID="CreateActivityValidationSummary" runat="server" />
    <div id="OrganisationSection" runat="server" class="Field">
        <asp:Label runat="server" AssociatedControlID="OrganisationList" Text="<%$ Resources:Timesheet, Organisation %>" />
        <asp:DropDownList ID="OrganisationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="OrganisationList_SelectedIndexChanged" />
        <asp:RequiredFieldValidator ID="OrganisationListRequiredFieldValidator" runat="server" ControlToValidate="OrganisationList" InitialValue="-1" ErrorMessage="An organisation must be chosen" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="JobCodeList" Text="<%$ Resources:Timesheet, JobCode %>" />
        <asp:DropDownList ID="JobCodeList" runat="server" />
        <asp:RequiredFieldValidator ID="JobCodeListRequiredFieldValidator" runat="server" ControlToValidate="JobCodeList" InitialValue="-1" ErrorMessage="A job code must be chosen" Text="*" />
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
        <asp:Button ID="CreateActivityButton" runat="server" OnClick="CreateActivityButton_Clicked" Text="<%$ Resources:Timesheet, CreateActivity %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
