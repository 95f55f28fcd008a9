/*
 * Shows the holiday list for one year in a grid and lets the user step to the next or previous
 * year. The year on display is kept only in lblYear's text, which the two year links read to
 * choose the next year to load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CeaseFireLibrary;

public partial class CommonModule_HolidayList : System.Web.UI.Page
{
    
    #region Page Load And SetControl Focus
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (string.IsNullOrEmpty(SessionManager.CompanyName))
            {
                Response.Redirect("~/LogIn.aspx");
            }
            MessageBox.Visible = false;
            if (!Page.IsPostBack)
            {
                FillHolidayList(System.DateTime.Now.Year);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    private void FillHolidayList(int Year)
    {
        try
        {
            grdHoliday.DataSource = CeaseFireLibrary.InformationManager.GetHolidayList(Year);
            grdHoliday.DataBind();
            // lblYear is set after binding, so if loading throws, the label keeps the previous
            // year and the next click steps from that.
            lblYear.Text = Year.ToString();
        }
        catch (Exception ex)
        {
            MessageBox.Show(Message.MessageType.Error, ex.Message);
        }
    }
    #endregion

    #region Insert, Update, Cancel Event
    protected void btnSave_Click(object sender, EventArgs e)
    {
    }
    #endregion

    protected void lnkNextYear_ServerClick(object sender, EventArgs e)
    {
        // An empty label falls back to the current year; otherwise the shown year plus one is
        // loaded, so a label of N loads N+1.
        if (string.IsNullOrEmpty(lblYear.Text))
        {
            FillHolidayList(System.DateTime.Now.Year + 1);
        }
        else
        {
            FillHolidayList(GenericConversion.ConvertToInt32(lblYear.Text) + 1);
        }
    }
    protected void lnkPreviousYear_ServerClick(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(lblYear.Text))
        {
            FillHolidayList(System.DateTime.Now.Year - 1);
        }
        else
        {
            FillHolidayList(GenericConversion.ConvertToInt32(lblYear.Text) - 1);
        }
    }
}
