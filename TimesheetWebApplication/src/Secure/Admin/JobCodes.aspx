<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="JobCodes.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.JobCodes" Title="Job codes" %>
<%@ Register Src="~/WebUserControls/JobCodeFilter.ascx" TagName="JobCodeFilter" TagPrefix="uc" %>
<asp:Content ID="JobCodesContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageJobCodes %>" /></h2>
    <div id="Filter" runat="server" class="Filter">
        <uc:JobCodeFilter ID="JobCodeFilterWebUserControl" runat="server" />
        <asp:Button ID="SearchButton" runat="server" OnClick="SearchButton_Clicked" Text="<%$ Resources:Timesheet, Search %>" />
    </div>
    <asp:Repeater ID="JobCodesRepeater" runat="server">
        <HeaderTemplate>
            <table class="List">
                <tr><th>Id</th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Organisation %>" /></th><th>Code</th><th>Name</th><th>Created</th><th>Disabled</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Job Code Id") %></td>
                    <td><%# Eval("Organisation") %></td>
                    <td><%# Eval("Code") %></td>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("Creation Date", "{0:g}") %></td>
                    <td><%# Eval("Disabled Date", "{0:g}") %></td>
                    <td>
                        <asp:LinkButton ID="DisableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Job Code Id") %>' OnClick="DisableJobCode_Clicked" Visible='<%# (bool)Eval("Enabled") %>' Text="Disable" />
                        <asp:LinkButton ID="EnableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Job Code Id") %>' OnClick="EnableJobCode_Clicked" Visible='<%# !(bool)Eval("Enabled") %>' Text="Enable" />
                        <asp:LinkButton ID="DeleteLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Job Code Id") %>' OnClick="DeleteJobCode_Clicked" Text="<%$ Resources:Timesheet, Delete %>" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div class="Buttons">
        <asp:Button ID="CreateJobCodeButton" runat="server" CausesValidation="false" OnClick="CreateJobCodeButton_Clicked" Text="<%$ Resources:Timesheet, CreateJobCode %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
