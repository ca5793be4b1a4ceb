<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="Users.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.Users" Title="Users" %>
<%@ Register Src="~/WebUserControls/UserFilter.ascx" TagName="UserFilter" TagPrefix="uc" %>
<asp:Content ID="UsersContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageUsers %>" /></h2>
    <div id="Filter" runat="server" class="Filter">
        <uc:UserFilter ID="UserFilterWebUserControl" runat="server" />
        <asp:Button ID="SearchButton" runat="server" OnClick="SearchButton_Clicked" Text="<%$ Resources:Timesheet, Search %>" />
    </div>
    <asp:Repeater ID="UsersRepeater" runat="server">
        <HeaderTemplate>
            <table class="List">
                <tr><th>Id</th><th>E-mail</th><th>Name</th><th>Gender</th><th>Created</th><th>Activated</th><th>Disabled</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("User Id") %></td>
                    <td><asp:HyperLink ID="EditUserLink" runat="server" NavigateUrl='<%# Eval("EditUserUrl") %>' Text='<%# Eval("Email") %>' /></td>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("Gender") %></td>
                    <td><%# Eval("Creation Date", "{0:g}") %></td>
                    <td><%# Eval("Activation Date", "{0:g}") %></td>
                    <td><%# Eval("Disabled Date", "{0:g}") %></td>
                    <td>
                        <asp:LinkButton ID="ActivateLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="ActivateUser_Clicked" Visible='<%# !(bool)Eval("Activated") %>' Text="Activate" />
                        <asp:LinkButton ID="DeactivateLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="DeactivateUser_Clicked" Visible='<%# (bool)Eval("Activated") %>' Text="Deactivate" />
                        <asp:LinkButton ID="EnableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="EnableUser_Clicked" Visible='<%# !(bool)Eval("Enabled") %>' Text="Enable" />
                        <asp:LinkButton ID="DisableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="DisableUser_Clicked" Visible='<%# (bool)Eval("Enabled") %>' Text="Disable" />
                        <asp:LinkButton ID="ResetPasswordLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="ResetPassword_Clicked" Text="Reset password" />
                        <asp:LinkButton ID="MimicLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="Mimic_Clicked" Text="Mimic" />
                        <asp:LinkButton ID="DeleteLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("User Id") %>' OnClick="DeleteUser_Clicked" Text="<%$ Resources:Timesheet, Delete %>" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div class="Buttons">
        <asp:Button ID="CreateUserButton" runat="server" CausesValidation="false" OnClick="CreateUserButton_Clicked" Text="<%$ Resources:Timesheet, CreateUser %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
