<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.Default" Title="Administration" %>
<asp:Content ID="AdminContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2>Administration</h2>
    <dl class="AdminMenu">
        <dt><asp:HyperLink ID="UsersLink" runat="server" NavigateUrl="~/Secure/Admin/Users.aspx" Text="<%$ Resources:Timesheet, ManageUsers %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageUsersDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateUserLink" runat="server" NavigateUrl="~/Secure/Admin/CreateUser.aspx" Text="<%$ Resources:Timesheet, CreateUser %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateUserDescription %>" /></dd>
        <dt><asp:HyperLink ID="OrganisationsLink" runat="server" NavigateUrl="~/Secure/Admin/Organisations.aspx" Text="<%$ Resources:Timesheet, ManageOrganisations %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageOrganisationsDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateOrganisationLink" runat="server" NavigateUrl="~/Secure/Admin/CreateOrganisation.aspx" Text="<%$ Resources:Timesheet, CreateOrganisation %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateOrganisationDescription %>" /></dd>
        <dt><asp:HyperLink ID="JobCodesLink" runat="server" NavigateUrl="~/Secure/Admin/JobCodes.aspx" Text="<%$ Resources:Timesheet, ManageJobCodes %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageJobCodesDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateJobCodeLink" runat="server" NavigateUrl="~/Secure/Admin/CreateJobCode.aspx" Text="<%$ Resources:Timesheet, CreateJobCode %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateJobCodeDescription %>" /></dd>
        <dt><asp:HyperLink ID="ActivitiesLink" runat="server" NavigateUrl="~/Secure/Admin/Activities.aspx" Text="<%$ Resources:Timesheet, ManageActivities %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageActivitiesDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateActivityLink" runat="server" NavigateUrl="~/Secure/Admin/CreateActivity.aspx" Text="<%$ Resources:Timesheet, CreateActivity %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateActivityDescription %>" /></dd>
        <dt><asp:HyperLink ID="RolesLink" runat="server" NavigateUrl="~/Secure/Admin/Roles.aspx" Text="<%$ Resources:Timesheet, ManageRoles %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageRolesDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateRoleLink" runat="server" NavigateUrl="~/Secure/Admin/CreateRole.aspx" Text="<%$ Resources:Timesheet, CreateRole %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateRoleDescription %>" /></dd>
        <dt><asp:HyperLink ID="CreateTimesheetStatusLink" runat="server" NavigateUrl="~/Secure/Admin/CreateTimesheetStatus.aspx" Text="<%$ Resources:Timesheet, CreateTimesheetStatus %>" /></dt>
        <dd><asp:Literal runat="server" Text="<%$ Resources:Timesheet, CreateTimesheetStatusDescription %>" /></dd>
    </dl>
</asp:Content>
