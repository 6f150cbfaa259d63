/*
 * Implements four admin pages, each backed by static ATDAL calls: a region catalogue with two
 * images per region, a create/edit form for directory types with an uploaded icon, and list pages
 * for places/activities and for directories. Every page sends the request to Conexion.aspx when
 * Session["regID"] is missing or empty. Session["sIdioma"] holds the chosen language code. It is
 * written by the language dropdowns and read on first load, where ESP, ING and FRA select dropdown
 * indexes 0, 1 and 2. Uploads are written to disk straight away, but their relative paths stay
 * only in labels until a save button sends them to ATDAL.
 */
using System;
using System.Resources;
using System.Web.Security;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Region catalogue page. An "id" request parameter on first load switches it into edit mode, and
/// that id is kept in lblRegionId across postbacks. The grid of all regions is rebuilt on every
/// request and again after each change.
/// </summary>
public class adminCatRegiones : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.Label lblEditando;
    
    protected System.Web.UI.WebControls.FileUpload filCuadro;
    
    protected System.Web.UI.WebControls.Button btnCuadro;
    
    protected System.Web.UI.WebControls.Label Label3;
    
    protected System.Web.UI.WebControls.Button btnBorrarCuadro;
    
    protected System.Web.UI.WebControls.Image imgCuadro;
    
    protected System.Web.UI.WebControls.FileUpload filMapa;
    
    protected System.Web.UI.WebControls.Button btnMapa;
    
    protected System.Web.UI.WebControls.Label Label4;
    
    protected System.Web.UI.WebControls.Button btnBorrarMapa;
    
    protected System.Web.UI.WebControls.Image imgMapa;
    
    protected System.Web.UI.WebControls.Label Label32;
    
    protected System.Web.UI.WebControls.Label Label1;
    
    protected System.Web.UI.WebControls.Label Label2;
    
    protected System.Web.UI.WebControls.TextBox txtRegionEsp;
    
    protected System.Web.UI.WebControls.TextBox txtRegionIng;
    
    protected System.Web.UI.WebControls.TextBox txtRegionFra;
    
    protected System.Web.UI.WebControls.Button btnGuardarRegion;
    
    protected System.Web.UI.WebControls.Label lblMensaje;
    
    protected System.Web.UI.WebControls.GridView grdRegiones;
    
    /// <summary>
    /// Holds the id of the region being edited, kept by the label across postbacks. An empty value
    /// means the next save inserts a new region.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblRegionId;
    
    protected System.Web.UI.WebControls.Label Label34;
    
    /// <summary>
    /// Holds the relative path of the current map image, which is the value that gets saved. It is
    /// empty when the region has no map file on disk.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblMapa;
    
    /// <summary>
    /// Holds the relative path of the current "cuadro" image, following the same rule as lblMapa.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblCuadro;

    protected void Page_Load(object sender, System.EventArgs e) {
        // Server.Transfer hands the request to Conexion.aspx and ends this page's processing, so
        // no later step runs without a session.
        if (((this.Session["regID"] == null) 
                    || this.Session["regID"].ToString().Equals(string.Empty))) {
            this.Server.Transfer("Conexion.aspx");
        }
        if ((this.Page.IsPostBack == false)) {
            // Read only on the first request; later postbacks keep whatever the label already
            // holds.
            this.lblRegionId.Text = ((this.Request.Params["id"] == null) 
                        ? string.Empty : this.Request.Params["id"]);
            if ((this.lblRegionId.Text.Length > 0)) {
                this.CargaRegionesPorId();
            }
        }
        // Runs on every request, postbacks included, so the grid has rows before any event handler
        // fires. Handlers that change data call it again so the grid shows their result.
        this.CargaRegiones();
    }
    
    private void CargaRegiones() {
        System.Data.DataTable dtRegiones = ATDAL.ObtenerRegiones();
        // Columns come from the markup. RowDataBound and RowDeleting expect the id as text in cell
        // 0 and Image controls in cells 1 and 2.
        this.grdRegiones.AutoGenerateColumns = false;
        this.grdRegiones.DataSource = dtRegiones;
        this.grdRegiones.DataBind();
    }
    
    private void CargaRegionesPorId() {
        if ((this.lblRegionId.Text.Length > 0)) {
            // The id comes from the request, so a non-numeric value makes Convert.ToInt32 throw
            // here.
            System.Data.DataTable dtRegiones = ATDAL.ObtenerRegionesPorId(System.Convert.ToInt32(this.lblRegionId.Text));
            if ((dtRegiones.Rows.Count > 0)) {
                this.txtRegionEsp.Text = dtRegiones.Rows[0]["nombreEsp"].ToString();
                this.txtRegionIng.Text = dtRegiones.Rows[0]["nombreIng"].ToString();
                this.txtRegionFra.Text = dtRegiones.Rows[0]["nombreFra"].ToString();
                // A database NULL comes back as DBNull.Value, which is not null, but its
                // ToString() is empty, so it also falls to the placeholder img/na.gif.
                this.imgCuadro.ImageUrl = ((dtRegiones.Rows[0]["imgcuadro"] == null)
                         || (dtRegiones.Rows[0]["imgcuadro"].ToString().Equals(string.Empty) == true)) 
                        ? "img/na.gif" : System.Convert.ToString(dtRegiones.Rows[0]["imgcuadro"]);
                this.imgMapa.ImageUrl = ((dtRegiones.Rows[0]["mapa"] == null)
                         || (dtRegiones.Rows[0]["mapa"].ToString().Equals(string.Empty) == true)) 
                        ? "img/na.gif" : System.Convert.ToString(dtRegiones.Rows[0]["mapa"]);
                // The labels copy the URLs before the file check, so the two checks below can
                // reset them.
                this.lblMapa.Text = this.imgMapa.ImageUrl;
                this.lblCuadro.Text = this.imgCuadro.ImageUrl;
                // ExisteFoto is false for the placeholder, so a region without an image ends with
                // an empty label and the placeholder path is never saved.
                if ((this.ExisteFoto(this.imgCuadro.ImageUrl) == false)) {
                    this.imgCuadro.ImageUrl = "img/na.gif";
                    this.lblCuadro.Text = string.Empty;
                }
                if ((this.ExisteFoto(this.imgMapa.ImageUrl) == false)) {
                    this.imgMapa.ImageUrl = "img/na.gif";
                    this.lblMapa.Text = string.Empty;
                }
                this.lblEditando.Text = ("Editando " 
                            + this.txtRegionEsp.Text);
                // Uploads are enabled only once a region is loaded for editing. Saving turns them
                // off again, and so does deleting the region being edited.
                this.filCuadro.Enabled = (this.filMapa.Enabled = true);
            }
        }
    }
    
    /// <summary>
    /// Checks whether an image URL has a file in the fotos/ folder. Only the part after the last
    /// '/' is used, so "fotos/region_3.gif" is looked up as fotos/region_3.gif. A name with no '/'
    /// gives LastIndexOf -1, and -1 + 1 = 0 keeps the whole string. Empty names and the placeholder
    /// count as missing.
    /// </summary>
    private bool ExisteFoto(string nombreArchivo) {
        if ((nombreArchivo.Equals(string.Empty) 
                    || (nombreArchivo.Contains("na.gif") == true))) {
            return false;
        }
        if (System.IO.File.Exists(this.Server.MapPath((path + nombreArchivo.Substring((nombreArchivo.LastIndexOf('/') + 1)))))) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Deletes the image file behind a URL, using the same folder mapping as ExisteFoto. The
    /// placeholder and empty names are never touched, and a missing file is skipped.
    /// </summary>
    private void BorrarFoto(string nombreArchivo) {
        if ((nombreArchivo.Equals(string.Empty) 
                    || (nombreArchivo.Contains("na.gif") == true))) {
            return;
        }
        if ((this.ExisteFoto(nombreArchivo) == true)) {
            System.IO.File.Delete(this.Server.MapPath((path + nombreArchivo.Substring((nombreArchivo.LastIndexOf('/') + 1)))));
        }
    }
    
    /// <summary>
    /// Inserts when no id is held and updates otherwise. The image paths sent are the label texts
    /// from the upload handlers, not the image URLs. Afterwards the form returns to new-region
    /// mode.
    /// </summary>
    protected void btnGuardarRegion_Click(object sender, System.EventArgs e) {
        this.lblMensaje.Text = "";
        if ((this.lblRegionId.Text.Length > 0)) {
            ATDAL.GuardarRegiones(System.Convert.ToInt32(this.lblRegionId.Text), this.txtRegionEsp.Text, this.txtRegionIng.Text, this.txtRegionFra.Text, this.lblCuadro.Text, this.lblMapa.Text);
        }
        else {
            ATDAL.AgregarRegiones(this.txtRegionEsp.Text, this.txtRegionIng.Text, this.txtRegionFra.Text, this.lblCuadro.Text, this.lblMapa.Text);
        }
        // The chained assignment sets all six controls to an empty string.
        this.lblRegionId.Text = (this.txtRegionEsp.Text = (this.txtRegionIng.Text = (this.txtRegionFra.Text = (this.lblCuadro.Text = (this.lblMapa.Text = string.Empty)))));
        this.lblEditando.Text = string.Empty;
        this.filCuadro.Enabled = (this.filMapa.Enabled = false);
        this.imgCuadro.ImageUrl = (this.imgMapa.ImageUrl = "img/na.gif");
        this.CargaRegiones();
    }
    
    /// <summary>
    /// For each data row, adds a browser confirm to the delete link, swaps images whose file is
    /// missing for the placeholder, and sizes the thumbnails: cuadro 15x15 px in cell 1, map 80x60
    /// px in cell 2.
    /// </summary>
    protected void grdRegiones_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            // The row template must contain a LinkButton with id lkbBorrar. The confirm script
            // returns false on Cancel, which stops the postback.
            System.Web.UI.WebControls.LinkButton lbBorrar = ((System.Web.UI.WebControls.LinkButton)(e.Row.FindControl("lkbBorrar")));
            lbBorrar.Attributes.Add("onclick", ("javascript:return confirm(\'¿Desea borrar la región "
                            + (System.Web.UI.DataBinder.Eval(e.Row.DataItem, "id") + "?\')")));
            // Assumes the first control in each image cell is an Image, as an image column
            // produces.
            if ((this.ExisteFoto(((System.Web.UI.WebControls.Image)(e.Row.Cells[1].Controls[0])).ImageUrl) == false)) {
                ((System.Web.UI.WebControls.Image)(e.Row.Cells[1].Controls[0])).ImageUrl = "img/na.gif";
            }
            if ((this.ExisteFoto(((System.Web.UI.WebControls.Image)(e.Row.Cells[2].Controls[0])).ImageUrl) == false)) {
                ((System.Web.UI.WebControls.Image)(e.Row.Cells[2].Controls[0])).ImageUrl = "img/na.gif";
            }
            ((System.Web.UI.WebControls.Image)(e.Row.Cells[1].Controls[0])).Width = wC;
            ((System.Web.UI.WebControls.Image)(e.Row.Cells[1].Controls[0])).Height = hC;
            ((System.Web.UI.WebControls.Image)(e.Row.Cells[2].Controls[0])).Width = wM;
            ((System.Web.UI.WebControls.Image)(e.Row.Cells[2].Controls[0])).Height = hM;
        }
    }
    
    protected void grdRegiones_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        // The region id is parsed from the text of the first cell of the clicked row.
        int regionId = System.Convert.ToInt32(this.grdRegiones.Rows[e.RowIndex].Cells[0].Text);
        if (ATDAL.BorrarRegiones(regionId)) {
            this.lblMensaje.Text = ("Región " 
                        + (regionId.ToString() + " borrada."));
        }
        else {
            this.lblMensaje.Text = "Falla al borrar la Región.";
        }
        // When the deleted region is the one open in the form, the caption is cleared and uploads
        // are disabled.
        if ((regionId.ToString() == this.lblRegionId.Text)) {
            this.lblEditando.Text = string.Empty;
            this.filCuadro.Enabled = (this.filMapa.Enabled = false);
        }
        // ATDAL has already deleted the row, so the grid's own delete handling is cancelled and
        // the grid is rebuilt from fresh data.
        e.Cancel = true;
        this.CargaRegiones();
    }
    
    /// <summary>
    /// Replaces the map image. The old file is deleted first and the path cleared; the bytes are
    /// then written to the first free name region_N.gif in fotos/. For example, with region_1.gif
    /// and region_2.gif present, the file becomes region_3.gif. The new path is only shown and held
    /// in lblMapa, and reaches the database when the region is saved.
    /// </summary>
    protected void btnMapa_Click(object sender, System.EventArgs e) {
        this.lblMensaje.Text = "";
        if ((this.filMapa.PostedFile != null)) {
            try {
                this.BorrarFoto(this.imgMapa.ImageUrl);
                this.imgMapa.ImageUrl = "img/na.gif";
                this.lblMapa.Text = string.Empty;
                System.Web.HttpPostedFile myFile = this.filMapa.PostedFile;
                int nFileLen = myFile.ContentLength;
                // An empty upload stops here, after the previous image has already been deleted
                // and cleared.
                if ((nFileLen == 0)) {
                    this.lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                // Map and cuadro uploads share the "region" prefix, so both draw from one
                // numbering sequence. The extension is .gif whatever the uploaded file was.
                string nombreFoto = "region";
                int numero = 1;
                System.Text.StringBuilder nombreArchivo = new System.Text.StringBuilder();
                nombreArchivo.Append(nombreFoto);
                nombreArchivo.Append("_");
                nombreArchivo.Append(numero);
                nombreArchivo.Append(".gif");
                // Rebuilds the name with the next number until no file with that name exists.
                while (System.IO.File.Exists(this.Server.MapPath((path + nombreArchivo)))) {
                    numero++;
                    nombreArchivo.Remove(0, nombreArchivo.Length);
                    nombreArchivo.Append(nombreFoto);
                    nombreArchivo.Append("_");
                    nombreArchivo.Append(numero);
                    nombreArchivo.Append(".gif");
                }
                // FileMode.Create would overwrite an existing file, but the loop above has just
                // chosen a name that was free when checked.
                System.IO.FileStream newFile = new System.IO.FileStream(this.Server.MapPath((path + nombreArchivo)), System.IO.FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                // Both the image and the label get "fotos/region_N.gif", the form ExisteFoto and
                // BorrarFoto strip back to a file name.
                this.imgMapa.ImageUrl = (path + nombreArchivo.ToString());
                this.lblMapa.Text = (path + nombreArchivo.ToString());
            }
            catch (System.Exception ex) {
                this.lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                ATDAL.AgregarError("Subir Mapa del Lugar", ex);
            }
        }
    }
    
    /// <summary>
    /// Deletes the map file and clears its path. The saved region row keeps its old path until the
    /// form is saved again, and RowDataBound shows the placeholder for it because the file is gone.
    /// </summary>
    protected void btnBorrarMapa_Click(object sender, System.EventArgs e) {
        try {
            this.BorrarFoto(this.imgMapa.ImageUrl);
            this.imgMapa.ImageUrl = "img/na.gif";
            this.lblMapa.Text = string.Empty;
        }
        catch (System.Exception ex) {
            this.lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
            ATDAL.AgregarError("Borrar mapa en regiones", ex);
        }
        // Rebuilds the grid so its map cell reflects the deleted file.
        this.CargaRegiones();
    }
    
    /// <summary>
    /// Replaces the cuadro image in the same steps as btnMapa_Click, keeping its path in lblCuadro.
    /// </summary>
    protected void btnCuadro_Click(object sender, System.EventArgs e) {
        this.lblMensaje.Text = "";
        if ((this.filCuadro.PostedFile != null)) {
            try {
                this.BorrarFoto(this.imgCuadro.ImageUrl);
                this.lblCuadro.Text = string.Empty;
                this.imgCuadro.ImageUrl = "img/na.gif";
                System.Web.HttpPostedFile myFile = this.filCuadro.PostedFile;
                int nFileLen = myFile.ContentLength;
                if ((nFileLen == 0)) {
                    this.lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                string nombreFoto = "region";
                int numero = 1;
                System.Text.StringBuilder nombreArchivo = new System.Text.StringBuilder();
                nombreArchivo.Append(nombreFoto);
                nombreArchivo.Append("_");
                nombreArchivo.Append(numero);
                nombreArchivo.Append(".gif");
                while (System.IO.File.Exists(this.Server.MapPath((path + nombreArchivo)))) {
                    numero++;
                    nombreArchivo.Remove(0, nombreArchivo.Length);
                    nombreArchivo.Append(nombreFoto);
                    nombreArchivo.Append("_");
                    nombreArchivo.Append(numero);
                    nombreArchivo.Append(".gif");
                }
                System.IO.FileStream newFile = new System.IO.FileStream(this.Server.MapPath((path + nombreArchivo)), System.IO.FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                this.imgCuadro.ImageUrl = (path + nombreArchivo.ToString());
                this.lblCuadro.Text = (path + nombreArchivo.ToString());
            }
            catch (System.Exception ex) {
                this.lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                ATDAL.AgregarError("Subir Cuadro", ex);
            }
        }
    }
    
    /// <summary>
    /// Deletes the cuadro file and clears its path, in the same way as btnBorrarMapa_Click.
    /// </summary>
    protected void btnBorrarCuadro_Click(object sender, System.EventArgs e) {
        try {
            this.BorrarFoto(this.imgCuadro.ImageUrl);
            this.lblCuadro.Text = string.Empty;
            this.imgCuadro.ImageUrl = "img/na.gif";
        }
        catch (System.Exception ex) {
            this.lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
            ATDAL.AgregarError("Borrar cuadro en regiones", ex);
        }
        this.CargaRegiones();
    }

    /// <summary>
    /// Relative folder for region images. Saved paths include it, and Server.MapPath resolves it
    /// against the current request.
    /// </summary>
    private static string path = "fotos/";
    
    /// <summary>
    /// wM and hM size map thumbnails at 80x60 px; wC and hC below size cuadro thumbnails at 15x15
    /// px.
    /// </summary>
    private static Unit wM = new Unit(80, UnitType.Pixel);

    private static Unit hM = new Unit(60, UnitType.Pixel);

    private static Unit wC = new Unit(15, UnitType.Pixel);

    private static Unit hC = new Unit(15, UnitType.Pixel);
}

/// <summary>
/// Create/edit form for a directory type. An "id" request parameter on first load selects edit mode
/// and is kept in lblODId. Names are stored per language, using the language dropdown's value, and
/// the icon is uploaded to iconos/ before the type is saved.
/// </summary>
public class admnSTTiposNuevo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.WebControls.Label lblIdioma;
    
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    
    protected System.Web.UI.WebControls.Label lblTitulo;
    
    protected System.Web.UI.WebControls.Label lblIcon;
    
    protected System.Web.UI.WebControls.Label lblNombre;
    
    protected System.Web.UI.WebControls.TextBox txtNombre;
    
    protected System.Web.UI.WebControls.Label lblIcono;
    
    protected System.Web.UI.WebControls.FileUpload filIcono;
    
    protected System.Web.UI.WebControls.Button btnIcono;
    
    protected System.Web.UI.WebControls.Image imgIcono;
    
    protected System.Web.UI.WebControls.Label Label3;
    
    protected System.Web.UI.WebControls.CheckBox chkActivo;
    
    protected System.Web.UI.WebControls.Button btnReg;
    
    protected System.Web.UI.WebControls.Label lblMensaje;
    
    /// <summary>
    /// Holds the id of the type being edited across postbacks. An empty value means the next click
    /// registers a new type.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblODId;
    
    private string ODId = string.Empty;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if (((this.Session["regID"] == null) 
                    || this.Session["regID"].ToString().Equals(string.Empty))) {
            this.Server.Transfer("Conexion.aspx");
        }
        if ((this.Page.IsPostBack == false)) {
            // Index 0 stays selected when the session language is missing or not one of the three
            // codes. The mapping expects the list items in the order ESP, ING, FRA; for example,
            // "ING" selects index 1.
            this.ddlIdiomas.SelectedIndex = 0;
            this.lblODId.Text = ((this.Request.Params["id"] == null) 
                        ? string.Empty : this.Request.Params["id"].ToString());
            string idioma = ((string)(this.Session["sIdioma"]));
            if ((idioma == "ESP")) {
                this.ddlIdiomas.SelectedIndex = 0;
            }
            if ((idioma == "ING")) {
                this.ddlIdiomas.SelectedIndex = 1;
            }
            if ((idioma == "FRA")) {
                this.ddlIdiomas.SelectedIndex = 2;
            }
            // Edit mode is chosen when the request carried an id.
            if (((this.ODId != null) 
                        && (this.lblODId.Text.Equals(string.Empty) == false))) {
                // Loads the type in the language now selected, so the name shown belongs to that
                // language.
                System.Data.DataTable datSTTipo = ATDAL.ObtenerSTTipoPorId(System.Convert.ToInt32(this.lblODId.Text), this.ddlIdiomas.SelectedValue);
                if ((datSTTipo.Rows.Count > 0)) {
                    this.txtNombre.Text = System.Convert.ToString(datSTTipo.Rows[0]["nombre"]);
                    this.lblIcon.Text = System.Convert.ToString(datSTTipo.Rows[0]["icono"]);
                    this.imgIcono.ImageUrl = System.Convert.ToString(datSTTipo.Rows[0]["icono"]);
                    // The activo column is cast straight to bool.
                    this.chkActivo.Checked = ((bool)(datSTTipo.Rows[0]["activo"]));
                    this.btnReg.Text = "Actualizar";
                    this.lblTitulo.Text = "Editar Tipo de Directorio";
                    this.lblMensaje.Text = "";
                }
                else {
                    this.lblMensaje.Text = "No se encontró el registro";
                }
            }
            else {
                this.btnReg.Text = "Registrar";
                this.lblTitulo.Text = "Crear Tipo de Directorio";
            }
        }
    }
    
    /// <summary>
    /// With no id held, a new type is inserted and success moves the request to
    /// adminSTTiposLista.aspx, ending this page. With an id, the type is updated. Convert.ToInt32
    /// turns a missing Session["usuarioId"] into 0.
    /// </summary>
    protected void btnReg_Click(object sender, System.EventArgs e) {
        this.lblMensaje.Text = "";
        if (this.lblODId.Text.Equals(string.Empty)) {
            if (ATDAL.AgregarSTTipo(this.txtNombre.Text, this.lblIcon.Text, System.Convert.ToInt32(this.Session["usuarioId"]), this.ddlIdiomas.SelectedValue, this.chkActivo.Checked)) {
                this.Server.Transfer("adminSTTiposLista.aspx");
            }
            else {
                this.lblMensaje.Text = "Problemas al tratar de registrar el tipo de Directorio.";
                return;
            }
        }
        else {
            // ActualizarSTTipo runs only when an id is held, and a false result keeps the form
            // with a message.
            if (((this.lblODId.Text.Equals(string.Empty) == false) 
                        && (ATDAL.ActualizarSTTipo(System.Convert.ToInt32(this.lblODId.Text), this.txtNombre.Text, this.lblIcon.Text, System.Convert.ToInt32(this.Session["usuarioId"]), this.ddlIdiomas.SelectedValue, this.chkActivo.Checked) == false))) {
                this.lblMensaje.Text = "Problemas al tratar de registrar el tipo de Directorio.";
                return;
            }
        }
        // Reached after a successful update; a failed save keeps the form for another try. The id
        // and name are cleared, so the next click creates a new type. lblIcon is kept.
        this.LimpiarControles();
        this.btnReg.Text = "Registrar";
    }
    
    /// <summary>
    /// The chained assignment empties both the id label and the name box.
    /// </summary>
    private void LimpiarControles() {
        this.lblODId.Text = (this.txtNombre.Text = string.Empty);
    }
    
    /// <summary>
    /// Stores the chosen language in the session, so the other admin pages start with it. When
    /// editing, the record is reloaded in that language; as in Page_Load, a type with no row only
    /// shows a message.
    /// </summary>
    protected void ddlIdiomas_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.lblMensaje.Text = "";
        this.Session["sIdioma"] = this.ddlIdiomas.SelectedValue;
        if (((this.ODId != null) 
                    && (this.lblODId.Text.Equals(string.Empty) == false))) {
            System.Data.DataTable datSTTipo = ATDAL.ObtenerSTTipoPorId(System.Convert.ToInt32(this.lblODId.Text), this.ddlIdiomas.SelectedValue);
            if ((datSTTipo.Rows.Count > 0)) {
                this.txtNombre.Text = System.Convert.ToString(datSTTipo.Rows[0]["nombre"]);
                this.lblIcon.Text = System.Convert.ToString(datSTTipo.Rows[0]["icono"]);
                this.imgIcono.ImageUrl = System.Convert.ToString(datSTTipo.Rows[0]["icono"]);
                this.chkActivo.Checked = ((bool)(datSTTipo.Rows[0]["activo"]));
            }
            else {
                this.lblMensaje.Text = "No se encontró el registro";
            }
            this.btnReg.Text = "Actualizar";
            this.lblTitulo.Text = "Editar Tipo de Directorio";
        }
        else {
            this.lblTitulo.Text = "Crear Tipo de Directorio";
            this.btnReg.Text = "Registrar";
        }
    }
    
    /// <summary>
    /// Uploads an icon into iconos/ under the first free name icono_N.gif, counting from 1. The
    /// previous icon file is not deleted. The path is kept in lblIcon and saved by btnReg_Click.
    /// </summary>
    protected void btnIcono_Click(object sender, System.EventArgs e) {
        string path = "iconos/";
        this.lblMensaje.Text = "";
        if ((this.filIcono.PostedFile != null)) {
            try {
                System.Web.HttpPostedFile myFile = this.filIcono.PostedFile;
                int nFileLen = myFile.ContentLength;
                // An empty upload stops with a message and leaves the current icon unchanged.
                if ((nFileLen == 0)) {
                    this.lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                string nombreFoto = "icono";
                int numero = 1;
                System.Text.StringBuilder nombreArchivo = new System.Text.StringBuilder();
                nombreArchivo.Append(nombreFoto);
                nombreArchivo.Append("_");
                nombreArchivo.Append(numero);
                nombreArchivo.Append(".gif");
                while (System.IO.File.Exists(this.Server.MapPath((path + nombreArchivo)))) {
                    numero++;
                    nombreArchivo.Remove(0, nombreArchivo.Length);
                    nombreArchivo.Append(nombreFoto);
                    nombreArchivo.Append("_");
                    nombreArchivo.Append(numero);
                    nombreArchivo.Append(".gif");
                }
                System.IO.FileStream newFile = new System.IO.FileStream(this.Server.MapPath((path + nombreArchivo)), System.IO.FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                // Both controls get "iconos/icono_N.gif", the same folder as the local path used
                // for writing.
                this.imgIcono.ImageUrl = ("iconos/" 
                            + nombreArchivo.ToString());
                this.lblIcon.Text = ("iconos/" 
                            + nombreArchivo.ToString());
            }
            catch (System.Exception ex) {
                // A read or write failure is logged through AgregarError and the current icon is
                // left as it was.
                this.lblMensaje.Text = "El archvio no pudo ser guardado.";
                ATDAL.AgregarError("Tipo de Servicio Turistico", ex);
            }
        }
    }
}

/// <summary>
/// List page for places/activities. The grid is rebound after a search, an activity change or a
/// delete. Deletion goes through ATDAL and the grid then refreshes.
/// </summary>
public class adminLugaresODLista : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.SqlDataSource dsLugaresOD;
    
    protected System.Web.UI.WebControls.Label Label1;
    
    protected System.Web.UI.WebControls.DropDownList ddlActividades;
    
    protected System.Web.UI.WebControls.Label lblIdioma;
    
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    
    protected System.Web.UI.WebControls.TextBox txtBuscar;
    
    protected System.Web.UI.WebControls.Button btnBuscar;
    
    protected System.Web.UI.WebControls.Label Label2;
    
    protected System.Web.UI.WebControls.Label lblMensaje;
    
    protected System.Web.UI.WebControls.GridView grdLugares;
    
    protected System.Web.UI.WebControls.Label lblTitulo;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if (((this.Session["regID"] == null) 
                    || this.Session["regID"].ToString().Equals(string.Empty))) {
            this.Server.Transfer("Conexion.aspx");
        }
        if ((this.Page.IsPostBack == false)) {
            // The activity list is filled only on first load; after that the dropdown keeps its
            // items across postbacks.
            this.CargarOpcionesDiversion();
            string idioma = ((string)(this.Session["sIdioma"]));
            if ((idioma == "ESP")) {
                this.ddlIdiomas.SelectedIndex = 0;
            }
            if ((idioma == "ING")) {
                this.ddlIdiomas.SelectedIndex = 1;
            }
            if ((idioma == "FRA")) {
                this.ddlIdiomas.SelectedIndex = 2;
            }
            this.lblTitulo.Text = "Lista de Lugares/Actividades";
        }
    }
    
    private void CargarOpcionesDiversion() {
        this.ddlActividades.DataValueField = "id";
        this.ddlActividades.DataTextField = "nombre";
        // Lists every place, passing "%" as the pattern and always ESP as the language, whatever
        // the session language is.
        this.ddlActividades.DataSource = ATDAL.ObtenerLugarODTodos("%", "ESP");
        this.ddlActividades.DataBind();
    }
    
    protected void grdLugares_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        // The id is parsed from the text of the first cell of the clicked row.
        int id = System.Convert.ToInt32(this.grdLugares.Rows[e.RowIndex].Cells[0].Text);
        if (ATDAL.BorrarLugarOD(id)) {
            this.lblMensaje.Text = ("Lugar " 
                        + (id.ToString() + " borrado."));
        }
        else {
            this.lblMensaje.Text = "Falla al borrar el lugar.";
        }
        // The delete has already run through ATDAL, so the grid's own delete is cancelled and the
        // grid is rebound.
        e.Cancel = true;
        this.grdLugares.DataBind();
    }
    
    protected void grdLugares_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            // Needs a LinkButton with id lkbBorrar in each row; Cancel in the browser confirm
            // stops the postback.
            System.Web.UI.WebControls.LinkButton lbBorrar = ((System.Web.UI.WebControls.LinkButton)(e.Row.FindControl("lkbBorrar")));
            lbBorrar.Attributes.Add("onclick", ("javascript:return confirm(\'¿Desea borrar el lugar/OD "
                            + (System.Web.UI.DataBinder.Eval(e.Row.DataItem, "id") + "?\')")));
        }
    }
    
    /// <summary>
    /// Only stores the language for later pages and first loads; the grid is not rebound here.
    /// </summary>
    protected void ddlIdiomas_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.Session["sIdioma"] = this.ddlIdiomas.SelectedValue;
    }
    
    protected void btnBuscar_Click(object sender, System.EventArgs e) {
        this.grdLugares.DataBind();
    }
    
    protected void ddlActividades_SelectedIndexChanged(object sender, System.EventArgs e) {
        this.grdLugares.DataBind();
    }
}

/// <summary>
/// List page for directories. The grid can be filtered by type and search text, sorted and paged.
/// The language dropdown updates the session and rebinds the grid.
/// </summary>
public class adminSTLista : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.Label lblIdioma;
    
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    
    protected System.Web.UI.WebControls.TextBox txtBuscar;
    
    protected System.Web.UI.WebControls.Button btnBuscar;
    
    protected System.Web.UI.WebControls.Label Label2;
    
    protected System.Web.UI.WebControls.Label Label1;
    
    protected System.Web.UI.WebControls.DropDownList ddlTipos;
    
    protected System.Web.UI.WebControls.Label lblMensaje;
    
    protected System.Web.UI.WebControls.GridView grdST;
    
    protected System.Web.UI.WebControls.Label lblTitulo;
    
    protected System.Web.UI.WebControls.SqlDataSource dsSTTipos;
    
    protected System.Web.UI.WebControls.SqlDataSource dsST;
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if (((this.Session["regID"] == null) 
                    || this.Session["regID"].ToString().Equals(string.Empty))) {
            this.Server.Transfer("Conexion.aspx");
        }
        if ((this.Page.IsPostBack == false)) {
            string idioma = ((string)(this.Session["sIdioma"]));
            if ((idioma == "ESP")) {
                this.ddlIdiomas.SelectedIndex = 0;
            }
            if ((idioma == "ING")) {
                this.ddlIdiomas.SelectedIndex = 1;
            }
            if ((idioma == "FRA")) {
                this.ddlIdiomas.SelectedIndex = 2;
            }
            this.lblTitulo.Text = "Lista de Directorios";
            // Types are loaded once, in the session language of the first request, so a later
            // language change does not reload them.
            this.CargarSTTipos();
        }
    }
    
    /// <summary>
    /// Sort direction kept in ViewState so it survives postbacks; when nothing is stored yet it
    /// reads as "DESC".
    /// </summary>
    private string GridViewSortDirection {
        get {
            return (this.ViewState["SortDirection"] as string ?? "DESC");
        }
        set {
            this.ViewState["SortDirection"] = value;
        }
    }

    /// <summary>
    /// Flips the stored direction and returns the new value. The first call finds the default
    /// "DESC", stores "ASC" and returns "ASC"; the next returns "DESC". Any other stored value is
    /// returned unchanged.
    /// </summary>
    private string GetSortDirection() {
        string sortDirection = this.GridViewSortDirection;
        if ((sortDirection == "ASC")) {
            this.GridViewSortDirection = "DESC";
        }
        else if ((sortDirection == "DESC")) {
            this.GridViewSortDirection = "ASC";
        }
        return this.GridViewSortDirection;
    }
    
    /// <summary>
    /// Rebinds, sets the new page index and binds again so the grid shows the requested page.
    /// </summary>
    protected void grdST_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e) {
        this.CargarST();
        this.grdST.PageIndex = e.NewPageIndex;
        this.grdST.DataBind();
    }
    
    /// <summary>
    /// Sorts only when the grid's DataSource is a DataTable. A DataView sorts it with an expression
    /// like "nombre ASC", and the current page index is put back after binding. Any other
    /// DataSource leaves the grid as it is.
    /// </summary>
    protected void grdST_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e) {
        System.Data.DataTable dt = (this.grdST.DataSource as System.Data.DataTable);
        if ((dt != null)) {
            int index = this.grdST.PageIndex;
            string sortDir = this.GetSortDirection();
            System.Data.DataView dvST = new System.Data.DataView(dt);
            dvST.Sort = (e.SortExpression + (" " + sortDir));
            this.grdST.DataSource = dvST;
            this.grdST.DataBind();
            this.grdST.PageIndex = index;
        }
    }
    
    protected void grdST_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
        // The id is parsed from the text of the first cell of the clicked row.
        int id = System.Convert.ToInt32(this.grdST.Rows[e.RowIndex].Cells[0].Text);
        if (ATDAL.BorrarST(id)) {
            this.lblMensaje.Text = ("Servicio Turistico " 
                        + (id.ToString() + " borrado."));
        }
        else {
            this.lblMensaje.Text = "Falla al borrar el Servicio Turistico.";
        }
        // ATDAL has already deleted the directory, so the grid's own delete is cancelled before it
        // is rebound.
        e.Cancel = true;
        this.grdST.DataBind();
    }
    
    protected void grdST_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            // Needs a LinkButton with id lkbBorrar in each row; Cancel in the browser confirm
            // stops the postback.
            System.Web.UI.WebControls.LinkButton lbBorrar = ((System.Web.UI.WebControls.LinkButton)(e.Row.FindControl("lkbBorrar")));
            lbBorrar.Attributes.Add("onclick", ("javascript:return confirm(\'¿Desea borrar el Directorio "
                            + (System.Web.UI.DataBinder.Eval(e.Row.DataItem, "id") + "?\')")));
        }
    }
    
    protected void ddlIdiomas_SelectedIndexChanged(object sender, System.EventArgs e) {
        // The language is stored for other pages before the grid is rebound.
        this.Session["sIdioma"] = this.ddlIdiomas.SelectedValue;
        this.CargarST();
    }
    
    private void CargarSTTipos() {
        // Fills the types dropdown for the session language, using the "Id" column as value and
        // "tipo" as text.
        System.Data.DataTable datTipos = ATDAL.ObtenerSTTipos(System.Convert.ToString(this.Session["sIdioma"]));
        this.ddlTipos.DataSource = datTipos;
        this.ddlTipos.DataValueField = "Id";
        this.ddlTipos.DataTextField = "tipo";
        this.ddlTipos.DataBind();
    }
    
    protected void ddlTipos_SelectedIndexChanged(object sender, System.EventArgs e) {
        // Rebinds the grid after the selected type changes.
        this.grdST.DataBind();
    }
    
    /// <summary>
    /// Only rebinds the grid. Paging and the language change use it to refresh the rows.
    /// </summary>
    private void CargarST() {
        this.grdST.DataBind();
    }
    
    protected void btnBuscar_Click(object sender, System.EventArgs e) {
        // Rebinds the grid when a search is submitted.
        this.grdST.DataBind();
    }
}
