/*
 * Lists directory types in grdActividades, with a language selector that shares its value with
 * other pages through Session["sIdioma"]. The grid's data source is not assigned in this code; the
 * search button and deletes refresh it by calling DataBind. Each row's delete link asks for
 * confirmation in the browser. A confirmed delete goes through ATDAL.BorrarSTTipo, cancels the
 * grid's own delete and rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminSTTiposLista : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
        {
            Server.Transfer("Conexion.aspx");
        }
        if (!Page.IsPostBack)
        {
            string idioma = (string)Session["sIdioma"];

            // The session values ESP, ING and FRA select items 0, 1 and 2; any other value leaves
            // the default selection.
            if (idioma == "ESP")
            {
                ddlIdiomas.SelectedIndex = 0;
            }
            if (idioma == "ING")
            {
                ddlIdiomas.SelectedIndex = 1;
            }
            if (idioma == "FRA")
            {
                ddlIdiomas.SelectedIndex = 2;
            }
        }
    }
    protected void grdActividades_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        lblMensaje.Text = "";
        // The id is taken from the rendered text of the row's first cell.
        int tipoId = Convert.ToInt32(grdActividades.Rows[e.RowIndex].Cells[0].Text);
        if (ATDAL.BorrarSTTipo(tipoId))
        {
            lblMensaje.Text = "Directorio " + tipoId.ToString() + " borrado.";
        }
        else
        {
            lblMensaje.Text = "Falla al borrar el tipo de Directorio.";
        }
        // The grid's own delete is cancelled and the grid is rebound, so the list reflects the
        // ATDAL result.
        e.Cancel = true;
        grdActividades.DataBind();
    }
    protected void grdActividades_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lkbBorrar = (LinkButton)e.Row.FindControl("lkbBorrar");
            lkbBorrar.Attributes.Add("onclick", "javascript:return " +
            "confirm('¿Desea borrar el tipo de Directorio " + DataBinder.Eval(e.Row.DataItem, "ID") + "?')");

        }
    }
    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the session and message change here; the grid is refreshed by btnBuscar_Click.
        Session["sIdioma"] = ddlIdiomas.SelectedValue;
        lblMensaje.Text = "";
    }
    protected void btnBuscar_Click(object sender, EventArgs e)
    {
        grdActividades.DataBind();
    }
}
