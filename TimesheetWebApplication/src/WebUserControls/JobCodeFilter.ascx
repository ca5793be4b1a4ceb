<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="JobCodeFilter.ascx.cs" Inherits="TimesheetWebApplication.WebUserControls.JobCodeFilter" %>
<div id="FilterDiv" runat="server">
    <div id="OrganisationDiv" runat="server" class="Field">
        <label id="OrganisationLabel" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Organisation %>" /></label>
        <asp:DropDownList ID="OrganisationList" runat="server" />
        <asp:RequiredFieldValidator ID="OrganisationRequiredFieldValidator" runat="server" ControlToValidate="OrganisationList" InitialValue="-1" ErrorMessage="An organisation must be chosen" Text="*" />
    </div>
</div>
