<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="Roles.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.Roles" Title="Roles" %>
<asp:Content ID="RolesContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageRoles %>" /></h2>
    <div id="RoleMessageSection" runat="server" class="Message">
        <asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageRolesDescription %>" />
    </div>
    <asp:Repeater ID="RolesRepeater" runat="server">
        <HeaderTemplate>
            <table class="List">
                <tr><th>Id</th><th>Name</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Role Id") %></td>
                    <td><%# Eval("Name") %></td>
                    <td><asp:LinkButton ID="DeleteLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Role Id") %>' OnClick="DeleteRole_Clicked" Text="<%$ Resources:Timesheet, Delete %>" /></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div class="Buttons">
        <asp:Button ID="CreateRoleButton" runat="server" CausesValidation="false" OnClick="CreateRoleButton_Clicked" Text="<%$ Resources:Timesheet, CreateRole %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
