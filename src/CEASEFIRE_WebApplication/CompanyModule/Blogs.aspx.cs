/*
 * An ASP.NET Web Forms page that lets a signed-in company user write, edit, view and delete blog
 * entries, each aimed at a company or an employee. Page_Load sends the user to the login page when
 * the session has no company name. On the first request it fills the grid and sets up the "blogs
 * for" list and its autocomplete. Save and update check the text boxes, turn the autocomplete text
 * into a company or employee ID, and pass a "Blogs" DataRow to TransactionManager. The grid's
 * DataSet and the selected record key are kept in view state, so Edit and View commands can find
 * the row and the form knows whether it is in save or update mode.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class CommonModule_Blogs : System.Web.UI.Page
{
    #region Variable Defination
    /// <summary>
    /// View-state keys for the two properties below; each key must stay distinct or one property
    /// would overwrite the other.
    /// </summary>
    const string kDataSet = "vsDataSet";
    const string kPKID = "vsPKID";

    #endregion

    #region Session Variable

    /// <summary>
    /// Key of the record loaded by Edit or View; Guid.Empty means no record is selected, which
    /// btnUpdate_Click rejects. The getter parses the stored value's text, so it returns a Guid
    /// whatever boxed form view state gives back.
    /// </summary>
    private Guid vsPKID
    {
        get
        {
            if (ViewState[kPKID] != null)
            {
                return new Guid(ViewState[kPKID].ToString());
            }
            else
            {
                return Guid.Empty;
            }
        }
        set
        {
            ViewState[kPKID] = value;
        }
    }
    /// <summary>
    /// Last data bound to the grid, carried in view state across postbacks so ViewRecord can look
    /// up a clicked row without another query; returns null before the first FillGridView.
    /// </summary>
    private DataSet vsDataSet
    {
        get
        {
            if (ViewState[kDataSet] != null)
            {
                return ViewState[kDataSet] as DataSet;
            }
            else
            {
                return null;
            }
        }
        set
        {
            ViewState[kDataSet] = value;
        }
    }

    #endregion
    #region Page Load And SetControl Focus
    /// <summary>
    /// Runs on every request; the redirect comes first so no other page work runs without a company
    /// in session.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (string.IsNullOrEmpty(CeaseFireLibrary.SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }
            // Hidden on each request so a message from an earlier postback does not reappear;
            // handlers show it again as needed.
            MessageBox.Visible = false;
            // One-time setup: on postback the controls keep their state from view state, and
            // calling BindBlogsFor again would add the two list items a second time.
            if (!Page.IsPostBack)
            {
                FillGridView();
                htmlSave.Visible = true;
                htmlUpdate.Visible = false;
                BindBlogsFor();
                txtSubject.Focus();
            }
            // Rewired on every request because the Enter-key chain depends on which controls are
            // enabled and which button is visible right now.
            SetCtrlFocus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Fills the target list with COMPANY and EMPLOYEE, so COMPANY is selected by default, and
    /// points the autocomplete at office suggestions keyed by the session company name.
    /// </summary>
    private void BindBlogsFor()
    {
        try
        {
            ddlBlogsFor.Items.Add(new ListItem("COMPANY", "COMPANY"));
            ddlBlogsFor.Items.Add(new ListItem("EMPLOYEE", "EMPLOYEE"));

            lblBlogs.Text = "Company Name";

            ace_txtBlogsFor.UseContextKey = true;
            ace_txtBlogsFor.ServiceMethod = "GetOfficeByParentOfficeSuggestion";
            ace_txtBlogsFor.ContextKey = CeaseFireLibrary.SessionManager.CompanyName;

            txtBlogsFor.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Loads the current day's blogs for the session employee and stores them in vsDataSet before
    /// binding. When no rows come back it binds null so the grid shows its empty state instead of
    /// stale rows.
    /// </summary>
    private void FillGridView()
    {
        try
        {
            vsDataSet = CeaseFireLibrary.InformationManager.GetBlogsCurrentDateOnly(CeaseFireLibrary.SessionManager.EmployeeID);
            if ((vsDataSet != null) && (vsDataSet.Tables.Count > 0) && (vsDataSet.Tables[0].Rows.Count > 0))
            {
                grdMasterView.DataSource = vsDataSet;
                grdMasterView.DataBind();
            }
            else
            {
                grdMasterView.DataSource = null;
                grdMasterView.DataBind();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Chains the Enter key through the form: category, subject, target list, target text (only
    /// when it is enabled, otherwise straight to the body), body, then whichever of Save or Update
    /// is visible.
    /// </summary>
    private void SetCtrlFocus()
    {
        CeaseFireLibrary.EnterKeyHelper.AddAttributesddlistToTxtBox(ddlBlogCategory, txtSubject);
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToddlist(txtSubject, ddlBlogsFor);
        if (txtBlogsFor.Enabled)
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesddlistToTxtBox(ddlBlogsFor, txtBlogsFor);
            CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtBlogsFor, txtBlogs);
        }
        else
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesddlistToTxtBox(ddlBlogsFor, txtBlogs);
        }

        if (htmlSave.Visible)
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToHtmlBtn(txtBlogs, htmlSave);
        }
        else
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToHtmlBtn(txtBlogs, htmlUpdate);
        }
    }
    /// <summary>
    /// Returns the form to insert mode and clears vsPKID, so a later update cannot reach the record
    /// that was shown before; the two lists keep their current selections.
    /// </summary>
    private void ClearControl()
    {
        htmlUpdate.Visible = false;
        htmlSave.Visible = true;
        vsPKID = Guid.Empty;

        txtSubject.Text = string.Empty;
        txtBlogs.Text = string.Empty;
        txtBlogsFor.Text = string.Empty;
        txtSubject.Focus();
    }
    #endregion
    #region Insert, Update, Cancel Event
    /// <summary>
    /// Checks are done in order (subject, body, target); the first failure shows a message, focuses
    /// that field and returns without saving.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (string.IsNullOrEmpty(txtSubject.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Subject !");
                txtSubject.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtBlogs.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Blogs !");
                txtBlogs.Focus();
                return;
            }
            Guid BlogsForID = Guid.Empty;
            string code;
            // A company or employee target must be named and must resolve: GetCode extracts the
            // code from the autocomplete text, and a Guid.Empty lookup result is treated as "not
            // found".
            if ((ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY") || (ddlBlogsFor.SelectedValue.ToUpper() == "EMPLOYEE"))
            {
                if (string.IsNullOrEmpty(txtBlogsFor.Text))
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Blogs For !");
                    txtBlogsFor.Focus();
                    return;
                }
                code = CeaseFireLibrary.Helper.GetCode(txtBlogsFor.Text);
                if (ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY")
                {
                    BlogsForID = CeaseFireLibrary.PKMaster.GetCompanyID(code);
                }
                else
                {
                    BlogsForID = CeaseFireLibrary.PKMaster.GetEmployeeID(code);
                }
                if (BlogsForID == Guid.Empty)
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Blogs For !");
                    txtBlogsFor.Focus();
                    return;
                }
            }

            // A new Guid becomes the record key; the category, target type, subject and body are
            // all stored upper-cased. BlogsForID is written only when it was resolved, otherwise
            // the column keeps whatever the created row holds.
            DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Blogs");
            dataRow["BlogsID"] = Guid.NewGuid();
            dataRow["BlogsCategory"] = ddlBlogCategory.SelectedValue.ToUpper();
            dataRow["BlogsFor"] = ddlBlogsFor.SelectedValue.ToUpper();
            if (BlogsForID != Guid.Empty)
            {
                dataRow["BlogsForID"] = BlogsForID;
            }
            dataRow["Subject"] = txtSubject.Text.ToUpper();
            dataRow["Blogs"] = txtBlogs.Text.ToUpper();
            CeaseFireLibrary.TransactionManager.Save(dataRow, "Blogs");
            MessageBox.Show(Message.MessageType.Success, "Record added successfully !");

            // Reset comes before SetCtrlFocus because ClearControl makes Save visible again, and
            // the Enter-key chain must end on that button; the grid is then reloaded to show the
            // new record.
            ClearControl();
            SetCtrlFocus();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Same checks as save, but a record must first be chosen through Edit, and vsPKID is reused as
    /// the key so the existing row is replaced.
    /// </summary>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            if (vsPKID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please select the record !");
                txtBlogs.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtSubject.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Subject !");
                txtSubject.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtBlogs.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Blogs !");
                txtBlogs.Focus();
                return;
            }
            Guid BlogsForID = Guid.Empty;
            string code;
            if ((ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY") || (ddlBlogsFor.SelectedValue.ToUpper() == "EMPLOYEE"))
            {
                if (string.IsNullOrEmpty(txtBlogsFor.Text))
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Blogs For !");
                    txtBlogsFor.Focus();
                    return;
                }
                code = string.Empty;
                if (ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY")
                {
                    code = CeaseFireLibrary.Helper.GetCode(txtBlogsFor.Text);
                    BlogsForID = CeaseFireLibrary.PKMaster.GetCompanyID(code);
                }
                else
                {
                    BlogsForID = CeaseFireLibrary.PKMaster.GetEmployeeID(CeaseFireLibrary.Helper.GetCode(txtBlogsFor.Text));
                }
                if (BlogsForID == Guid.Empty)
                {
                    MessageBox.Show(Message.MessageType.Error, "Please Check Blogs For !");
                    txtBlogsFor.Focus();
                    return;
                }
            }
            DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Blogs");
            dataRow["BlogsID"] = vsPKID;
            dataRow["BlogsCategory"] = ddlBlogCategory.SelectedValue.ToUpper();
            dataRow["BlogsFor"] = ddlBlogsFor.SelectedValue.ToUpper();
            if (BlogsForID != Guid.Empty)
            {
                dataRow["BlogsForID"] = BlogsForID;
            }
            dataRow["Subject"] = txtSubject.Text.ToUpper();
            // Unlike save, the body text is stored exactly as typed.
            dataRow["Blogs"] = txtBlogs.Text;
            CeaseFireLibrary.TransactionManager.Update(dataRow, "Blogs");
            MessageBox.Show(Message.MessageType.Success, "Record added successfully !");

            // Same reset sequence as after a save, leaving the form in insert mode.
            ClearControl();
            SetCtrlFocus();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Besides clearing the form, re-enables the inputs that View mode disabled.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        ClearControl();
        SetCtrlFocus();
        DisableEnable(true);
        txtSubject.Focus();
    }
    #endregion
    #region GridView Event
    /// <summary>
    /// CommandArgument carries the row's BlogsID as text. Delete sends a row holding only that key,
    /// Edit loads the record into editable fields, and View loads it read-only with Update hidden
    /// and the inputs disabled.
    /// </summary>
    protected void grdMasterView_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Delete")
            {
                // A malformed argument makes the Guid constructor throw, and the catch below
                // reports it.
                Guid Id = new Guid(e.CommandArgument.ToString());
                DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Blogs");
                dataRow["BlogsID"] = Id;

                // Delete reports success as a bool; only on true is the grid reloaded and the form
                // reset.
                if (CeaseFireLibrary.TransactionManager.Delete(dataRow, "Blogs"))
                {
                    MessageBox.Show(Message.MessageType.Success, "Record deleted successfully !");
                    FillGridView();
                    ClearControl();
                    DisableEnable(true);
                    SetCtrlFocus();
                    txtSubject.Focus();
                }
                else
                {
                    MessageBox.Show(Message.MessageType.Error, "Please contact to administrator !");
                }
            }
            else if (e.CommandName == "Edit")
            {
                ViewRecord(e);
                DisableEnable(true);
                SetCtrlFocus();
                txtSubject.Focus();
            }
            else if (e.CommandName == "View")
            {
                ViewRecord(e);
                htmlUpdate.Visible = false;
                SetCtrlFocus();
                DisableEnable(false);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Kept even though empty: GridView raises RowDeleting for a "Delete" command and throws when
    /// that event has no handler.
    /// </summary>
    protected void grdMasterView_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

    }
    /// <summary>
    /// Kept for the same reason, for the "Edit" command's RowEditing event.
    /// </summary>
    protected void grdMasterView_RowEditing(object sender, GridViewEditEventArgs e)
    { }
    /// <summary>
    /// The new page index is set before FillGridView queries and binds the data again.
    /// </summary>
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            if (vsDataSet != null)
            {
                grdMasterView.PageIndex = e.NewPageIndex;
                FillGridView();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    protected void grdMasterView_RowCreated(object sender, GridViewRowEventArgs e)
    { }
    /// <summary>
    /// Finds the clicked record in vsDataSet by BlogsID and copies it into the form. The grid data
    /// uses display column names ("Blogs Category", "Blogs For", "Company/User Name"), which differ
    /// from the column names used when saving.
    /// </summary>
    private void ViewRecord(GridViewCommandEventArgs e)
    {
        vsPKID = new Guid(e.CommandArgument.ToString());
        // The GUID is quoted in the filter string, so it is compared as text in its standard
        // hyphenated form.
        DataRow[] dr = vsDataSet.Tables[0].Select("[BlogsID]= '" + vsPKID + "'");
        if ((dr != null) && (dr.Length > 0))
        {
            // Lists are matched by upper-cased item text; if the stored value has no matching
            // item, the current selection stays as it is.
            if (ddlBlogCategory.Items.FindByText(dr[0]["Blogs Category"].ToString().ToUpper()) != null)
            {
                ddlBlogCategory.SelectedIndex = ddlBlogCategory.Items.IndexOf(ddlBlogCategory.Items.FindByText(dr[0]["Blogs Category"].ToString().ToUpper()));
            }
            txtSubject.Text = dr[0]["Subject"].ToString();
            if (ddlBlogsFor.Items.FindByText(dr[0]["Blogs For"].ToString().ToUpper()) != null)
            {
                ddlBlogsFor.SelectedIndex = ddlBlogsFor.Items.IndexOf(ddlBlogsFor.Items.FindByText(dr[0]["Blogs For"].ToString().ToUpper()));
            }
            txtBlogsFor.Text = dr[0]["Company/User Name"].ToString();
            txtBlogs.Text = dr[0]["Blogs"].ToString();
            htmlSave.Visible = false;
            htmlUpdate.Visible = true;
            // Label and autocomplete follow the target type. For COMPANY the text is replaced with
            // the session company name; for any other value the autocomplete switches to active
            // users of the session company ID.
            if (ddlBlogsFor.SelectedValue.ToUpper() == "ALL")
            {
                lblBlogs.Text = "Company/User Name";
            }
            else if (ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY")
            {
                lblBlogs.Text = "Company Name";
                txtBlogsFor.Text = CeaseFireLibrary.SessionManager.CompanyName;
            }
            else
            {
                lblBlogs.Text = "User Name";
                ace_txtBlogsFor.UseContextKey = true;
                ace_txtBlogsFor.ContextKey = CeaseFireLibrary.SessionManager.CompanyID.ToString();
                ace_txtBlogsFor.ServiceMethod = "GetActiveUserByOfficeSuggestion";
            }
            SetCtrlFocus();
        }
    }
    /// <summary>
    /// Target text is cleared first so a name typed for one type does not carry over to another.
    /// COMPANY fills in the session company and locks the box; other values unlock it and point the
    /// autocomplete at users.
    /// </summary>
    protected void ddlBlogsFor_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            txtBlogsFor.Text = string.Empty;
            if (ddlBlogsFor.SelectedValue.ToUpper() == "ALL")
            {
                lblBlogs.Text = "Company/User Name";
                txtBlogs.Focus();
                txtBlogsFor.Enabled = false;
            }
            else if (ddlBlogsFor.SelectedValue.ToUpper() == "COMPANY")
            {
                txtBlogsFor.Enabled = true;
                lblBlogs.Text = "Company Name";
                txtBlogsFor.Text = CeaseFireLibrary.SessionManager.CompanyName;
                txtBlogsFor.Enabled = false;
            }
            else
            {
                txtBlogsFor.Enabled = true;
                lblBlogs.Text = "User Name";
                ace_txtBlogsFor.UseContextKey = true;
                ace_txtBlogsFor.ContextKey = CeaseFireLibrary.SessionManager.CompanyID.ToString();
                ace_txtBlogsFor.ServiceMethod = "GetActiveUserByOfficeSuggestion";
                SetCtrlFocus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Toggles all five inputs together; the Save and Update buttons are not touched here.
    /// </summary>
    private void DisableEnable(bool flag)
    {
        ddlBlogCategory.Enabled = flag;
        ddlBlogsFor.Enabled = flag;
        txtBlogsFor.Enabled = flag;
        txtSubject.Enabled = flag;
        txtBlogs.Enabled = flag;
    }
    #endregion
}
