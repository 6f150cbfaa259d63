/*
 * Manages the service list filtered by the type selected in ddlTiposServicios. One form serves
 * both insert and update, depending on whether lblServicioId holds an id. Edit copies a row's
 * three names into the form, and delete checks usage first. Saves, type changes and deletes that
 * pass the usage check end in LimpiarControles, which rebinds the grid and empties the form.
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

public partial class adminCatServicios : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            // ddlTiposServicios is not bound in this class, so it must already have a selected
            // item here; an empty SelectedValue makes Convert.ToInt32 throw.
            CargaServicios();
        }
    }

  
    private void CargaServicios()
    {
        DataTable Data = ATDAL.ObtenerServicios(Convert.ToInt32(ddlTiposServicios.SelectedValue));

        grdServicios.AutoGenerateColumns = false;
        grdServicios.DataSource = Data;
        grdServicios.DataBind();
    }

    protected void grdServicios_RowDataBound(object sender, GridViewRowEventArgs e)
    {
         if (e.Row.RowType == DataControlRowType.DataRow)
         {
              LinkButton lb=(LinkButton)e.Row.FindControl("lkbBorrar");
              lb.Attributes.Add("onclick","javascript:return confirm('¿Desea borrar el Servicio " + DataBinder.Eval(e.Row.DataItem,"id")+"?')" );
         }         
    }

    protected void grdServicios_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
	    // The id is parsed from the first cell's text, so the first grid column must show the id
	    // as plain text.
	    int servID = Convert.ToInt32(grdServicios.Rows[e.RowIndex].Cells[0].Text);
   
	    // Antes de borrar hay que revisar que no se esté usando en un servicio turistico
	    if (ATDAL.SeUsaServicio(servID))
	    {
		    lblMensaje.Text = "El servicio no puede ser borrado porque está siendo usado en algunos directorios.";
		    e.Cancel = true;
		    return;
        }
        else
        {
            if (ATDAL.BorrarServicios(servID))
                lblMensaje.Text = "Servicio " + servID.ToString() + " borrado.";
            else
            {
                lblMensaje.Text = "Falla al borrar el Servicio.";
            }
            // The grid's own delete is cancelled whether or not BorrarServicios succeeded; the
            // displayed list reflects the result through the rebind in LimpiarControles.
            e.Cancel = true;
	    }


	    LimpiarControles();
    }

    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
    	lblMensaje.Text = "";
    	// A filled lblServicioId means a row was loaded for editing and is updated; otherwise a
    	// new service is added. Both paths pass an empty string as the fifth argument.
    	if (lblServicioId.Text.Length > 0)
    		ATDAL.GuardarServicios(Convert.ToInt32(lblServicioId.Text), txtServicioEsp.Text, txtServicioIng.Text, txtServicioFra.Text, "",Convert.ToInt32(ddlTiposServicios.SelectedValue));
    	else
    		ATDAL.AgregarServicios(txtServicioEsp.Text, txtServicioIng.Text, txtServicioFra.Text, "", Convert.ToInt32(ddlTiposServicios.SelectedValue));
    	
    	
    	LimpiarControles();
    }

    private void LimpiarControles()
    {
    	CargaServicios();
    	lblServicioId.Text = txtServicioEsp.Text = txtServicioIng.Text = txtServicioFra.Text = "";
    }

    protected void ddlTiposServicios_SelectedIndexChanged(object sender, EventArgs e)
    {
    	LimpiarControles();
    }

    protected void grdServicios_RowEditing(object sender, GridViewEditEventArgs e)
    {
	    
	    lblMensaje.Text = string.Empty;
	    // The grid is not put into edit mode; the names are copied into the form instead.
	    // lblServicioId is set even when no row is found, so the next save updates that id.
	    int servID = Convert.ToInt32(grdServicios.Rows[e.NewEditIndex].Cells[0].Text);
	
	    DataTable Data=  ATDAL.ObtenerServiciosPorId(servID);
	    lblServicioId.Text = servID.ToString();

	    if (Data.Rows.Count > 0)
	    {
	    	txtServicioEsp.Text = Data.Rows[0]["nombreEsp"].ToString();	 
	    	txtServicioIng.Text = Data.Rows[0]["nombreIng"].ToString();	 
	    	txtServicioFra.Text = Data.Rows[0]["nombreFra"].ToString();	    	
	    }
    }
}
