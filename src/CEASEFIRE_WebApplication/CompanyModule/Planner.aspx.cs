/*
 * Lets the signed-in employee add, edit and delete planner events shown in a grid. Grid data comes
 * from InformationManager.GetPlanner for the session's EmployeeID and is cached in view state,
 * together with the EventID picked for editing, so both survive postbacks. Save and Update
 * validate the same three text boxes, build an "Event" row through TransactionManager, and then
 * call ClearControl, SetCtrlFocus and FillGridView in that order to reset the form, rewire
 * Enter-key navigation and reload the grid. A selected EventID switches the form from the Save
 * button to the Update button; clearing it switches back.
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

using CeaseFireLibrary;

public partial class CommonModule_Planner : System.Web.UI.Page
{
    #region Variable Defination
    /// <summary>
    /// View-state keys for the cached planner DataSet and the EventID of the row being edited.
    /// </summary>
    const string kMasterDataSet = "vsMasterDataSet";
    const string kMasterID = "vsMasterID";

    #endregion

    #region Session Variable

    /// <summary>
    /// EventID chosen through the grid's Edit command; Guid.Empty means nothing is selected, which
    /// btnUpdate_Click rejects and ClearControl restores. The getter rebuilds the Guid from its
    /// string form.
    /// </summary>
    private Guid vsMasterID
    {
        get
        {
            if (ViewState[kMasterID] != null)
            {
                return new Guid(ViewState[kMasterID].ToString());
            }
            else
            {
                return Guid.Empty;
            }
        }
        set
        {
            ViewState[kMasterID] = value;
        }
    }
    /// <summary>
    /// Last DataSet loaded by FillGridView; ViewRecord looks rows up in this copy rather than
    /// running a fresh query. The "as" cast yields null if the stored value is not a DataSet.
    /// </summary>
    private DataSet vsMasterDataSet
    {
        get
        {
            if (ViewState[kMasterDataSet] != null)
            {
                return ViewState[kMasterDataSet] as DataSet;
            }
            else
            {
                return null;
            }
        }
        set
        {
            ViewState[kMasterDataSet] = value;
        }
    }
    #endregion
    #region Page Load And SetControl Focus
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
                // First load only: prefill today's date in dd/MM/yyyy form and start in add mode
                // with Save shown.
                txtEventDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                FillGridView();
                htmlSave.Visible = true;
                htmlUpdate.Visible = false;
                txtTitle.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    private void FillGridView()
    {
        try
        {
            vsMasterDataSet = CeaseFireLibrary.InformationManager.GetPlanner(SessionManager.EmployeeID);
            // The grid is bound to the data only when the first table has at least one row;
            // otherwise it is bound to null so it shows no rows.
            if ((vsMasterDataSet != null) && (vsMasterDataSet.Tables.Count > 0) && (vsMasterDataSet.Tables[0].Rows.Count > 0))
            {
                grdMasterView.DataSource = vsMasterDataSet;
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
    /// Chains Enter-key moves from event date to title to description, and from description to
    /// whichever of Save or Update is visible; callers run it after changing button visibility so
    /// the last step targets the right button.
    /// </summary>
    private void SetCtrlFocus()
    {
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtEventDate, txtTitle);
        CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToTxtBox(txtTitle, txtDescription);

        if (htmlSave.Visible)
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToHtmlBtn(txtDescription, htmlSave);
        }
        else
        {
            CeaseFireLibrary.EnterKeyHelper.AddAttributesTxtBoxToHtmlBtn(txtDescription, htmlUpdate);
        }
    }
    /// <summary>
    /// Returns the form to add mode: forgets the selected EventID and empties title and
    /// description. The event date is kept, so consecutive entries reuse it.
    /// </summary>
    private void ClearControl()
    {
        htmlUpdate.Visible = false;
        htmlSave.Visible = true;
        vsMasterID = Guid.Empty;

        txtTitle.Text = string.Empty;
        txtDescription.Text = string.Empty;
        txtTitle.Focus();
    }
    #endregion
    #region Insert, Update, Cancel Event
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Checks run in the order date, title, description; the first empty field gets the
            // error and the focus, and nothing is saved.
            if (string.IsNullOrEmpty(txtEventDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Event Date can not be empty !");
                txtEventDate.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtTitle.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Title !");
                txtTitle.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtDescription.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Description !");
                txtDescription.Focus();
                return;
            }
            DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Event");
            // A new Guid makes each save a new event; title and description are stored
            // upper-cased, so "Meeting" is saved as "MEETING".
            dataRow["EventID"] = Guid.NewGuid();
            dataRow["EventDate"] = CeaseFireLibrary.GenericConversion.ConvertToDateTime(txtEventDate.Text);
            dataRow["Title"] = txtTitle.Text.ToUpper();
            dataRow["Description"] = txtDescription.Text.ToUpper();
            CeaseFireLibrary.TransactionManager.Save(dataRow, "Event");
            MessageBox.Show(Message.MessageType.Success, "Record added successfully !");

            // Reset the form first so SetCtrlFocus sees Save visible again, then reload the grid
            // and its cached DataSet so the new row appears.
            ClearControl();
            SetCtrlFocus();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            // Update needs an EventID set by ViewRecord; after ClearControl or on first load it is
            // Guid.Empty.
            if (vsMasterID == Guid.Empty)
            {
                MessageBox.Show(Message.MessageType.Error, "Please select the record !");
                txtTitle.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtEventDate.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Event Date can not be empty !");
                txtEventDate.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtTitle.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Title !");
                txtTitle.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtDescription.Text))
            {
                MessageBox.Show(Message.MessageType.Error, "Please Check Description !");
                txtDescription.Focus();
                return;
            }
            DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Event");
            // Same row shape as in save, but it keeps the selected EventID so
            // TransactionManager.Update targets the existing event.
            dataRow["EventID"] = vsMasterID;
            dataRow["EventDate"] = CeaseFireLibrary.GenericConversion.ConvertToDateTime(txtEventDate.Text);
            dataRow["Title"] = txtTitle.Text.ToUpper();
            dataRow["Description"] = txtDescription.Text.ToUpper();
            CeaseFireLibrary.TransactionManager.Update(dataRow, "Event");
            MessageBox.Show(Message.MessageType.Success, "Record updated successfully !");

            ClearControl();
            SetCtrlFocus();
            FillGridView();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            ClearControl();
            SetCtrlFocus();
            txtTitle.Focus();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion
    #region GridView Event
    protected void grdMasterView_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Delete")
            {
                // The CommandArgument carries the row's EventID; a value that is not a Guid makes
                // new Guid throw, which the catch below reports.
                Guid Id = new Guid(e.CommandArgument.ToString());
                DataRow dataRow = CeaseFireLibrary.TransactionManager.CreateDataRow("Event");
                dataRow["EventID"] = Id;

                // Only EventID is filled in this row. On success the grid is reloaded and the form
                // cleared, which also drops a selection that may point at the deleted row; a false
                // result only shows the error.
                if (CeaseFireLibrary.TransactionManager.Delete(dataRow, "Event"))
                {
                    MessageBox.Show(Message.MessageType.Success, "Record deleted successfully !");
                    FillGridView();
                    ClearControl();
                    SetCtrlFocus();
                }
                else
                {
                    MessageBox.Show(Message.MessageType.Error, "Please contact to administrator !");
                }
            }
            else if (e.CommandName == "Edit")
            {
                ViewRecord(sender, e);
                SetCtrlFocus();
                txtTitle.Focus();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    /// <summary>
    /// Empty handlers; delete and edit work is done in grdMasterView_RowCommand.
    /// </summary>
    protected void grdMasterView_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

    }
    protected void grdMasterView_RowEditing(object sender, GridViewEditEventArgs e)
    { }
    protected void grdMasterView_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Paging sets the new index and re-queries; with no cached DataSet the page index is
            // left unchanged.
            if (vsMasterDataSet != null)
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
    /// Stores the clicked EventID and copies the matching row of the cached first table into the
    /// form, reading the date from the "Event Date" column, then switches to Update mode. If no row
    /// matches, the form and buttons stay as they were but the EventID is still stored.
    /// </summary>
    private void ViewRecord(object sender, GridViewCommandEventArgs e)
    {
        vsMasterID = new Guid(e.CommandArgument.ToString());
        DataRow[] dr = vsMasterDataSet.Tables[0].Select("[EventID]= '" + vsMasterID + "'");
        if ((dr != null) && (dr.Length > 0))
        {
            txtEventDate.Text = dr[0]["Event Date"].ToString();
            txtTitle.Text = dr[0]["Title"].ToString();
            txtDescription.Text = dr[0]["Description"].ToString();
            txtTitle.Focus();
            htmlSave.Visible = false;
            htmlUpdate.Visible = true;
            SetCtrlFocus();
        }
    }
    #endregion
}
