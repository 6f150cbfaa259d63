/*
 * Maintains the category list for the type chosen in ddlTiposCategorias. On first load the types
 * are bound, and the selected type then drives the grid query. One set of form fields serves both
 * insert and update, and lblCategoriaId decides which one a save performs. Edit copies a row into
 * the form and delete checks usage before removing. Saves, type changes and deletes that pass the
 * usage check all end in LimpiarControles, which empties the form and rebinds the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminCatCategorias : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Server.Transfer ends this page's processing, so nothing below runs without a "regID"
        // session value.
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            // Types must be bound first: CargaCategorias converts
            // ddlTiposCategorias.SelectedValue, and with no types that value is empty and
            // Convert.ToInt32 throws.
            CargarTiposCategorias();
            CargaCategorias();
        }
    }

    private void CargarTiposCategorias()
    {
        DataTable Data = ATDAL.ObtenerTiposCategorias();

        ddlTiposCategorias.DataTextField="tipo";
        ddlTiposCategorias.DataValueField="id";


        ddlTiposCategorias.DataSource = Data;
        ddlTiposCategorias.DataBind();
    }


    private void CargaCategorias()
    {
        DataTable Data = ATDAL.ObtenerCategorias(Convert.ToInt32(ddlTiposCategorias.SelectedValue));

        grdCategorias.AutoGenerateColumns = false;
        grdCategorias.DataSource = Data;
        grdCategorias.DataBind();
    }

    protected void grdCategorias_RowDataBound(object sender, GridViewRowEventArgs e)
    {
         if (e.Row.RowType == DataControlRowType.DataRow)
         {
              LinkButton lb=(LinkButton)e.Row.FindControl("lkbBorrar");
              // Returning false from confirm cancels the postback, so dismissing the dialog sends
              // no delete to the server.
              lb.Attributes.Add("onclick","javascript:return confirm('¿Desea borrar el Categoria " + DataBinder.Eval(e.Row.DataItem,"id")+"?')" );
         }         
    }

    protected void grdCategorias_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
	    // The id is parsed from the first cell's text, so the grid's first column must show the id
	    // as plain text.
	    int catID = Convert.ToInt32(grdCategorias.Rows[e.RowIndex].Cells[0].Text);
   
	    // Antes de borrar hay que revisar que no se esté usando en un servicio turistico
	    if (ATDAL.SeUsaCategoria(catID))
	    {
		    lblMensaje.Text = " La categoria no puede ser borrada porque está siendo usada en algunos directorios.";
		    e.Cancel = true;
		    return;
        }
	    else
	    {
		    if (ATDAL.BorrarCategorias(catID))
			    lblMensaje.Text = "Categoría " + catID.ToString() + " borrada.";
		    else
		    {
			    lblMensaje.Text = "Falla al borrar el Categoría.";
			    e.Cancel = true;
		    }
        }

	    // Clearing the form keeps the message set above while the grid is rebound.
	    LimpiarControles();
    }

    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
    	lblMensaje.Text = "";
    	// An empty order becomes 999; non-numeric text or a value outside the Int16 range makes
    	// Convert.ToInt16 throw.
    	if (txtOrden.Text == string.Empty)
    		txtOrden.Text = "999";

    	// An id in lblCategoriaId means a row was loaded for editing, and that row is updated;
    	// otherwise a new category is added with the image path "img/na.gif".
    	if (lblCategoriaId.Text.Length > 0)
    		ATDAL.GuardarCategorias(Convert.ToInt32(lblCategoriaId.Text), txtCategoriaEsp.Text, txtCategoriaIng.Text, txtCategoriaFra.Text, "", Convert.ToInt32(ddlTiposCategorias.SelectedValue),Convert.ToInt16(txtOrden.Text));
    	else
    		ATDAL.AgregarCategorias(txtCategoriaEsp.Text, txtCategoriaIng.Text, txtCategoriaFra.Text, "img/na.gif", Convert.ToInt32(ddlTiposCategorias.SelectedValue), Convert.ToInt16(txtOrden.Text));
    	
    	
    		LimpiarControles();
    }

    protected void ddlTiposCategorias_SelectedIndexChanged(object sender, EventArgs e)
    {
    	lblMensaje.Text = "";
    	LimpiarControles();
    }

    private void LimpiarControles()
    {
    	lblCategoriaId.Text = txtCategoriaEsp.Text = txtCategoriaIng.Text = txtCategoriaFra.Text = txtOrden.Text = "";
    	CargaCategorias();
    }
    

    protected void grdCategorias_RowEditing(object sender, GridViewEditEventArgs e)
    {

	    lblMensaje.Text = string.Empty;
	    // The grid never enters edit mode; the row is copied into the form instead. Because
	    // lblCategoriaId is set before the lookup, the next save updates that id even if no row
	    // came back.
	    int catID = Convert.ToInt32(grdCategorias.Rows[e.NewEditIndex].Cells[0].Text);
	    DataTable Data=  ATDAL.ObtenerCategoriasPorId(catID);
        lblCategoriaId.Text = catID.ToString();

	    if (Data.Rows.Count > 0)
	    {
	    	txtCategoriaEsp.Text = Data.Rows[0]["nombreEsp"].ToString();
	    	txtCategoriaIng.Text = Data.Rows[0]["nombreIng"].ToString();
	    	txtCategoriaFra.Text = Data.Rows[0]["nombreFra"].ToString();
	    	txtOrden.Text = Data.Rows[0]["orden"].ToString();
	    }
    }
}
