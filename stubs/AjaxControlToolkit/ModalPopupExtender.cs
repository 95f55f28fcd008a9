// Stand-in for AjaxControlToolkit's ModalPopupExtender: Show() and Hide() make the popup panel
// (PopupControlID) visible or hidden on the server; no client-side modal behaviour.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : Control
    {
        public string TargetControlID { get; set; }

        public string PopupControlID { get; set; }

        public void Show()
        {
            NamingContainer.FindControl(PopupControlID).Visible = true;
        }

        public void Hide()
        {
            NamingContainer.FindControl(PopupControlID).Visible = false;
        }
    }
}
