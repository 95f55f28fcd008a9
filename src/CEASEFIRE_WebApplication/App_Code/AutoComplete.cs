/*
 * Script-callable web methods feed the AutoCompleteExtender boxes. Each one passes the typed
 * prefix, the wanted count and the context key unchanged to InformationManager and returns its
 * strings as the suggestions.
 */
using System.Web.Script.Services;
using System.Web.Services;

using CeaseFireLibrary;

// Suggestions for the text boxes with an AutoCompleteExtender, as "CODE - NAME".
[WebService(Namespace = "http://tempuri.org/")]
[ScriptService]
public class AutoComplete : WebService
{
    /// <summary>
    /// The JSON body binds to parameters by name, so prefixText, count and contextKey must keep
    /// these names.
    /// </summary>
    [WebMethod]
    public string[] GetOfficeByParentOfficeSuggestion(string prefixText, int count, string contextKey)
    {
        return InformationManager.GetOfficeByParentOfficeSuggestion(prefixText, count, contextKey);
    }

    [WebMethod]
    public string[] GetActiveUserByOfficeSuggestion(string prefixText, int count, string contextKey)
    {
        return InformationManager.GetActiveUserByOfficeSuggestion(prefixText, count, contextKey);
    }
}
