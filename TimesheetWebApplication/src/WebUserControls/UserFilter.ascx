<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UserFilter.ascx.cs" Inherits="TimesheetWebApplication.WebUserControls.UserFilter" %>
<div id="FilterDiv" runat="server">
    <div class="Field">
        <label id="UserLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, User %>" />:</label>
        <asp:TextBox ID="UserTextBox" runat="server" MaxLength="100" />
    </div>
    <div class="Field">
        <label id="ApproverLabel" runat="server">Approver:</label>
        <asp:TextBox ID="ApproverTextBox" runat="server" MaxLength="100" />
    </div>
    <div class="Field">
        <label id="GenderLabel" runat="server">Gender:</label>
        <asp:DropDownList ID="GenderList" runat="server" />
    </div>
    <div class="Field">
        <label id="RoleLabel" runat="server">Role:</label>
        <asp:DropDownList ID="RoleList" runat="server" />
    </div>
    <div id="OrganisationDiv" runat="server" class="Field">
        <label id="OrganisationLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Organisation %>" />:</label>
        <asp:DropDownList ID="OrganisationList" runat="server" />
    </div>
</div>
