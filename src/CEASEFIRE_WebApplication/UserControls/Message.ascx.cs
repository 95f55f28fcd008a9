using System;
using System.Drawing;

public partial class Message : System.Web.UI.UserControl
{
    public enum MessageType { Error, Success }

    // Shows the text: red for an error, green for a success.
    public void Show(MessageType type, string text)
    {
        lblMessage.Text = text;
        lblMessage.ForeColor = type == MessageType.Error ? Color.Red : Color.Green;
        Visible = true;
    }
}
