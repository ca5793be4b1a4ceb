<%@ Page Language="C#" MasterPageFile="~/MasterPages/Root.Master" Theme="Default" Title="Error" %>
<asp:Content ID="ErrorContent" ContentPlaceHolderID="RootContentPlaceHolder" runat="server">
    <div class="Error">
        <h2>An error occurred</h2>
        <p>The page could not be shown. Please try again, or tell us through the Contact us page.</p>
    </div>
</asp:Content>
