<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" CodeFile="Blogs.aspx.cs" Inherits="CommonModule_Blogs" Title="Blogs" %>
<%@ Register Src="~/UserControls/Message.ascx" TagName="Message" TagPrefix="uc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Message ID="MessageBox" runat="server" />
    <p>Category
        <asp:DropDownList ID="ddlBlogCategory" runat="server">
            <asp:ListItem>GENERAL</asp:ListItem>
            <asp:ListItem>NEWS</asp:ListItem>
            <asp:ListItem>EVENT</asp:ListItem>
            <asp:ListItem>ACHIEVEMENT</asp:ListItem>
        </asp:DropDownList></p>
    <p>Subject <asp:TextBox ID="txtSubject" runat="server" /></p>
    <p>Blogs For <asp:DropDownList ID="ddlBlogsFor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBlogsFor_SelectedIndexChanged" /></p>
    <p><asp:Label ID="lblBlogs" runat="server" /> <asp:TextBox ID="txtBlogsFor" runat="server" Width="300" />
        <ajaxToolkit:AutoCompleteExtender ID="ace_txtBlogsFor" runat="server" TargetControlID="txtBlogsFor"
            ServicePath="~/WebService/AutoComplete.asmx" CompletionSetCount="10" /></p>
    <p>Blogs <asp:TextBox ID="txtBlogs" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
    <button id="htmlSave" runat="server" onserverclick="btnSave_Click">Save</button>
    <button id="htmlUpdate" runat="server" onserverclick="btnUpdate_Click">Update</button>
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:GridView ID="grdMasterView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnRowCommand="grdMasterView_RowCommand" OnRowDeleting="grdMasterView_RowDeleting" OnRowEditing="grdMasterView_RowEditing"
        OnPageIndexChanging="grdMasterView_PageIndexChanging" OnRowCreated="grdMasterView_RowCreated">
        <Columns>
            <asp:BoundField DataField="Blogs Category" HeaderText="Category" ReadOnly="true" />
            <asp:BoundField DataField="Subject" HeaderText="Subject" ReadOnly="true" />
            <asp:BoundField DataField="Blogs For" HeaderText="Blogs For" ReadOnly="true" />
            <asp:BoundField DataField="Company/User Name" HeaderText="Company/User Name" ReadOnly="true" />
            <asp:BoundField DataField="Blogs" HeaderText="Blogs" ReadOnly="true" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lnkView" runat="server" CommandName="View" CommandArgument='<%# Eval("BlogsID") %>' Text="View" />
                    <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("BlogsID") %>' Text="Edit" />
                    <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("BlogsID") %>' Text="Delete" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
