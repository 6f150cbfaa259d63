/*
 * Creates or edits one place in one language. On first load, an id in the request parameters puts
 * the page in edit mode: the id is kept in lblLugarId across postbacks and CargarDatosLugar fills
 * the form from ATDAL, while an empty label means the next save inserts. The state, region and
 * municipality lists cascade through DataBind calls. Uploading a map saves the file under fotos/
 * and puts its path in imgMapa.ImageUrl, which btnRegistrar_Click stores with the place. Changing
 * language reloads an edited place in that language.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class adminLugaresNuevo : System.Web.UI.Page
{
    #region Controles
    protected System.Web.UI.WebControls.Label lblIdioma;
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected System.Web.UI.WebControls.Image imgMapa;
    protected System.Web.UI.WebControls.Label lblNombreLugar;
    protected System.Web.UI.WebControls.TextBox txtNombreLugar;
    protected System.Web.UI.WebControls.Label lblMapa;
    protected System.Web.UI.WebControls.FileUpload filMapa;
    protected System.Web.UI.WebControls.Button btnMapa;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lblUbicacion;
    protected System.Web.UI.WebControls.TextBox txtUbicacion;
    protected System.Web.UI.WebControls.Label lblDireccion;
    protected System.Web.UI.WebControls.TextBox txtDireccion;
    protected System.Web.UI.WebControls.Label lblAsentamiento;
    protected System.Web.UI.WebControls.TextBox txtAsentamiento;
    protected System.Web.UI.WebControls.Label lblEstado;
    protected System.Web.UI.WebControls.DropDownList ddlEstados;
    protected System.Web.UI.WebControls.Label lblRegion;
    protected System.Web.UI.WebControls.DropDownList ddlRegiones;
    protected System.Web.UI.WebControls.Label lblMunicipio;
    protected System.Web.UI.WebControls.DropDownList ddlMunicipios;
    protected System.Web.UI.WebControls.Label lblCP;
    protected System.Web.UI.WebControls.TextBox txtCP;
    protected System.Web.UI.WebControls.Label lblTelefono1;
    protected System.Web.UI.WebControls.TextBox txtAreaTel1;
    protected System.Web.UI.WebControls.TextBox txtTel1;
    protected System.Web.UI.WebControls.Label lblTelefono2;
    protected System.Web.UI.WebControls.TextBox txtAreaTel2;
    protected System.Web.UI.WebControls.TextBox txtTel2;
    protected System.Web.UI.WebControls.Label lblWeb;
    protected System.Web.UI.WebControls.TextBox txtWeb;
    protected System.Web.UI.WebControls.Label lblEmail;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtOrden;
    protected System.Web.UI.WebControls.CheckBox chkActivo;
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.Button btnRegistrar;
    protected System.Web.UI.WebControls.Label lblLugarId;
    protected System.Web.UI.WebControls.SqlDataSource dsEstados;
    protected System.Web.UI.WebControls.SqlDataSource dsMunicipios;
    protected System.Web.UI.WebControls.SqlDataSource dsRegiones;
    protected System.Web.UI.WebControls.Label lblMapas;
    protected System.Web.UI.WebControls.Label lblTitulo;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Server.Transfer ends the request, so the rest of the page never runs without a session.
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            // Request.Params looks in the query string, form, cookies and server variables; a
            // non-numeric id makes Convert.ToInt32 below throw.
            string strId = (Request.Params["id"] == null) ? string.Empty : Request.Params["id"].ToString();

            string strIdioma = (string)Session["sIdioma"];

            // ESP, ING and FRA select positions 0, 1 and 2. Any other session value keeps the
            // default, which CargarDatosLugar then uses as the language.
            if (strIdioma == "ESP")
                ddlIdiomas.SelectedIndex = 0;
            if (strIdioma == "ING")
                ddlIdiomas.SelectedIndex = 1;
            if (strIdioma == "FRA")
                ddlIdiomas.SelectedIndex = 2;

            if (strId != string.Empty)
            {
                lblLugarId.Text = strId;

                CargarDatosLugar(Convert.ToInt32(strId));

                lblTitulo.Text = "Editar Lugar";
            }
            else
            {
                lblTitulo.Text = "Crear Lugar";
            }
        }
    }

    /// <summary>
    /// Reads the place in the language selected in ddlIdiomas and copies each column into its
    /// control. When no row comes back nothing changes, not even the button text.
    /// </summary>
    private void CargarDatosLugar(int lugarId)
    {
        DataTable dtLugares = ATDAL.ObtenerLugarPorId(lugarId, ddlIdiomas.SelectedValue);

        if (dtLugares.Rows.Count > 0)
        {
            lblLugarId.Text = lugarId.ToString();
            // Convert.ToString returns an empty string for a DBNull column, so empty database
            // fields show as blank text boxes.
            txtNombreLugar.Text = (dtLugares.Rows[0]["lugar"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["lugar"]);
            txtDireccion.Text = (dtLugares.Rows[0]["direccion"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["direccion"]);
            txtAsentamiento.Text = (dtLugares.Rows[0]["asentamiento"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["asentamiento"]);
            imgMapa.ImageUrl = (dtLugares.Rows[0]["mapa"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["mapa"]);

            // State, region and municipality must be set in this order: each list is rebound from
            // its parent's selection before its own value can be chosen, otherwise the saved value
            // would not be among the items. The state list itself is bound first.
            ddlEstados.DataBind();
            // Setting SelectedValue to an id that is not among the bound items throws
            // ArgumentOutOfRangeException.
            ddlEstados.SelectedValue = (dtLugares.Rows[0]["estadoId"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["estadoId"]);
            // The change handlers are called directly with null event arguments, which they do not
            // read, so that the dependent list is rebound.
            ddlEstados_SelectedIndexChanged(ddlEstados, null);
            ddlRegiones.SelectedValue = (dtLugares.Rows[0]["regionId"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["regionId"]);
            ddlRegiones_SelectedIndexChanged(ddlRegiones, null);
            ddlMunicipios.SelectedValue = (dtLugares.Rows[0]["municipioId"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["municipioId"]);
            txtCP.Text = (dtLugares.Rows[0]["cp"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["cp"]);
            txtAreaTel1.Text = (dtLugares.Rows[0]["telArea1"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["telArea1"]);
            txtTel1.Text = (dtLugares.Rows[0]["telefono1"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["telefono1"]);
            txtAreaTel2.Text = (dtLugares.Rows[0]["telArea2"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["telArea2"]);
            txtTel2.Text = (dtLugares.Rows[0]["telefono2"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["telefono2"]);
            txtUbicacion.Text = (dtLugares.Rows[0]["ubicacion"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["ubicacion"]);
            txtWeb.Text = (dtLugares.Rows[0]["web"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["web"]);
            txtEmail.Text = (dtLugares.Rows[0]["email"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["email"]);
            txtOrden.Text = (dtLugares.Rows[0]["orden"] == null) ? string.Empty : Convert.ToString(dtLugares.Rows[0]["orden"]);
            // The cast needs activo to be a non-null boolean; DBNull here throws
            // InvalidCastException.
            chkActivo.Checked = (bool)dtLugares.Rows[0]["activo"];

            // Only the caption changes; the choice between insert and update is made from
            // lblLugarId.
            btnRegistrar.Text = "Actualizar";
        }
    }

    /// <summary>
    /// An empty lblLugarId inserts, and any other value updates that id. On success Server.Transfer
    /// goes to the list page, so the failure message only appears when ATDAL returns false. A
    /// municipality must be selected, because an empty value makes Convert.ToInt32 throw. A missing
    /// usuarioId session value converts to 0.
    /// </summary>
    protected void btnRegistrar_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";

        if (lblLugarId.Text == string.Empty)
        {
            // The map path saved is whatever imgMapa.ImageUrl holds, as set by CargarDatosLugar or
            // btnMapa_Click.
            if (ATDAL.AgregarLugar(Convert.ToInt32(ddlMunicipios.SelectedValue), Convert.ToInt32(Session["usuarioId"]), txtNombreLugar.Text, txtDireccion.Text, txtAsentamiento.Text, txtCP.Text, txtAreaTel1.Text, txtTel1.Text, txtAreaTel2.Text, txtTel2.Text, txtUbicacion.Text, txtWeb.Text, txtEmail.Text, ddlIdiomas.SelectedValue, imgMapa.ImageUrl, txtOrden.Text, chkActivo.Checked))
                Server.Transfer("adminLugaresLista.aspx");
            else
                lblMensaje.Text = "Falla al gregar el lugar.";
        }
        else
        {
            if (ATDAL.ActualizarLugar(Convert.ToInt32(lblLugarId.Text), Convert.ToInt32(ddlMunicipios.SelectedValue), Convert.ToInt32(Session["usuarioId"]), txtNombreLugar.Text, txtDireccion.Text, txtAsentamiento.Text, txtCP.Text, txtAreaTel1.Text, txtTel1.Text, txtAreaTel2.Text, txtTel2.Text, txtUbicacion.Text, txtWeb.Text, txtEmail.Text, ddlIdiomas.SelectedValue, imgMapa.ImageUrl, txtOrden.Text, chkActivo.Checked))
                Server.Transfer("adminLugaresLista.aspx");
            else
                lblMensaje.Text = "Falla al actualizar el lugar.";
        }
    }

    /// <summary>
    /// Rebinds the region list so it follows the state now selected.
    /// </summary>
    protected void ddlEstados_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlRegiones.DataBind();
    }

    /// <summary>
    /// Rebinds the municipality list so it follows the region now selected.
    /// </summary>
    protected void ddlRegiones_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlMunicipios.DataBind();
    }

    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["sIdioma"] = ddlIdiomas.SelectedValue;

        // In edit mode the place is reloaded in the new language. The form, including any unsaved
        // edits, is overwritten only if a row exists in that language.
        if (lblLugarId.Text != string.Empty)
            CargarDatosLugar(Convert.ToInt32(lblLugarId.Text));
    }

    /// <summary>
    /// Moves the file shown in imgMapa into fotos/ under the first free name mapa_N.jpg, counting N
    /// from 1, and points imgMapa at it; if the current file does not exist, nothing happens. With
    /// mapa_1.jpg and mapa_2.jpg present, the file becomes mapa_3.jpg. Any failure writes a retry
    /// message straight to the response and is logged through ATDAL.AgregarError.
    /// </summary>
    private void MoverMapa()
    {
        try
        {
            if (File.Exists(Server.MapPath(imgMapa.ImageUrl)))
            {

                string strPath = @"fotos/";

                int intContador = 1;

                StringBuilder sbArchivo = new StringBuilder();

                sbArchivo.Append("mapa_");
                sbArchivo.Append(intContador);
                sbArchivo.Append(".jpg");

                // Verificar si el archivo existe.
                while (File.Exists(Server.MapPath(strPath + sbArchivo.ToString())))
                {
                    intContador++;
                    sbArchivo.Remove(0, sbArchivo.Length);

                    sbArchivo.Append("mapa_");
                    sbArchivo.Append(intContador);
                    sbArchivo.Append(".jpg");
                }

                File.Move(Server.MapPath(imgMapa.ImageUrl), Server.MapPath(strPath + sbArchivo.ToString()));

                imgMapa.ImageUrl = strPath + sbArchivo.ToString();
            }
        }
        catch (Exception ex)
        {
            Response.Write("Intenta cargar nuevamente el mapa.");
            ATDAL.AgregarError("LugaresNuevo", ex);
        }
    }

    /// <summary>
    /// Writes the uploaded map to disk before the place itself is saved, so the file exists even if
    /// the place is never registered. Each upload gets the first free name fotos/mapa_N.gif,
    /// whatever its original format: with mapa_1.gif present, the next upload is mapa_2.gif.
    /// </summary>
    protected void btnMapa_Click(object sender, EventArgs e)
    {
        string strPath = @"fotos/";

        lblMensaje.Text = "";

        // Leer el archivo.
        if (filMapa.PostedFile != null)
        {
            try
            {
                HttpPostedFile MyFile = filMapa.PostedFile;

                int Len = MyFile.ContentLength;

                // A zero-length upload stops here with a message.
                if (Len == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }

                byte[] Input = new Byte[Len];
                MyFile.InputStream.Read(Input, 0, Len);

                string sTempArchivo = "mapa";
                int intContador = 1;

                StringBuilder sbArchivo = new StringBuilder();

                sbArchivo.Append(sTempArchivo);
                sbArchivo.Append("_");
                sbArchivo.Append(intContador);
                sbArchivo.Append(".gif");

                // Verificar si el archivo existe.
                while (File.Exists(Server.MapPath(strPath + sbArchivo.ToString())))
                {
                    intContador++;
                    sbArchivo.Remove(0, sbArchivo.Length);

                    sbArchivo.Append(sTempArchivo);
                    sbArchivo.Append("_");
                    sbArchivo.Append(intContador);
                    sbArchivo.Append(".gif");
                }

                // FileMode.Create would replace an existing file, but the loop above has already
                // chosen a name that was free when checked.
                FileStream fs1 = new FileStream(Server.MapPath(strPath + sbArchivo.ToString()), System.IO.FileMode.Create);
                fs1.Write(Input, 0, Input.Length);
                fs1.Close();

                // The path is relative to the page. imgMapa.ImageUrl is the value passed to ATDAL
                // on save, while lblMapas only displays it.
                imgMapa.ImageUrl = @"fotos/" + sbArchivo.ToString();

                lblMapas.Text = @"fotos/" + sbArchivo.ToString();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                ATDAL.AgregarError("Subir Mapa del Lugar", ex);
            }
        }
    }

    /// <summary>
    /// Returns the form to create mode: clearing lblLugarId makes the next save an insert, and the
    /// map is reset to fotos/mapa.gif.
    /// </summary>
    private void LimpiarControles()
    {
        lblLugarId.Text = txtNombreLugar.Text = txtDireccion.Text = txtAsentamiento.Text = txtCP.Text = txtAreaTel1.Text = txtTel1.Text = txtAreaTel2.Text = txtTel2.Text = txtUbicacion.Text = txtEmail.Text = string.Empty;

        imgMapa.ImageUrl = @"fotos/mapa.gif";
        lblMapa.Text = @"fotos/mapa.gif";

        btnRegistrar.Text = "Registrar";
    }
}
