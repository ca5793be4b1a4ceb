<%@ Page Language="C#" MasterPageFile="~/MasterPages/Admin.Master" AutoEventWireup="true" CodeBehind="Organisations.aspx.cs" Inherits="TimesheetWebApplication.Secure.Admin.Organisations" Title="Organisations" %>
<asp:Content ID="OrganisationsContent" ContentPlaceHolderID="AdminContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Timesheet, ManageOrganisations %>" /></h2>
    <asp:Repeater ID="OrganisationsRepeater" runat="server">
        <HeaderTemplate>
            <table class="List">
                <tr><th>Id</th><th>Name</th><th>Created</th><th>Disabled</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# Eval("Organisation Id") %></td>
                    <td><%# Eval("Name") %></td>
                    <td><%# Eval("Creation Date", "{0:g}") %></td>
                    <td><%# Eval("Disabled Date", "{0:g}") %></td>
                    <td>
                        <asp:LinkButton ID="JobCodesLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Organisation Id") %>' OnClick="JobCodes_Clicked" Text="<%$ Resources:Timesheet, JobCodes %>" />
                        <asp:LinkButton ID="DisableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Organisation Id") %>' OnClick="DisableOrganisation_Clicked" Visible='<%# (bool)Eval("Enabled") %>' Text="Disable" />
                        <asp:LinkButton ID="EnableLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Organisation Id") %>' OnClick="EnableOrganisation_Clicked" Visible='<%# !(bool)Eval("Enabled") %>' Text="Enable" />
                        <asp:LinkButton ID="DeleteLinkButton" runat="server" CausesValidation="false" CommandArgument='<%# Eval("Organisation Id") %>' OnClick="DeleteOrganisation_Clicked" Text="<%$ Resources:Timesheet, Delete %>" />
                    </td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div class="Buttons">
        <asp:Button ID="CreateOrganisationButton" runat="server" CausesValidation="false" OnClick="CreateOrganisationButton_Clicked" Text="<%$ Resources:Timesheet, CreateOrganisation %>" />
        <asp:Button ID="CancelButton" runat="server" CausesValidation="false" OnClick="CancelButton_Clicked" Text="Cancel" />
    </div>
</asp:Content>
