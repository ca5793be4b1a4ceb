<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ProjectFilter.ascx.cs" Inherits="TimesheetWebApplication.WebUserControls.ActivityFilter" %>
<div id="FilterDiv" runat="server">
    <div id="OrganisationDiv" runat="server" class="Field">
        <label id="OrganisationLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Organisation %>" /></label>
        <asp:DropDownList ID="OrganisationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="OrganisationList_IndexChanged" />
        <asp:RequiredFieldValidator ID="OrganisationRequiredFieldValidator" runat="server" ControlToValidate="OrganisationList" InitialValue="-1" ErrorMessage="An organisation must be chosen" Text="*" />
    </div>
    <div id="JobCodeDiv" runat="server" class="Field">
        <label id="JobCodeLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, JobCode %>" /></label>
        <asp:DropDownList ID="JobCodeList" runat="server" />
        <asp:RequiredFieldValidator ID="JobCodeRequiredFieldValidator" runat="server" ControlToValidate="JobCodeList" InitialValue="-1" ErrorMessage="A job code must be chosen" Text="*" />
    </div>
</div>
