<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="EditUser.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.EditUser" Title="Edit user" %>
<asp:Content ID="EditUserContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2>Edit user</h2>
    <asp:ValidationSummary ID="CreateUserSummary" runat="server" />
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="EmployeeIdTextBox" Text="Employee id" />
        <asp:TextBox ID="EmployeeIdTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="EmployeeIdTextBoxRequiredFieldValidator" runat="server" ControlToValidate="EmployeeIdTextBox" ErrorMessage="An employee id must be entered" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="GenderList" Text="Gender" />
        <asp:DropDownList ID="GenderList" runat="server" />
        <asp:RequiredFieldValidator ID="GenderListRequiredFieldValidator" runat="server" ControlToValidate="GenderList" InitialValue="-1" ErrorMessage="A gender must be chosen" Text="*" />
    </div>
    <div id="RoleSection" runat="server" class="Field">
        <asp:Label runat="server" AssociatedControlID="RoleList" Text="Role" />
        <asp:DropDownList ID="RoleList" runat="server" />
        <asp:RequiredFieldValidator ID="RoleListRequiredFieldValidator" runat="server" ControlToValidate="RoleList" InitialValue="-1" ErrorMessage="A role must be chosen" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="EmailTextBox" Text="E-mail" />
        <asp:TextBox ID="EmailTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="EmailTextBoxRequiredFieldValidator" runat="server" ControlToValidate="EmailTextBox" ErrorMessage="<%$ Resources:Timesheet, EmailMustBeEntered %>" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="FirstnameTextBox" Text="First name" />
        <asp:TextBox ID="FirstnameTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="FirstnameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="FirstnameTextBox" ErrorMessage="A first name must be entered" Text="*" />
    </div>
    <div class="Field">
        <asp:Label runat="server" AssociatedControlID="SurnameTextBox" Text="Surname" />
        <asp:TextBox ID="SurnameTextBox" runat="server" />
        <asp:RequiredFieldValidator ID="SurnameTextBoxRequiredFieldValidator" runat="server" ControlToValidate="SurnameTextBox" ErrorMessage="A surname must be entered" Text="*" />
    </div>
    <div id="OrganisationSection" runat="server" class="Field">
        <asp:Label runat="server" AssociatedControlID="OrganisationList" Text="<%$ Resources:Timesheet, Organisation %>" />
        <asp:DropDownList ID="OrganisationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="OrganisationList_IndexChanged" />
    </div>
    <div id="ApproverSection" runat="server" class="Field">
        <asp:Label runat="server" AssociatedControlID="ApproverList" Text="Approver" />
        <asp:DropDownList ID="ApproverList" runat="server" />
    </div>
    <div class="Buttons">
        <asp:Button ID="UpdateUserButton" runat="server" OnClick="UpdateUserButton_Clicked" Text="<%$ Resources:Timesheet, Save %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
