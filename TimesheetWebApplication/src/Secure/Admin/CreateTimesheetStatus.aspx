<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="CreateTimesheetStatus.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.CreateTimesheetStatus" Title="Create timesheet status" %>
<asp:Content ID="CreateTimesheetStatusContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateTimesheetStatus %>" /></h2>
    <div id="TimesheetStatusMessageSection" runat="server" class="Message">
        <asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateTimesheetStatusDescription %>" />
    </div>
    <asp:ValidationSummary ID="CreateTimesheetStatusValidationSummary" runat="server" />
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="IdTextBox" Text="Id" />
        <asp:TextBox ID="IdTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="IdTextBoxRequiredFieldValidator" runat="server" ControlToValidate="IdTextBox" Display="Dynamic" ErrorMessage="An id must be entered" Text="*" />
        <asp:CompareValidator ID="IdTextBoxCompareValidator" runat="server" ControlToValidate="IdTextBox" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" ErrorMessage="The id must be a whole number" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="NameTextBox" Text="Name" />
        <asp:TextBox ID="NameTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="NameRequiredFieldValidator" runat="server" ControlToValidate="NameTextBox" ErrorMessage="A name must be entered" Text="*" />
    </div>
    <div class="Buttons">
        <asp:Button ID="CreateTimesheetStatusButton" runat="server" OnClick="CreateTimesheetStatusButton_Clicked" Text="<%$ Resources:Timesheet, CreateTimesheetStatus %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
