/*
 * Enter is wired from a text box or drop-down list to another control. An onkeydown script is set
 * that, for key code 13, calls focus() or click() on the target found by its ClientID in the
 * browser. It then returns false to cancel the key's default action, so Enter does not submit the
 * form.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CeaseFireLibrary
{
    // On "Enter" in the first control, focus moves to the second one (or the button is clicked).
    public static class EnterKeyHelper
    {
        private static void OnEnter(IAttributeAccessor from, Control to, string method)
        {
            // The target's ClientID is read now, and setting the attribute again replaces any
            // earlier onkeydown on that control.
            from.SetAttribute("onkeydown", "if(event.keyCode==13){document.getElementById('" + to.ClientID + "')." + method + "();return false;}");
        }

        public static void AddAttributesTxtBoxToTxtBox(TextBox from, TextBox to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesTxtBoxToButton(TextBox from, Button to)
        {
            OnEnter(from, to, "click");
        }

        public static void AddAttributesddlistToTxtBox(DropDownList from, TextBox to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesTxtBoxToddlist(TextBox from, DropDownList to)
        {
            OnEnter(from, to, "focus");
        }

        public static void AddAttributesTxtBoxToHtmlBtn(TextBox from, HtmlButton to)
        {
            OnEnter(from, to, "click");
        }
    }
}
