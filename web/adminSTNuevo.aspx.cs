/*
 * Creates or edits one directory entry, and the "id" request parameter decides the mode on every
 * request. With an id, the record is loaded once, in the language chosen in ddlIdiomas, into the
 * text boxes, the chained location drop-downs and the checkboxes, and Registrar calls ModificarST.
 * Without an id, Registrar calls AgregarST. A logo upload is written to disk first, and only its
 * path is kept in lblLogo, which a later save sends with the other fields. Changing the language
 * reloads the record and the preview link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminSTNuevo : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        // Request.Params searches the query string, form, cookies and server variables, and it is
        // re-read on every postback, so the mode is recomputed each request.
        lblServTurId.Text = Request.Params["id"] == null ? string.Empty : Request.Params["id"];

        if (lblServTurId.Text.Length > 0)
        {
            lblTitulo.Text = "Editar Directorio";
            lnkMostrar.Visible = true;
            try
            {
                if (!Page.IsPostBack)
                {

                    // The preview link carries the id and the current language;
                    // ddlIdiomas_SelectedIndexChanged rebuilds it when the language changes.
                    lnkMostrar.NavigateUrl = "WEBServiciosTuristicosDetalle.aspx?id=" + lblServTurId.Text + "&idioma=" + ddlIdiomas.SelectedValue;
                    lnkMostrar.Target = "_blank";

                    if (lblServTurId.Text.Length > 0)
                        lnkMostrar.Visible = true;
                    else
                        lnkMostrar.Visible = false;

                    cargarInfo();
                }
            }
            catch (Exception ex)
            {
                // Only exceptions from the first load are caught here: the error is logged under
                // the tag "stNueva" and the form shows a generic message.
                ATDAL.AgregarError("stNueva", ex);
                lblMensaje.Text = "Falla al obtener datos";
            }
        }
        else
        {
            lblTitulo.Text = "Crear Directorio";
            lnkMostrar.Visible = false;
        }
    }


    protected void cargarInfo()
    {

        DataTable Data = ATDAL.ObtenerSTPorId(lblServTurId.Text, ddlIdiomas.SelectedValue);

        if (Data.Rows.Count > 0)
        {
            txtNombre.Text = Data.Rows[0]["Nombre"].ToString();

            // Each list is bound and given its value, and then its change handler is called
            // directly to bind the next list, so ddlEstados, ddlRegiones, ddlMunicipios and
            // ddlZonas fill in that order. The handlers ignore the null event args. Assigning a
            // SelectedValue that a non-empty list lacks throws ArgumentOutOfRangeException.
            ddlEstados.DataBind();
            ddlEstados.SelectedValue = Data.Rows[0]["Estado"].ToString();
            ddlEstados_SelectedIndexChanged(ddlEstados, null);

            ddlRegiones.SelectedValue = Data.Rows[0]["Region"].ToString();
            ddlRegiones_SelectedIndexChanged(ddlRegiones, null);

            ddlMunicipios.SelectedValue = Data.Rows[0]["Municipio"].ToString();
            ddlMunicipios_SelectedIndexChanged(ddlMunicipios, null);

            ddlZonas.SelectedValue = Data.Rows[0]["Zona"].ToString();

            // lblST keeps the record's type code; ddlTiposServTur_SelectedIndexChanged overwrites
            // it when another type is picked.
            lblST.Text = Data.Rows[0]["Tipo"].ToString();
            ddlTiposServTur.DataBind();
            if (ddlTiposServTur.Items.Count > 0)
                ddlTiposServTur.SelectedValue = Data.Rows[0]["Tipo"].ToString();

            if (ddlZonas.Items.Count > 0)
                ddlZonas.SelectedValue = Data.Rows[0]["zona"].ToString();

            txtDireccion.Text = Data.Rows[0]["Direccion"].ToString();
            txtAsentamiento.Text = Data.Rows[0]["Asentamiento"].ToString();
            txtCP.Text = Data.Rows[0]["CP"].ToString();
            txtCiudad.Text = Data.Rows[0]["Ciudad"].ToString();
            txtAreaTel1.Text = Data.Rows[0]["Tel1Area"].ToString();
            txtTelefono1.Text = Data.Rows[0]["Telefono1"].ToString();

            txtAreaTel2.Text = Data.Rows[0]["Tel2Area"].ToString();
            txtTelefono2.Text = Data.Rows[0]["Telefono2"].ToString();
            txtTel800.Text = Data.Rows[0]["Tel800"].ToString();
            txtAreaFax.Text = Data.Rows[0]["Faxarea"].ToString();
            txtFax.Text = Data.Rows[0]["Fax"].ToString();
            txtWeb.Text = Data.Rows[0]["Web"].ToString();
            txtEmail.Text = Data.Rows[0]["Email"].ToString();
            // Only restaurants show the two badge checkboxes; for other types they keep
            // their current visibility.
            if (Convert.ToInt32(Data.Rows[0]["Tipo"]) == (int)ATDAL.Categorias.RESTAURANTES)
            {
                chkDistintivoM.Visible = true;
                chkDistintivoM.Checked = Convert.ToBoolean(Data.Rows[0]["distintivoM"]);
                chkDistintivoH.Visible = true;
                chkDistintivoH.Checked = Convert.ToBoolean(Data.Rows[0]["distintivoH"]);
            }

            chkActivo.Checked = Convert.ToBoolean(Data.Rows[0]["Activo"]);

            ddlCategorias.DataBind();
            if (ddlCategorias.Items.Count > 0)
            {
                // The category is selected only when the bound list contains it, so an unlisted
                // category leaves the default item selected instead of throwing.
                if (ddlCategorias.Items.FindByValue(Data.Rows[0]["categoria"].ToString()) != null)
                    ddlCategorias.SelectedValue = Data.Rows[0]["categoria"].ToString();
            }


            // A missing logo arrives as DBNull rather than null, and Convert.ToString turns it
            // into an empty string. lblLogo keeps the path, so a save without a new upload sends
            // the same logo again.
            imgLogo.ImageUrl = Data.Rows[0]["logotipo"] == null ? string.Empty : Convert.ToString(Data.Rows[0]["logotipo"]);
            lblLogo.Text = Data.Rows[0]["logotipo"] == null ? string.Empty : Convert.ToString(Data.Rows[0]["logotipo"]);

            // Records of type ATDAL.Categorias.HOTEL or CABANA get a link to adminHoteles.aspx or
            // adminCabanas.aspx keyed by the same id; every other type hides the link.
            if(Convert.ToInt32(Data.Rows[0]["Tipo"].ToString()) == (int) ATDAL.Categorias.HOTEL)
            {
                hlEditarFicha.NavigateUrl = "adminHoteles.aspx?id=" + lblServTurId.Text;
                hlEditarFicha.Visible = true;
            }
            else if (Convert.ToInt32(Data.Rows[0]["Tipo"].ToString()) == (int)ATDAL.Categorias.CABANA)
            {
                hlEditarFicha.NavigateUrl = "adminCabanas.aspx?id=" + lblServTurId.Text;
                hlEditarFicha.Visible = true;
            }
            else
                hlEditarFicha.Visible = false;
        }
    }

    protected void btnRegistrar_Click(object sender, EventArgs e)
    {
        // Se Agrega
        if (lblServTurId.Text == string.Empty)
        {
            // The boolean result of AgregarST chooses the message. lblServTurId stays empty after
            // an insert, so clicking again adds another record.
            if (ATDAL.AgregarST(ddlTiposServTur.SelectedValue, txtNombre.Text, ddlCategorias.SelectedValue, txtDireccion.Text, txtAsentamiento.Text, ddlMunicipios.SelectedValue, ddlZonas.SelectedValue, txtCiudad.Text, txtCP.Text, txtAreaTel1.Text, txtTelefono1.Text,
                                txtAreaTel2.Text, txtTelefono2.Text, txtTel800.Text, txtAreaFax.Text, txtFax.Text, txtWeb.Text, txtEmail.Text, lblLogo.Text, chkDistintivoM.Checked, chkDistintivoH.Checked, chkActivo.Checked, ddlIdiomas.SelectedValue))
                    lblMensaje.Text = "Servicio Turistico agregado.";
            else
                lblMensaje.Text = "Falla al agregar Servicio Turistico.";
	    }
        else
        {
            // Se Actualiza    
            if (lblServTurId.Text != string.Empty)
                if (ATDAL.ModificarST(lblServTurId.Text, ddlTiposServTur.SelectedValue, txtNombre.Text, ddlCategorias.SelectedValue, txtDireccion.Text, txtAsentamiento.Text, ddlMunicipios.SelectedValue, ddlZonas.SelectedValue, txtCiudad.Text, txtCP.Text, txtAreaTel1.Text, txtTelefono1.Text,
                                txtAreaTel2.Text, txtTelefono2.Text, txtTel800.Text, txtAreaFax.Text, txtFax.Text, txtWeb.Text, txtEmail.Text, lblLogo.Text, chkDistintivoM.Checked, chkDistintivoH.Checked, chkActivo.Checked, ddlIdiomas.SelectedValue))
                    lblMensaje.Text = "Servicio Turistico actualizado.";
                else
                    lblMensaje.Text = "Falla al actualizar Servicio Turistico.";
        }
    }

    private void LimpiarControles()
    {
        txtNombre.Text = txtDireccion.Text = txtAsentamiento.Text = txtCiudad.Text = txtCP.Text =
		         txtAreaTel1.Text = txtTelefono1.Text = txtAreaTel2.Text = txtTelefono2.Text = txtTel800.Text = txtAreaFax.Text = txtFax.Text = txtWeb.Text = txtEmail.Text = string.Empty;
    }

    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Types are rebound before cargarInfo, which selects the record's type only when that list
        // has items. cargarInfo reads ddlIdiomas.SelectedValue, so the record is reloaded in the
        // new language.
        ddlTiposServTur.DataBind();
        cargarInfo();
        lnkMostrar.NavigateUrl = "WEBServiciosTuristicosDetalle.aspx?id=" + lblServTurId.Text + "&idioma=" + ddlIdiomas.SelectedValue;
        lnkMostrar.Target = "_blank";
    }

    protected void ddlEstados_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlRegiones.DataBind();
    }

    protected void ddlRegiones_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlMunicipios.DataBind();
    }

    protected void ddlMunicipios_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlZonas.DataBind();
    }

    protected void lnkFotos_Click(object sender, EventArgs e)
    {
        // Server.Transfer passes the current id to adminFotos.aspx in the query string and stops
        // this page's processing.
        Server.Transfer("adminFotos.aspx?opcion=3&id=" + lblServTurId.Text);
    }

    protected void ddlTiposServTur_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblST.Text = ddlTiposServTur.SelectedValue;

        // Selecting restaurants shows the two badge checkboxes; any other type hides them.
        if (ddlTiposServTur.SelectedValue == ((int)ATDAL.Categorias.RESTAURANTES).ToString())
        {
            chkDistintivoM.Visible = true;
            chkDistintivoH.Visible = true;
        }
        else
        {
            chkDistintivoM.Visible = false;
            chkDistintivoH.Visible = false;
        }
    }


    protected void btnLogo_Click(object sender, EventArgs e)
    {

        string strCarpeta = "logos/";
        lblMensaje.Text = "";
        if (filLogo.PostedFile != null)
        {
            try
            {
                HttpPostedFile myFile = filLogo.PostedFile;
                int nFileLen = myFile.ContentLength;
                // An upload with ContentLength 0 is rejected before anything is written.
                if (nFileLen == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }

                // The whole upload is read into memory with a single Read call sized to its
                // length.
                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                string strArchivo = "logo";
                int nConsecutivo = 1;
                StringBuilder sb = new StringBuilder();
                sb.Append(strArchivo);
                sb.Append("_");
                sb.Append(nConsecutivo);
                sb.Append(".gif");

                // Si el archivo ya existe, busca el siguiente consecutivo de archivo 
                // que no se use.
                while (System.IO.File.Exists(Server.MapPath(strCarpeta + sb.ToString())))
                {
                    nConsecutivo++;
                    sb.Remove(0, sb.Length);
                    sb.Append(strArchivo);
                    sb.Append("_");
                    sb.Append(nConsecutivo);
                    sb.Append(".gif");
                }

                // Crea un nuevo archivo de escritura
                System.IO.FileStream newFile = new System.IO.FileStream(Server.MapPath(strCarpeta + sb.ToString()), System.IO.FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                // The relative path goes to both the preview image and lblLogo. Nothing reaches
                // the database until btnRegistrar_Click sends lblLogo.
                imgLogo.ImageUrl = "logos/" + sb.ToString();
                lblLogo.Text = "logos/" + sb.ToString();

            }
            catch (Exception exc)
            {
                lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                // Disk or stream failures are logged under the tag "Subir Mapa del Lugar", and the
                // previous logo path stays in lblLogo.
                ATDAL.AgregarError("Subir Mapa del Lugar", exc);

            }
        }
    }
}
