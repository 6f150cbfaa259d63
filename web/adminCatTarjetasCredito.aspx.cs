/*
 * Manages the unfiltered list of credit cards, each with a single name. A save inserts or updates
 * depending on whether lblTarjetasCreditoId holds an id, and edit copies the row's name into the
 * text box. Delete first checks whether the card is in use. Saves, drop-down changes and deletes
 * that pass that check finish in LimpiarControles, which rebinds the grid and clears the form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class adminCatTarjetasCredito : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            CargaTarjetasCredito();
        }
    }

    private void CargaTarjetasCredito()
    {
        DataTable Data = ATDAL.ObtenerTarjetasCredito();

        grdTarjetasCredito.AutoGenerateColumns = false;
        grdTarjetasCredito.DataSource = Data;
        grdTarjetasCredito.DataBind();
    }

    protected void grdTarjetasCredito_RowDataBound(object sender, GridViewRowEventArgs e)
    {
         if (e.Row.RowType == DataControlRowType.DataRow)
         {
             (e.Row.FindControl("lkbBorrar") as LinkButton).Attributes.Add("onclick", "javascript:return confirm('¿Desea borrar la Tarjeta de Crédito " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");
         }         
    }

    protected void grdTarjetasCredito_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
	    // The id is parsed from the first cell's text, so the grid's first column must show the id
	    // as plain text.
	    int tarjID = Convert.ToInt32(grdTarjetasCredito.Rows[e.RowIndex].Cells[0].Text);
   
	    // Antes de borrar hay que revisar que no se esté usando en un servicio turistico
	    if (ATDAL.SeUsaTarjetaCredito(tarjID))
	    {
		    lblMensaje.Text = "La tarjeta de crédito no puede ser borrada porque está siendo usada en algunos directorios.";
		    e.Cancel = true;
		    return;
        }
	    else
	    {
		    if (ATDAL.BorrarTarjetasCredito(tarjID))
			    lblMensaje.Text = "Tarjeta de Crédito " + tarjID.ToString() + " borrada.";
		    else
		    {
			    lblMensaje.Text = "Falla al borrar la Tarjeta de Crédito.";
			    e.Cancel = true;
		    }
        }

	    LimpiarControles();
    }

    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
    	lblMensaje.Text = "";

    	// An id in the label means a card was loaded by grdTarjetasCredito_RowEditing and is
    	// renamed; otherwise a new card is added with the typed name.
    	if (lblTarjetasCreditoId.Text.Length > 0)
    		ATDAL.GuardarTarjetasCredito(Convert.ToInt32(lblTarjetasCreditoId.Text), txtTarjetasCredito.Text);
    	else
    		ATDAL.AgregarTarjetasCredito(txtTarjetasCredito.Text);
    	
    	
    	LimpiarControles();
    }

    protected void ddlTiposTarjetasCredito_SelectedIndexChanged(object sender, EventArgs e)
    {
    	// This only clears the form and rebinds; the grid query takes no value from this
    	// drop-down.
    	LimpiarControles();
    }

    private void LimpiarControles()
    {
		CargaTarjetasCredito();
		lblTarjetasCreditoId.Text = txtTarjetasCredito.Text = "";
    }
    

    protected void grdTarjetasCredito_RowEditing(object sender, GridViewEditEventArgs e)
    {

	    lblMensaje.Text = string.Empty;
	    int tarjID = Convert.ToInt32(grdTarjetasCredito.Rows[e.NewEditIndex].Cells[0].Text);
	    // The id is stored before the lookup, so even when no row comes back, the next save
	    // updates this id.
	    lblTarjetasCreditoId.Text = tarjID.ToString();

        DataTable Data=  ATDAL.ObtenerTarjetasCreditoPorId(tarjID);

	    if (Data.Rows.Count > 0)
	    {
	    	txtTarjetasCredito.Text = Data.Rows[0]["nombre"].ToString();
	    }
    }
}
