/*
 * Lists activities in the language chosen in ddlIdiomas, which is kept in Session["sIdioma"] for
 * the other admin pages. The grid is rebound after each delete, which goes through ATDAL, and
 * whenever the search button is pressed. The master page title is set on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminODLista : System.Web.UI.Page
{
    #region Controles
    protected System.Web.UI.WebControls.Label lblIdioma;
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.TextBox txtBuscar;
    protected System.Web.UI.WebControls.Button btnBuscar;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.GridView grdActividades;
    protected System.Web.UI.WebControls.SqlDataSource dsOD;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            string strIdioma = (string)Session["sIdioma"];

            // ESP, ING and FRA select positions 0, 1 and 2; any other value, null included, keeps
            // the default.
            if (strIdioma == "ESP")
                ddlIdiomas.SelectedIndex = 0;
            if (strIdioma == "ING")
                ddlIdiomas.SelectedIndex = 1;
            if (strIdioma == "FRA")
                ddlIdiomas.SelectedIndex = 2;
        }

        // Set outside the IsPostBack check, so the title is applied on postbacks too.
        Master.Titulo = "Actividades";
    }

    protected void grdActividades_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        lblMensaje.Text = "";

        // The first grid cell must hold the activity id as plain text.
        int ODId = Convert.ToInt32(grdActividades.Rows[e.RowIndex].Cells[0].Text);

        // Borrar la actividad.
        if (ATDAL.BorrarOD(ODId))
            lblMensaje.Text = "Actividad " + ODId + " borrada.";
        else
            lblMensaje.Text = "Falla al borrar la actividad.";

        // ATDAL has already removed the record, so the grid's own delete is cancelled and DataBind
        // refreshes the rows.
        e.Cancel = true;
        grdActividades.DataBind();
    }

    protected void grdActividades_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // This grid reads the id from the ID column; a false confirm result stops the delete
        // postback.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Obtener el LinkButton en la columna Borrar.
            LinkButton lkbDeleteButton = (LinkButton)e.Row.FindControl("lkbBorrar");

            // Agregar el client script al botón Delete.
            lkbDeleteButton.Attributes.Add("onclick", "javascript:return confirm('¿Desea borrar la actividad " + DataBinder.Eval(e.Row.DataItem, "ID") + "?')");
        }
    }
    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["sIdioma"] = ddlIdiomas.SelectedValue;

        lblMensaje.Text = "";
    }
    protected void btnBuscar_Click(object sender, EventArgs e)
    {
        grdActividades.DataBind();
    }
}
