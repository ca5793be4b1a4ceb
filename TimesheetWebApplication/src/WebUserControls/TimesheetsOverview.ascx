<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TimesheetsOverview.ascx.cs" Inherits="TimesheetWebApplication.WebUserControls.TimesheetsOverview" %>
<div id="TimesheetsDiv" runat="server">
    <h3><asp:HyperLink ID="HeaderHyperLink" runat="server"><%= HeaderText %></asp:HyperLink></h3>
    <p id="DescriptionLabel" runat="server" class="Description"><%= DescriptionText %></p>
    <asp:Repeater ID="TimesheetsRepeater" runat="server">
        <HeaderTemplate>
            <table class="Grid">
                <tr>
                    <asp:PlaceHolder runat="server" Visible="<%# ShowUserNameColumn %>"><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, User %>" /></th></asp:PlaceHolder>
                    <th>Week end</th>
                    <th>Last changed</th>
                    <th></th>
                </tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <asp:PlaceHolder runat="server" Visible="<%# ShowUserNameColumn %>"><td><%# Eval("Username") %></td></asp:PlaceHolder>
                    <td><%# Eval("Week End") %></td>
                    <td><%# Eval("Last Changed") %></td>
                    <td><a href="<%# Eval("URL") %>"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, View %>" /></a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <div id="TimesheetsBlankDiv" runat="server" class="Blank"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, NoResultsFound %>" /></div>
</div>
