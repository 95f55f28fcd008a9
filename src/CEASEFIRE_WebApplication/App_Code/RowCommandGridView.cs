using System;
using System.Web.UI;
using System.Web.UI.WebControls;

// Mono's GridView reads the CommandArgument of an Edit or Delete command as a row index, which fails on the
// record keys the pages put there. web.config maps <asp:GridView> to this class, which raises RowCommand and
// then RowEditing / RowDeleting with the row's own index, as ASP.NET on .NET Framework does.
public class RowCommandGridView : GridView
{
    protected override bool OnBubbleEvent(object source, EventArgs e)
    {
        GridViewCommandEventArgs args = e as GridViewCommandEventArgs;
        if (args == null || (args.CommandName != "Edit" && args.CommandName != "Delete"))
        {
            return base.OnBubbleEvent(source, e);
        }
        OnRowCommand(args);
        int rowIndex = ((GridViewRow)((Control)args.CommandSource).NamingContainer).RowIndex;
        if (args.CommandName == "Edit")
        {
            OnRowEditing(new GridViewEditEventArgs(rowIndex));
        }
        else
        {
            OnRowDeleting(new GridViewDeleteEventArgs(rowIndex));
        }
        return true;
    }
}
