/*
 * Lists and edits the material catalog for the type picked in ddlTiposMateriales, loading the grid
 * on the first request after the session check. Choosing a row's edit command copies its id into
 * lblMaterialId and its three names into the text boxes. The save button then updates that id, or
 * adds a new material when lblMaterialId is empty. Deleting is refused while ATDAL.SeUsaMaterial
 * reports the material in use. Both save and delete finish in LimpiarControles, which rebinds the
 * grid and clears the form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminCatMateriales : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty regID sends the request to Conexion.aspx, and Server.Transfer ends
        // this page's processing.
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
        {
            Server.Transfer("Conexion.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The grid is bound here only on the first request; on postbacks it is rebound by the
            // handlers that end in LimpiarControles.
            CargaMateriales();
        }
    }
    private void CargaMateriales()
    {
        // Only materials of the currently selected type are loaded, and the selected value must
        // parse as an int or Convert.ToInt32 throws.
        System.Data.DataTable dt = ATDAL.ObtenerMateriales(Convert.ToInt32(ddlTiposMateriales.SelectedValue));
        grdMateriales.AutoGenerateColumns = false;
        grdMateriales.DataSource = dt;
        grdMateriales.DataBind();
    }
    protected void grdMateriales_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lkbBorrar = (LinkButton)e.Row.FindControl("lkbBorrar");
            // The prompt shows the row's id, and a false result from confirm stops the delete
            // postback in the browser.
            lkbBorrar.Attributes.Add("onclick", "javascript:return " +
            "confirm('¿Desea borrar el Matrial " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");

        }
    }
    protected void grdMateriales_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The id is read from the rendered text of the row's first cell, so that column must show
        // the id as plain text.
        int materialId = Convert.ToInt32(grdMateriales.Rows[e.RowIndex].Cells[0].Text);
        //Checa si se usa este material en algun directorio
        if (ATDAL.SeUsaMaterial(materialId))
        {
            lblMensaje.Text = "El material no puede ser borrado porque está siendo usado en algunos directorios.";
            // Cancelling stops the GridView from running its own delete, so the record is only
            // removed through the ATDAL calls below.
            e.Cancel = true;
            return;
        }

        if (ATDAL.BorrarMateriales(materialId))
        {
            lblMensaje.Text = "Material " + materialId.ToString() + " borrado.";
        }
        else
        {
            lblMensaje.Text = "Falla al borrar el Material.";
        }
        // The grid's delete is cancelled on both success and failure, and LimpiarControles then
        // rebinds so a removed row disappears and any edit in progress is dropped.
        e.Cancel = true;
        LimpiarControles();
    }
    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        // lblMaterialId is filled only by grdMateriales_RowEditing and emptied by
        // LimpiarControles, so a non-empty value means an edit.
        if (lblMaterialId.Text.Length > 0)
        {
            ATDAL.GuardarMateriales(Convert.ToInt32(lblMaterialId.Text), txtMaterialEsp.Text, txtMaterialIng.Text, txtMaterialFra.Text, "", Convert.ToInt32(ddlTiposMateriales.SelectedValue));
        }
        else
        {
            ATDAL.AgregarMateriales(txtMaterialEsp.Text, txtMaterialIng.Text, txtMaterialFra.Text, "", Convert.ToInt32(ddlTiposMateriales.SelectedValue));
        }
        LimpiarControles();
    }
    protected void ddlTiposMateriales_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the type drops any edit in progress and reloads the grid for the new type.
        LimpiarControles();
    }
    private void LimpiarControles()
    {
        CargaMateriales();
        // An empty lblMaterialId puts the next save back into add mode.
        lblMaterialId.Text = txtMaterialEsp.Text = txtMaterialIng.Text = txtMaterialFra.Text = "";
    }
    protected void grdMateriales_RowEditing(object sender, GridViewEditEventArgs e)
    {
        lblMensaje.Text = string.Empty;
        int materialId = Convert.ToInt32(grdMateriales.Rows[e.NewEditIndex].Cells[0].Text);
        DataTable dt = ATDAL.ObtenerMaterialesPorId(materialId);
        // The id is set before the lookup is checked, so if no row comes back the text boxes keep
        // whatever they held.
        lblMaterialId.Text = materialId.ToString();
        if (dt.Rows.Count > 0)
        {
            txtMaterialEsp.Text = dt.Rows[0]["nombreEsp"].ToString();
            txtMaterialIng.Text = dt.Rows[0]["nombreIng"].ToString();
            txtMaterialFra.Text = dt.Rows[0]["nombreFra"].ToString();
        }
    }
}
