/*
 * Lets a signed-in employee change their password. Page_Load redirects when no company name is in
 * session, sets up Enter-key movement through the three password boxes, and blanks them on first
 * load. btnSave_Click checks the inputs on the page and asks TransactionManager to apply the
 * change. On success it clears the session and shows a popup leading back to login; any other
 * result text is shown as an error.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using CeaseFireLibrary;

public partial class CommonModule_ResetPassword : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            SetCtrlFocus();


            MessageBox.Visible = false;

            if (!Page.IsPostBack)
            {
                // Clears the rendered value attribute of each box so the fields start empty.
                txtOldPassword.Attributes["value"] = "";
                txtNewPassword.Attributes["value"] = "";
                txtConfirmPassword.Attributes["value"] = "";

                MPExtender.Hide();

                txtOldPassword.Focus();
            }
           
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    #region Pannel Setting Function

    // Sets all the focus for text boxes on "Enter" key press.
    private void SetCtrlFocus()
    {
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtOldPassword, txtNewPassword);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtNewPassword, txtConfirmPassword);
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtConfirmPassword, btnSave);
    }

    #endregion
    #region Save click
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // The three emptiness checks run before the match check, so a blank confirm box
            // reports a missing value rather than a mismatch.
            if (string.IsNullOrEmpty(txtOldPassword.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter old password !");
 
                txtOldPassword.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtNewPassword.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter new password !");
                txtNewPassword.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtConfirmPassword.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter confirm password !");
                txtConfirmPassword.Focus();
                return;
            }
            if (txtConfirmPassword.Text != txtNewPassword.Text)
            {
                MessageBox.Show(Message.MessageType.Error, "New Password and Confirm Password mismatch !");
                txtNewPassword.Focus();
                return;
            }

            // Checking the old password is left to this call; the page only checks that all fields
            // are filled and that the two new entries match.
            string strResult = TransactionManager.ResetPassword(SessionManager.EmployeeID, txtOldPassword.Text, txtNewPassword.Text);

            // The comparison ignores case through ToUpper, so "success" or "Success" both count.
            // Any other text goes to the error branch and is shown as returned.
            if (strResult.ToUpper() == "SUCCESS")
            {
                txtOldPassword.Attributes["value"] = "";
                txtNewPassword.Attributes["value"] = "";
                txtConfirmPassword.Attributes["value"] = "";

                // Nulling the company name makes the next request redirect to LogIn.aspx, so the
                // user must sign in again with the new password.
                SessionManager.CompanyName = null;
                SessionManager.EmployeeCode = null;
                SessionManager.EmployeeName = null;
                MPExtender.Show();
                btnLogin.Focus();
            }
            else
            {
                MessageBox.Show(Message.MessageType.Error, strResult);
                txtOldPassword.Focus();
            }

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }



    #endregion
    #region Exit button Click
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {

            // This is the target of the popup button shown after a successful change.
            Response.Redirect("~/LogIn.aspx");

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion



}
