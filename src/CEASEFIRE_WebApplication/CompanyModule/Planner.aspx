<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="Planner.aspx.cs" Inherits="CommonModule_Planner" Title="Planner" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>Event Date (dd/MM/yyyy) <asp:TextBox ID="txtEventDate" runat="server" /></p>
    <p>Title <asp:TextBox ID="txtTitle" runat="server" /></p>
    <p>Description <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /></p>
    <button id="htmlSave" runat="server" onserverclick="btnSave_Click">Save</button>
    <button id="htmlUpdate" runat="server" onserverclick="btnUpdate_Click">Update</button>
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:GridView ID="grdMasterView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowCommand="grdMasterView_RowCommand" OnRowDeleting="grdMasterView_RowDeleting" OnRowEditing="grdMasterView_RowEditing"
        OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowCreated="grdMasterView_RowCreated">
        <Columns>
            <asp:BoundField DataField="Event Date" HeaderText="Event Date" ReadOnly="true" />
            <asp:BoundField DataField="Title" HeaderText="Title" ReadOnly="true" />
            <asp:BoundField DataField="Description" HeaderText="Description" ReadOnly="true" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("EventID") %>' Text="Edit" />
                    <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("EventID") %>' Text="Delete" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
