/*
 * Maintains the equipment catalogue for one service type. The grid lists the items of the type
 * chosen in ddlTiposServicios, the three text boxes hold the Spanish, English and French names,
 * and lblEquipamientoId carries the id being edited across postbacks. Editing a row loads it into
 * the form, and saving either updates or creates depending on that label. Saving, deleting and
 * changing the type each end in LimpiarControles, which empties the form and rebinds the grid
 * through CargaServicios. Deletion is refused while ATDAL reports the item in use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class adminCatEquipamiento : System.Web.UI.Page
{
    #region Controles
    protected System.Web.UI.WebControls.Label Label34;
    protected System.Web.UI.WebControls.DropDownList ddlTiposServicios;
    protected System.Web.UI.WebControls.Label Label32;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtServicioEsp;
    protected System.Web.UI.WebControls.TextBox txtServicioIng;
    protected System.Web.UI.WebControls.TextBox txtServicioFra;
    protected System.Web.UI.WebControls.Button btnGuardarServicio;
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.GridView grdServicios;
    protected System.Web.UI.WebControls.Label lblEquipamientoId;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Server.Transfer ends the current request, so nothing after this runs without a non-empty
        // regID in session.
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            CargaServicios();
        }
    }

    /// <summary>
    /// Binds the grid in code from ATDAL rather than through a data source control, so every change
    /// must call this again to refresh the list. An empty service-type selection makes
    /// Convert.ToInt32 throw a FormatException.
    /// </summary>
    private void CargaServicios()
    {
        DataTable dtServicios = ATDAL.ObtenerServiciosEq(Convert.ToInt32(ddlTiposServicios.SelectedValue));

        grdServicios.AutoGenerateColumns = false;
        grdServicios.DataSource = dtServicios;
        grdServicios.DataBind();
    }

    protected void grdServicios_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Returning false from confirm stops the link's postback, so RowDeleting only runs when
        // the user accepts; the id shown comes from the bound row's id column.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Obtener el LinkButton en la columna Borrar.
            LinkButton lkbDeleteButton = (LinkButton)e.Row.FindControl("lkbBorrar");

            // Agregar el client script al botón Delete.
            lkbDeleteButton.Attributes.Add("onclick", "javascript:return confirm('¿Desea borrar el Salón " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");
        }
    }

    protected void grdServicios_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The first grid cell must hold the equipment id as plain text; that text is parsed here.
        int EquipamientoId = Convert.ToInt32(grdServicios.Rows[e.RowIndex].Cells[0].Text);

        if (ATDAL.SeUsaEquipamiento(EquipamientoId))
        {
            lblMensaje.Text = "El equipamiento no puede ser borrado porque está siendo usado en algunos directorios.";
            e.Cancel = true;
            // Returning here skips LimpiarControles, so the grid is not rebound on this path.
            return;
        }
        else
        {
            if (ATDAL.BorrarServiciosEq(EquipamientoId))
                lblMensaje.Text = "Equipamiento " + EquipamientoId + " borrado.";
            else
            {
                lblMensaje.Text = "Falla al borrar el Equipamiento.";
                e.Cancel = true;
            }
        }

        // Clears the form and rebinds the grid, which also drops any cancelled delete state; the
        // message set above stays.
        LimpiarControles();
    }

    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";

        // RowEditing sets the id label, and a non-empty label means the form holds an existing
        // item. LimpiarControles empties the label, so the save after a reset creates a new item.
        if (lblEquipamientoId.Text.Length > 0)
        {
            // Actualizar Equipamiento.
            ATDAL.GuardarServiciosEq(Convert.ToInt32(lblEquipamientoId.Text), txtServicioEsp.Text, txtServicioIng.Text, txtServicioFra.Text, "", Convert.ToInt32(ddlTiposServicios.SelectedValue));

        }
        else
        {
            // Crear Equipamiento.
            ATDAL.AgregarServiciosEq(txtServicioEsp.Text, txtServicioIng.Text, txtServicioFra.Text, "", Convert.ToInt32(ddlTiposServicios.SelectedValue));
        }

        LimpiarControles();
    }
    protected void ddlTiposServicios_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblMensaje.Text = string.Empty;
        LimpiarControles();
    }

    /// <summary>
    /// Also reloads the grid, so every call shows the list for the current service type. lblMensaje
    /// is kept, so the outcome of a delete stays visible.
    /// </summary>
    private void LimpiarControles()
    {
        lblEquipamientoId.Text = txtServicioEsp.Text = txtServicioIng.Text = txtServicioFra.Text = "";

        CargaServicios();
    }

    /// <summary>
    /// Does not set the grid's EditIndex, so rows stay read-only; editing happens in the form,
    /// which btnGuardarSalon_Click saves. If no row is found, the id label is still set and the
    /// text boxes keep their previous contents.
    /// </summary>
    protected void grdServicios_RowEditing(object sender, GridViewEditEventArgs e)
    {
        lblMensaje.Text = string.Empty;

        int EquipamientoId = Convert.ToInt32(grdServicios.Rows[e.NewEditIndex].Cells[0].Text);
        DataTable dtServiciosEq = ATDAL.ObtenerServiciosEqPorId(EquipamientoId);

        lblEquipamientoId.Text = EquipamientoId.ToString();

        if (dtServiciosEq.Rows.Count > 0)
        {
            txtServicioEsp.Text = dtServiciosEq.Rows[0]["nombreEsp"].ToString();
            txtServicioIng.Text = dtServiciosEq.Rows[0]["nombreIng"].ToString();
            txtServicioFra.Text = dtServiciosEq.Rows[0]["nombreFra"].ToString();
        }
    }
}
