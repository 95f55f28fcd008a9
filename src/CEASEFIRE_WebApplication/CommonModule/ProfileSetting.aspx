<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="ProfileSetting.aspx.cs" Inherits="CommonModule_ProfileSetting" Title="Profile Setting" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>Office Name <asp:TextBox ID="txtOfficeName" runat="server" ReadOnly="true" /></p>
    <p>User Name <asp:TextBox ID="txtUserName" runat="server" ReadOnly="true" /></p>
    <p>Address <asp:TextBox ID="txtAddress1" runat="server" /> <asp:TextBox ID="txtAddress2" runat="server" /></p>
    <p>City <asp:TextBox ID="txtCity" runat="server" /> State <asp:TextBox ID="txtState" runat="server" /></p>
    <p>Mobile No <asp:TextBox ID="txtMobileNo" runat="server" /> Phone No <asp:TextBox ID="txtPhoneNo" runat="server" /></p>
    <p>Email <asp:TextBox ID="txtEmailID" runat="server" /></p>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:HiddenField ID="hdnPopupTarget" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="MPExtender" runat="server" TargetControlID="hdnPopupTarget" PopupControlID="pnlPopup" />
    <asp:Panel ID="pnlPopup" runat="server">
        <p>Your profile is saved. Please log in again.</p>
        <asp:Button ID="btnLogin" runat="server" Text="Log In" OnClick="btnLogin_Click" />
    </asp:Panel>
</asp:Content>
