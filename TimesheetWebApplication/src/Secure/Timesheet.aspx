<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" AutoEventWireup="true" CodeBehind="Timesheet.aspx.cs" Inherits="TimesheetWebApplication.Secure.Timesheet" Title="Timesheet" %>
<asp:Content ID="TimesheetContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <div id="TimesheetSection" runat="server">
        <div id="OwnerDiv" runat="server">Owner: <asp:Label ID="OwnerLabel" runat="server" /></div>
        <div id="CurrentStatusDiv" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Status %>" />: <asp:Label ID="CurrentStatusLabel" runat="server" /></div>
        <div id="LastChangedDiv" runat="server">Last changed: <asp:Label ID="LastChangedLabel" runat="server" /></div>
        <div class="TimesheetNavigation">
            <asp:Button ID="BackButton" runat="server" Text="&lt;" ToolTip="Previous week" CausesValidation="false" OnClick="BackButton_Clicked" />
            <asp:Literal runat="server" Text="<%$ Resources:Timesheet, EndDate %>" />: <asp:Label ID="DateLabel" runat="server" />
            <asp:Button ID="ForwardButton" runat="server" Text="&gt;" ToolTip="Next week" CausesValidation="false" OnClick="ForwardButton_Clicked" />
        </div>
        <table class="TimesheetTable">
            <tr><th></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Sat %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Sun %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Mon %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Tue %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Wed %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Thur %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Fri %>" /></th><th></th></tr>
            <asp:Repeater ID="AttendancesRepeater" runat="server">
                <ItemTemplate>
                <tr class="InRow">
                    <td class="InTextClassName"><asp:Label ID="IdLabel" runat="server" Text='<%# Eval("Id") %>' style="display:none" /><asp:Literal runat="server" Text="<%$ Resources:Timesheet, In %>" /></td>
                    <td><asp:TextBox ID="SatInTextBox" runat="server" MaxLength="4" Text='<%# Eval("SatIn") %>' CssClass='<%# Eval("SatInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="SunInTextBox" runat="server" MaxLength="4" Text='<%# Eval("SunIn") %>' CssClass='<%# Eval("SunInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="MonInTextBox" runat="server" MaxLength="4" Text='<%# Eval("MonIn") %>' CssClass='<%# Eval("MonInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="TueInTextBox" runat="server" MaxLength="4" Text='<%# Eval("TueIn") %>' CssClass='<%# Eval("TueInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="WedInTextBox" runat="server" MaxLength="4" Text='<%# Eval("WedIn") %>' CssClass='<%# Eval("WedInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="ThurInTextBox" runat="server" MaxLength="4" Text='<%# Eval("ThurIn") %>' CssClass='<%# Eval("ThurInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="FriInTextBox" runat="server" MaxLength="4" Text='<%# Eval("FriIn") %>' CssClass='<%# Eval("FriInCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td rowspan="2">
                        <asp:Button ID="AddAttendanceRowButton" runat="server" Text="+" ToolTip="Add a row" CssClass="AddInOutRowButton" CausesValidation="false" CommandArgument='<%# Eval("Id") %>' Visible='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' OnClick="AddAttendanceRowButton_Clicked" />
                        <asp:Button ID="RemoveAttendanceRowButton" runat="server" Text="-" ToolTip="Remove this row" CssClass="RemoveInOutRowButton" CausesValidation="false" CommandArgument='<%# Eval("Id") %>' Visible='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' OnClick="RemoveAttendanceRowButton_Clicked" />
                    </td>
                </tr>
                <tr class="OutRow">
                    <td class="OutTextClassName"><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Out %>" /></td>
                    <td><asp:TextBox ID="SatOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("SatOut") %>' CssClass='<%# Eval("SatOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="SunOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("SunOut") %>' CssClass='<%# Eval("SunOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="MonOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("MonOut") %>' CssClass='<%# Eval("MonOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="TueOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("TueOut") %>' CssClass='<%# Eval("TueOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="WedOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("WedOut") %>' CssClass='<%# Eval("WedOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="ThurOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("ThurOut") %>' CssClass='<%# Eval("ThurOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="FriOutTextBox" runat="server" MaxLength="4" Text='<%# Eval("FriOut") %>' CssClass='<%# Eval("FriOutCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr class="SumRow"><th>Hours</th><td id="SatAttendanceSum" runat="server"></td><td id="SunAttendanceSum" runat="server"></td><td id="MonAttendanceSum" runat="server"></td><td id="TueAttendanceSum" runat="server"></td><td id="WedAttendanceSum" runat="server"></td><td id="ThurAttendanceSum" runat="server"></td><td id="FriAttendanceSum" runat="server"></td><td id="TotalAttendanceSum" runat="server"></td></tr>
        </table>
        <table class="TimesheetTable">
            <tr><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, JobCode %>" /></th><th>Activity</th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Sat %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Sun %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Mon %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Tue %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Wed %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Thur %>" /></th><th><asp:Literal runat="server" Text="<%$ Resources:Timesheet, Fri %>" /></th><th>Description</th><th></th></tr>
            <asp:Repeater ID="ActivitiesRepeater" runat="server">
                <ItemTemplate>
                <tr class="ActivityRow">
                    <td><asp:Label ID="IdLabel" runat="server" Text='<%# Eval("Id") %>' style="display:none" /><asp:DropDownList ID="JobCodeList" runat="server" CssClass="JobCodeDropDownList" AutoPostBack="true" Enabled='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' OnSelectedIndexChanged="JobCodeList_SelectedIndexChanged" /></td>
                    <td><asp:DropDownList ID="ActivityList" runat="server" CssClass="ActivityDropDownList" Enabled='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="SatTextBox" runat="server" MaxLength="5" Text='<%# Eval("Sat") %>' CssClass='<%# Eval("SatCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="SunTextBox" runat="server" MaxLength="5" Text='<%# Eval("Sun") %>' CssClass='<%# Eval("SunCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="MonTextBox" runat="server" MaxLength="5" Text='<%# Eval("Mon") %>' CssClass='<%# Eval("MonCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="TueTextBox" runat="server" MaxLength="5" Text='<%# Eval("Tue") %>' CssClass='<%# Eval("TueCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="WedTextBox" runat="server" MaxLength="5" Text='<%# Eval("Wed") %>' CssClass='<%# Eval("WedCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="ThurTextBox" runat="server" MaxLength="5" Text='<%# Eval("Thur") %>' CssClass='<%# Eval("ThurCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="FriTextBox" runat="server" MaxLength="5" Text='<%# Eval("Fri") %>' CssClass='<%# Eval("FriCssClass") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td><asp:TextBox ID="DescriptionTextBox" runat="server" CssClass="ActivityDescriptionTextbox" Text='<%# Eval("Description") %>' ReadOnly='<%# Convert.ToBoolean(Eval("ReadOnly")) %>' /></td>
                    <td>
                        <asp:Button ID="AddActivityRowButton" runat="server" Text="+" ToolTip="Add a row" CssClass="AddActivityRowButton" CausesValidation="false" CommandArgument='<%# Eval("Id") %>' Visible='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' OnClick="AddActivityRowButton_Clicked" />
                        <asp:Button ID="RemoveActivityRowButton" runat="server" Text="-" ToolTip="Remove this row" CssClass="RemoveActivityRowButton" CausesValidation="false" CommandArgument='<%# Eval("Id") %>' Visible='<%# !Convert.ToBoolean(Eval("ReadOnly")) %>' OnClick="RemoveActivityRowButton_Clicked" />
                    </td>
                </tr>
                </ItemTemplate>
            </asp:Repeater>
            <tr class="SumRow"><th colspan="2">Hours</th><td id="SatActivitySum" runat="server"></td><td id="SunActivitySum" runat="server"></td><td id="MonActivitySum" runat="server"></td><td id="TueActivitySum" runat="server"></td><td id="WedActivitySum" runat="server"></td><td id="ThurActivitySum" runat="server"></td><td id="FriActivitySum" runat="server"></td><td id="TotalActivitySum" runat="server"></td><td></td></tr>
        </table>
        <div id="ButtonsDiv" runat="server" class="TimesheetButtons">
            <asp:DropDownList ID="TimesheetStatusList" runat="server" />
            <asp:RequiredFieldValidator ID="TimesheetStatusListRequiredFieldValidator" runat="server" ControlToValidate="TimesheetStatusList" InitialValue="-1" Display="Dynamic" ErrorMessage="Choose an action" Text="*" />
            <asp:Button ID="SubmitButton" runat="server" Text="Submit" OnClick="SubmitButton_Clicked" />
        </div>
    </div>
    <div id="NoOrganisationSection" runat="server" visible="false">
        <asp:Literal ID="NoOrgMessage" runat="server" Text="<%$ Resources:Timesheet, NoOrganisationForTimesheet %>" />
    </div>
</asp:Content>
