// Stand-in for AjaxControlToolkit's AutoCompleteExtender: renders an HTML <datalist> for the target text box
// and a script that, as the user types, posts {prefixText, count, contextKey} as JSON to ServicePath/ServiceMethod
// and fills the list with the answer ({"d": [...]}).
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : Control
    {
        public string TargetControlID { get { return (string)ViewState["TargetControlID"]; } set { ViewState["TargetControlID"] = value; } }

        public string ServicePath { get { return (string)ViewState["ServicePath"]; } set { ViewState["ServicePath"] = value; } }

        public string ServiceMethod { get { return (string)ViewState["ServiceMethod"]; } set { ViewState["ServiceMethod"] = value; } }

        public string ContextKey { get { return (string)ViewState["ContextKey"]; } set { ViewState["ContextKey"] = value; } }

        public bool UseContextKey { get { return ViewState["UseContextKey"] as bool? ?? false; } set { ViewState["UseContextKey"] = value; } }

        public int CompletionSetCount { get { return ViewState["CompletionSetCount"] as int? ?? 10; } set { ViewState["CompletionSetCount"] = value; } }

        protected override void Render(HtmlTextWriter writer)
        {
            string input = NamingContainer.FindControl(TargetControlID).ClientID;
            // This stub posts on every keystroke and shows the answer in a browser datalist. The
            // toolkit instead waits, by default, for 3 typed characters and a 1000 ms pause, and
            // draws its own completion list.
            writer.Write("<datalist id=\"" + ClientID + "\"></datalist><script>(function () {"
                + " var input = document.getElementById('" + input + "'), list = document.getElementById('" + ClientID + "');"
                + " input.setAttribute('list', list.id); input.setAttribute('autocomplete', 'off');"
                + " input.addEventListener('input', function () { var request = new XMLHttpRequest();"
                + " request.open('POST', " + HttpUtility.JavaScriptStringEncode(ResolveUrl(ServicePath) + "/" + ServiceMethod, true) + ");"
                + " request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');"
                + " request.onload = function () { list.innerHTML = ''; JSON.parse(request.responseText).d.forEach(function (text) {"
                + " var option = document.createElement('option'); option.value = text; list.appendChild(option); }); };"
                + " request.send(JSON.stringify({ prefixText: input.value, count: " + CompletionSetCount + ", contextKey: "
                + (UseContextKey ? HttpUtility.JavaScriptStringEncode(ContextKey, true) : "null") + " })); }); })();</script>");
        }
    }
}
