/*
 * Lets a signed-in employee view and edit their own contact details. Page_Load sends a request
 * with no company name in session to the login page, sets up Enter-key movement, and on first load
 * fills the form from the employee's detail row. btnSave_Click validates the phone fields and
 * writes the edited values into the employee's master row. It then clears the session and shows a
 * popup whose button leads back to login.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using CeaseFireLibrary;

public partial class CommonModule_ProfileSetting : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A missing company name counts as no active login, so the request is sent to the
            // login page before the form is set up.
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }

            SetCtrlFocus();


            MessageBox.Visible = false;

            if (!Page.IsPostBack)
            {
                // This is a fallback. If FillUserDetail finds a row, it overwrites this with the
                // row's User Name; otherwise the session's code name stays.
                txtUserName.Text = SessionManager.EmployeeCodeName ;
                FillUserDetail();

                MPExtender.Hide();

                txtAddress1.Focus();
            }
           
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }

    private void FillUserDetail()
    {
        try
        {
            DataRow dr = InformationManager.GetEmployeeDetail(SessionManager.EmployeeID);

            // A null or empty row leaves every field untouched, so the form stays blank apart from
            // the user name set in Page_Load.
            if (dr != null && dr.ItemArray.Length > 0)
            {
                txtOfficeName.Text = dr["Office Name"].ToString();
                txtUserName.Text = dr["User Name"].ToString();
                txtAddress1.Text = dr["Address1"].ToString();
                txtAddress2.Text = dr["Address2"].ToString();
                txtCity.Text = dr["City"].ToString();
                txtState.Text = dr["State"].ToString();
                txtMobileNo.Text = dr["Mobile No"].ToString();
                txtPhoneNo.Text = dr["Phone No"].ToString();
                txtEmailID.Text = dr["Email"].ToString();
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
        // Each call links one box to the next in form order and ends on the Save button, so
        // repeated Enter presses walk the form from top to bottom.
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtUserName, txtAddress1);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtAddress1, txtAddress2);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtAddress2, txtCity);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtCity, txtState);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtState, txtMobileNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtMobileNo, txtPhoneNo);
        EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtPhoneNo, txtEmailID);
        EnterKeyHelper.AddAttributesTxtBoxToButton(txtEmailID, btnSave);
    }

    #endregion
    #region Save click
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // The checks run in order and stop at the first failure, focusing the box that failed;
            // nothing is written until all three pass.
            if (string.IsNullOrEmpty(txtUserName.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter user name !");
                txtUserName.Focus();
                return;
            }

            if (!Helper.ValidateMobleNo(txtMobileNo.Text, false ))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter valid mobile no. !");
                txtMobileNo.Focus();
                return;
            }


            if (!Helper.ValidatePhoneNo(txtPhoneNo.Text , false))
            {
                MessageBox.Show(Message.MessageType.Error, "Please enter valid phone no. !");
                txtPhoneNo.Focus();
                return;
            }

            // The editable row uses the master table's column names, unlike the display row read
            // in FillUserDetail; office name and user name are not written back.
            DataRow dr = InformationManager.GetEmployeeRow(SessionManager.EmployeeID);

            dr["OfficeMobile"] = txtMobileNo.Text.ToUpper();
            dr["OfficePhone"] = txtPhoneNo.Text.ToUpper();
            dr["OfficeEmailID"] = txtEmailID.Text.ToUpper();
            dr["PresentAdd1"] = txtAddress1.Text.ToUpper();
            dr["PresentAdd2"] = txtAddress2.Text.ToUpper();
            // The city text passes through Helper.GetName before its ID lookup, while the state
            // text is looked up as typed.
            dr["PresentCityID"] = PKMaster.GetCityID(Helper.GetName(txtCity.Text));
            dr["PresentStateID"] = PKMaster.GetStateIDByName(txtState.Text);

            TransactionManager.Update(dr , "EmployeeMaster");

            txtUserName.Text = string.Empty;
            txtMobileNo.Text = string.Empty;
            txtPhoneNo.Text = string.Empty;
            txtEmailID.Text = string.Empty;


            // Clearing the company name makes the next request to either page redirect to
            // LogIn.aspx, so the user must sign in again after saving.
            SessionManager.CompanyName = null;
            SessionManager.EmployeeCode = null;
            SessionManager.EmployeeName = null;
            MPExtender.Show();
            btnLogin.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
            txtUserName.Focus();
        }
    }



    #endregion
    #region Exit button Click
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        try
        {

            Response.Redirect("~/LogIn.aspx");

        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion
}
