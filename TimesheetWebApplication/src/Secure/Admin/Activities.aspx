<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="Activities.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.Activities" Title="Activities" %>
<%@ Register Src="~/WebUserControls/ProjectFilter.ascx" TagName="ActivityFilter" TagPrefix="uc" %>
<asp:Content ID="ActivitiesContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageActivities %>" /></h2>
    <div id="Filter" runat="server" class="Filter">
        <uc:ActivityFilter ID="ActivityFilterWebUserControl" runat="server" />
        <asp:Button ID="SearchButton" runat="server" OnClick="SearchButton_Clicked" Text="<%$ Resources:Timesheet, Search %>" />
    </div>
    <asp:Repeater ID="ActivitiesRepeater" runat="server">
        <HeaderTemplate>
            <table class="List">
                <tr><th>Id</th><th>Code</th><th>Name</th><th>Created</th><th>Disabled</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Activity Id") %></td>
                    <td><%# Eval("Code") %></td>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("Creation Date", "{0:g}") %></td>
                    <td><%# Eval("Disabled Date", "{0:g}") %></td>
                    <td>
                        <asp:LinkButton ID="DisableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Activity Id") %>' OnClick="DisableActivity_Clicked" Visible='<%# (bool)Eval("Enabled") %>' Text="Disable" />
                        <asp:LinkButton ID="EnableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Activity Id") %>' OnClick="EnableActivity_Clicked" Visible='<%# !(bool)Eval("Enabled") %>' Text="Enable" />
                        <asp:LinkButton ID="DeleteLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Activity Id") %>' OnClick="DeleteActivity_Clicked" Text="<%$ Resources:Timesheet, Delete %>" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div class="Buttons">
        <asp:Button ID="CreateActivityButton" runat="server" CausesValidation="false" OnClick="CreateActivityButton_Clicked" Text="<%$ Resources:Timesheet, CreateActivity %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
