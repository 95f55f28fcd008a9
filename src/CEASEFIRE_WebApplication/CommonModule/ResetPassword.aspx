<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="ResetPassword.aspx.cs" Inherits="CommonModule_ResetPassword" Title="Reset Password" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>Old Password <asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" /></p>
    <p>New Password <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></p>
    <p>Confirm Password <asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" /></p>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:HiddenField ID="hdnPopupTarget" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="MPExtender" runat="server" TargetControlID="hdnPopupTarget" PopupControlID="pnlPopup" />
    <asp:Panel ID="pnlPopup" runat="server">
        <p>Your password is changed. Please log in again.</p>
        <asp:Button ID="btnLogin" runat="server" Text="Log In" OnClick="btnLogin_Click" />
    </asp:Panel>
</asp:Content>
