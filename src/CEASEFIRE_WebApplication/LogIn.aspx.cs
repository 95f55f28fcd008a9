/*
 * Handles the login page. On load, Enter in the user code box moves focus to the password box, and
 * Enter in the password box clicks Login. On click, both fields are checked, the login row is
 * looked up, the office and employee details are copied into SessionManager, and the browser is
 * sent to the planner.
 */
using System;
using System.Data;
using System.Web.UI;

using CeaseFireLibrary;

public partial class LogIn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtUserCode, txtPassword);
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtPassword, btnLogin);
        // Hidden on every request so that an earlier message does not linger; Show makes it
        // visible again.
        MessageBox.Visible = false;
        if (!Page.IsPostBack)
        {
            txtUserCode.Focus();
        }
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {
            // IsNullOrEmpty lets spaces through, so "   " passes and is trimmed to "" for the
            // lookup.
            if (string.IsNullOrEmpty(txtUserCode.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter user code !");
                txtUserCode.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter password !");
                txtPassword.Focus();
                return;
            }
            // Only the user code is trimmed, so spaces around the password count.
            DataRow dr = InformationManager.GetLoginDetail(txtUserCode.Text.Trim(), txtPassword.Text);
            if (dr == null)
            {
                MessageBox.Show(Message.MessageType.Error, "Invalid user code or password !");
                txtPassword.Focus();
                return;
            }
            // A DBNull in a Guid column throws on the cast, and the catch below shows that
            // message.
            SessionManager.CompanyID = (Guid)dr["OfficeID"];
            SessionManager.CompanyName = dr["OfficeName"].ToString();
            SessionManager.EmployeeID = (Guid)dr["EmployeeID"];
            SessionManager.EmployeeCode = dr["EmployeeCode"].ToString();
            SessionManager.EmployeeName = dr["EmployeeName"].ToString();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            return;
        }
        // Kept outside the try: Response.Redirect(url) ends the request by throwing, which the
        // catch would otherwise report as an error.
        Response.Redirect("~/CompanyModule/Planner.aspx");
    }
}
