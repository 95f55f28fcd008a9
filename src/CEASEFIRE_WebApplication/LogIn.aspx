<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="LogIn.aspx.cs" Inherits="LogIn" Title="Log In" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>User Code <asp:TextBox ID="txtUserCode" runat="server" /></p>
    <p>Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <asp:Button ID="btnLogin" runat="server" Text="Log In" OnClick="btnLogin_Click" />
</asp:Content>
