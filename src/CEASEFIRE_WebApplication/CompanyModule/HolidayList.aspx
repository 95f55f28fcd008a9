<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="HolidayList.aspx.cs" Inherits="CommonModule_HolidayList" Title="Holiday List" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>
        <a id="lnkPreviousYear" runat="server" onserverclick="lnkPreviousYear_ServerClick">&lt; Previous Year</a>
        Holidays of <asp:Label ID="lblYear" runat="server" />
        <a id="lnkNextYear" runat="server" onserverclick="lnkNextYear_ServerClick">Next Year &gt;</a>
    </p>
    <asp:GridView ID="grdHoliday" runat="server" />
</asp:Content>
