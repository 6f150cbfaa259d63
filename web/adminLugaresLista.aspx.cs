/*
 * Lists places for the administrator in the language selected in ddlIdiomas, which is kept in
 * Session["sIdioma"] and shared with the other admin pages. Deleting a row calls ATDAL directly
 * and then rebinds the grid, and the search button only rebinds it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class adminLugaresLista : System.Web.UI.Page
{
    #region Controles
    protected System.Web.UI.WebControls.Label lblIdioma;
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.TextBox txtBuscar;
    protected System.Web.UI.WebControls.Button btnBuscar;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.GridView grdLugares;
    protected System.Web.UI.WebControls.SqlDataSource dsLugares;
    protected System.Web.UI.WebControls.Label lblTitulo;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            // Maps the session code to a list position: ESP is 0, ING is 1 and FRA is 2. Any other
            // value, null included, leaves the list's default selection.
            string strIdioma = (string)Session["sIdioma"];

            if (strIdioma == "ESP")
                ddlIdiomas.SelectedIndex = 0;
            if (strIdioma == "ING")
                ddlIdiomas.SelectedIndex = 1;
            if (strIdioma == "FRA")
                ddlIdiomas.SelectedIndex = 2;

            lblTitulo.Text = "Lista de Lugares";
        }
    }

    protected void grdLugares_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int LugarId = Convert.ToInt32(grdLugares.Rows[e.RowIndex].Cells[0].Text);

        // Borrar el lugar
        if (ATDAL.BorrarLugar(LugarId))
            lblMensaje.Text = "Lugar " + LugarId + " borrado.";
        else
            lblMensaje.Text = "Falla al borrar el lugar.";

        // ATDAL has already removed the record, so the grid's own delete is cancelled and DataBind
        // refreshes the rows instead.
        e.Cancel = true;
        grdLugares.DataBind();
    }

    protected void grdLugares_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // A false result from confirm cancels the postback, so RowDeleting only runs after the
        // user agrees.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Obtener el LinkButton en la columna Borrar.
            LinkButton lkbDeleteButton = (LinkButton)e.Row.FindControl("lkbBorrar");

            // Agregar el client script al botón Delete.
            lkbDeleteButton.Attributes.Add("onclick", "javascript:return confirm('¿Desea borrar el lugar " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");
        }
    }

    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the session value changes here; the admin pages read it on their first load.
        Session["sIdioma"] = ddlIdiomas.SelectedValue;
    }

    protected void btnBuscar_Click(object sender, EventArgs e)
    {
        grdLugares.DataBind();
    }
}
