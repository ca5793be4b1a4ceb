<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="Help.aspx.cs" Inherits="TimesheetWebApplication.Help" Title="Help" %>
<asp:Content ID="HelpContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <div class="Help">
        <h2>Help</h2>
        <h3>Signing in</h3>
        <p>Sign in on the home page with your e-mail address and password. Tick "Keep me logged in" to stay
            signed in on this computer. Use "Sign out" at the top of the page when you are done.</p>
        <h3>Your timesheets</h3>
        <p>After signing in, the home page lists your latest timesheets and the timesheets waiting for your
            approval. Open a timesheet from the list, or choose Timesheet in the menu to fill in the current week:
            enter the times you came in and went out each day, and the hours spent on each activity of a job code.
            Save keeps the timesheet for later; Submit sends it to your approver, who approves or declines it.
            You receive an e-mail when its status changes.</p>
        <h3>Password</h3>
        <p>Choose Change password in the menu, enter your current password once and the new password twice.</p>
        <h3>Administration</h3>
        <p>Administrators and managers find the users, organisations, job codes, activities, roles and timesheet
            statuses under Administration in the menu.</p>
        <h3>Questions</h3>
        <p>Send us a message through the Contact us page.</p>
    </div>
</asp:Content>
