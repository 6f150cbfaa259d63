/*
 * Maintains the municipalities of the region picked in ddlRegiones, each with two map images
 * stored as files under fotos/. On the first request, id and region from the query string choose
 * the municipality to edit and the region to show. Every request then rebinds the grid for the
 * selected region. A map upload writes the file under fotos/ at once and keeps its path in
 * lblMapa1 or lblMapa2. That path is sent to ATDAL only when btnGuardarMunicipio_Click saves the
 * form. ExisteFoto and BorrarFoto find a map's file by the last segment of its URL, and any URL
 * without a file on disk is shown as img/na.gif.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminCatMunicipios : System.Web.UI.Page
{
    /// <summary>
    /// Folder, relative to the site, where map files are written and looked up; it is joined with a
    /// bare file name before Server.MapPath.
    /// </summary>
    private static string path = "fotos/";
    /// <summary>
    /// Thumbnail size of 80 by 60 pixels applied to both map images in each grid row; static, so
    /// all requests share it.
    /// </summary>
    private static Unit w = new Unit(80, UnitType.Pixel);
    private static Unit h = new Unit(60, UnitType.Pixel);

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
        {
            Server.Transfer("Conexion.aspx");
        }

        if (!Page.IsPostBack)
        {
            // The region list is bound before the region from the URL is set and read.
            ddlRegiones.DataBind();
            // id and region come from the query string on the first load only, so a value set in
            // lblMunicipioId during a postback is kept.
            lblMunicipioId.Text = Request.Params["id"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["id"]);
            lblRegionId.Text = Request.Params["region"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["region"]);
            if (lblMunicipioId.Text != string.Empty)
            {
                CargaMunicipiosPorId();
            }
            if (lblRegionId.Text != string.Empty)
            {
                // The value must be one of the items just bound, or setting SelectedValue throws.
                ddlRegiones.SelectedValue = lblRegionId.Text;

            }
            else
            {
                // With no region in the URL, the list's current selection becomes the region, and
                // lblRegionId keeps it for the map delete handlers.
                lblRegionId.Text = ddlRegiones.SelectedValue;
            }
        }

        // This runs on postbacks too, and before the change handlers, so the grid already reflects
        // a newly chosen region when ddlRegiones_SelectedIndexChanged runs.
        CargaMunicipios(Convert.ToInt32(ddlRegiones.SelectedValue));
    }
    private void CargaMunicipios(int iRegion)
    {
        DataTable dt = ATDAL.ObtenerMunicipios(iRegion);
        grdMunicipios.AutoGenerateColumns = false;
        grdMunicipios.DataSource = dt;
        grdMunicipios.DataBind();
    }
    private void CargaMunicipiosPorId()
    {
        if (lblMunicipioId.Text.Length > 0)
        {
            DataTable dt = ATDAL.ObtenerMunicipiosPorId(Convert.ToInt32(lblMunicipioId.Text));
            if (dt.Rows.Count > 0)
            {
                txtMunicipio.Text = dt.Rows[0]["nombre"].ToString();
                // A database null also falls back to the placeholder, since its ToString is empty:
                // mapa1 null gives img/na.gif.
                imgMapa1.ImageUrl = dt.Rows[0]["mapa1"] == null || dt.Rows[0]["mapa1"].ToString() == string.Empty ? "img/na.gif" : dt.Rows[0]["mapa1"].ToString();
                imgMapa2.ImageUrl = dt.Rows[0]["mapa2"] == null || dt.Rows[0]["mapa2"].ToString() == string.Empty ? "img/na.gif" : dt.Rows[0]["mapa2"].ToString();
                // The labels hold the paths that a save will store.
                lblMapa1.Text = imgMapa1.ImageUrl;
                lblMapa2.Text = imgMapa2.ImageUrl;

                // Example: a stored path of fotos/mapaubi_3.gif whose file is gone shows the
                // placeholder and empties lblMapa1, so the next save stores no map.
                if (!ExisteFoto(imgMapa1.ImageUrl))
                {
                    imgMapa1.ImageUrl = "img/na.gif";
                    lblMapa1.Text = string.Empty;
                }
                if (!ExisteFoto(imgMapa2.ImageUrl))
                {
                    imgMapa2.ImageUrl = "img/na.gif";
                    lblMapa2.Text = string.Empty;
                }
                lblEditando.Text = "Editando municipio " + txtMunicipio.Text;
                // The upload controls are enabled only while a municipality is loaded; saving, or
                // deleting that municipality's row, disables them again.
                filMapa1.Enabled = filMapa2.Enabled = true;
            }
        }
    }
    private bool ExisteFoto(string nombreArchivo)
    {
        // The placeholder counts as no file, so it is never reported as a map and BorrarFoto never
        // deletes it.
        if (nombreArchivo == string.Empty || nombreArchivo.Contains("na.gif"))
        {
            return false;
        }
        // Only the part after the last '/' is used: "fotos/mapaubi_2.gif" becomes "mapaubi_2.gif",
        // checked at Server.MapPath("fotos/mapaubi_2.gif"); with no '/', LastIndexOf gives -1 and
        // the whole string is used.
        string relPath = nombreArchivo.Substring(nombreArchivo.LastIndexOf('/') + 1);

        if (File.Exists(Server.MapPath(path + relPath)))
        {
            return true;
        }
        return false;
    }
    private void BorrarFoto(string nombreArchivo)
    {

        if (nombreArchivo == string.Empty || nombreArchivo.Contains("na.gif"))
        {
            return;
        }
        string relPath = nombreArchivo.Substring(nombreArchivo.LastIndexOf('/') + 1);

        // A file that is already missing is skipped instead of raising an error.
        if (ExisteFoto(nombreArchivo))
        {
            File.Delete(Server.MapPath(path + relPath));
        }
    }
    protected void btnGuardarMunicipio_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        // A non-empty lblMunicipioId means an existing municipality is updated; the map paths come
        // from the labels and may be empty.
        if (lblMunicipioId.Text.Length > 0)
        {
            ATDAL.GuardarMunicipios(Convert.ToInt32(lblMunicipioId.Text), txtMunicipio.Text, Convert.ToInt32(ddlRegiones.SelectedValue), lblMapa1.Text, lblMapa2.Text);
        }
        else
        {
            ATDAL.AgregarMunicipios(txtMunicipio.Text, Convert.ToInt32(ddlRegiones.SelectedValue), lblMapa1.Text, lblMapa2.Text);
        }
        lblEditando.Text = string.Empty;
        filMapa1.Enabled = filMapa2.Enabled = false;
        CargaMunicipios(Convert.ToInt32(ddlRegiones.SelectedValue));
        // The id is cleared after the rebind, which returns the form to add mode with both
        // previews on the placeholder.
        lblMunicipioId.Text = txtMunicipio.Text = lblMapa1.Text = lblMapa2.Text = "";
        imgMapa1.ImageUrl = imgMapa2.ImageUrl = "img/na.gif";
    }
    protected void ddlRegiones_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        txtMunicipio.Text = "";
        lblMunicipioId.Text = "";
        // lblRegionId is kept equal to the dropdown because the map delete handlers rebind the
        // grid from it.
        lblRegionId.Text = ddlRegiones.SelectedValue;
    }
    protected void lnkFotos_Click(object sender, EventArgs e)
    {
        if (lblMunicipioId.Text != string.Empty)
        {
            // The transfer happens only when a municipality is loaded, and its id travels in the
            // query string.
            Server.Transfer("adminFotos.aspx?opcion=4&id=" + lblMunicipioId.Text);
        }
    }
    protected void grdMunicipios_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lkbBorrar = (LinkButton)e.Row.FindControl("lkbBorrar");
            lkbBorrar.Attributes.Add("onclick", "javascript:return " +
            "confirm('¿Desea borrar el municipio " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");

            // Cells 1 and 2 are expected to hold an Image as their first control; a map whose file
            // is missing shows the placeholder in the row.
            if (!ExisteFoto(((Image)e.Row.Cells[1].Controls[0]).ImageUrl))
            {
                ((Image)e.Row.Cells[1].Controls[0]).ImageUrl = "img/na.gif";
            }
            if (!ExisteFoto(((Image)e.Row.Cells[2].Controls[0]).ImageUrl))
            {
                ((Image)e.Row.Cells[2].Controls[0]).ImageUrl = "img/na.gif";
            }
            ((Image)e.Row.Cells[1].Controls[0]).Width = w;
            ((Image)e.Row.Cells[1].Controls[0]).Height = h;
            ((Image)e.Row.Cells[2].Controls[0]).Width = w;
            ((Image)e.Row.Cells[2].Controls[0]).Height = h;
        }
    }
    protected void grdMunicipios_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int municipiosId = Convert.ToInt32(grdMunicipios.Rows[e.RowIndex].Cells[0].Text);
        if (ATDAL.BorrarMunicipios(municipiosId))
        {
            lblMensaje.Text = "Municipio " + municipiosId.ToString() + " borrado.";
        }
        else
        {
            lblMensaje.Text = "Falla al borrar el Municipio.";
        }
        // When the deleted row is the one being edited, the caption and upload controls are turned
        // off; lblMunicipioId and the name box keep their values.
        if (municipiosId.ToString() == lblMunicipioId.Text)
        {
            lblEditando.Text = string.Empty;
            filMapa1.Enabled = filMapa2.Enabled = false;
        }
        // The grid's own delete is cancelled and the grid is rebound, so the list shows the result
        // of BorrarMunicipios.
        e.Cancel = true;
        CargaMunicipios(Convert.ToInt32(ddlRegiones.SelectedValue));
    }


    protected void btnMapa1_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        if (filMapa1.PostedFile != null)
        {
            try
            {
                HttpPostedFile myFile = filMapa1.PostedFile;
                int nFileLen = myFile.ContentLength;
                // An upload with no content stops here, before anything is deleted.
                if (nFileLen == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                // The old map file is deleted only once the upload is known to hold a file, so an
                // empty upload keeps the previous map.
                BorrarFoto(imgMapa1.ImageUrl);
                lblMapa1.Text = string.Empty;
                imgMapa1.ImageUrl = "img/na.gif";

                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                string nombreMapa = "mapaubi";
                int nImagen = 1;

                StringBuilder sb = new StringBuilder();
                sb.Append(nombreMapa);
                sb.Append("_");
                sb.Append(nImagen);
                sb.Append(".gif");

                // Names are tried from mapaubi_1.gif upward until one is free in fotos/: with _1
                // and _2 present, the file becomes mapaubi_3.gif. The .gif extension is used
                // whatever was uploaded.
                while (File.Exists(Server.MapPath(path + sb)))
                {
                    nImagen++;
                    sb.Remove(0, sb.Length);
                    sb.Append(nombreMapa);
                    sb.Append("_");
                    sb.Append(nImagen);
                    sb.Append(".gif");
                }
                FileStream newFile = new FileStream(Server.MapPath(path + sb), FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                imgMapa1.ImageUrl = path + sb.ToString();
                // The stored record still holds its earlier path until btnGuardarMunicipio_Click
                // saves this one.
                lblMapa1.Text = path + sb.ToString();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                // Any failure is logged through ATDAL.AgregarError with a context text, and the
                // user sees only the generic message.
                ATDAL.AgregarError("Subir Mapa del Lugar Municipios", ex);
            }
        }
    }
    protected void btnBorrarMapaUbucacion_Click(object sender, EventArgs e)
    {
        try
        {
            // The file is removed at once, but the stored path changes only when the form is saved
            // with the emptied label.
            BorrarFoto(imgMapa1.ImageUrl);
            lblMapa1.Text = string.Empty;
            imgMapa1.ImageUrl = "img/na.gif";
        }
        catch (Exception ex)
        {
            lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
            ATDAL.AgregarError("Borrar mapa ubicacion en municipio", ex);
        }
        // The grid is rebound from lblRegionId, which Page_Load and
        // ddlRegiones_SelectedIndexChanged keep in step with the dropdown.
        CargaMunicipios(Convert.ToInt32(lblRegionId.Text));
    }
    protected void btnMapa2_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        if (filMapa2.PostedFile != null)
        {
            try
            {
                HttpPostedFile myFile = filMapa2.PostedFile;
                int nFileLen = myFile.ContentLength;
                if (nFileLen == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                // Same flow as btnMapa1_Click, but files are named mapacar_N.gif and the second
                // image and label are used.
                BorrarFoto(imgMapa2.ImageUrl);
                imgMapa2.ImageUrl = "img/na.gif";
                lblMapa2.Text = string.Empty;
                byte[] myData = new byte[nFileLen];
                myFile.InputStream.Read(myData, 0, nFileLen);
                string nombreMapa = "mapacar";
                int nImagen = 1;

                StringBuilder sb = new StringBuilder();
                sb.Append(nombreMapa);
                sb.Append("_");
                sb.Append(nImagen);
                sb.Append(".gif");

                while (File.Exists(Server.MapPath(path + sb)))
                {
                    nImagen++;
                    sb.Remove(0, sb.Length);
                    sb.Append(nombreMapa);
                    sb.Append("_");
                    sb.Append(nImagen);
                    sb.Append(".gif");
                }
                FileStream newFile = new FileStream(Server.MapPath(path + sb), FileMode.Create);
                newFile.Write(myData, 0, myData.Length);
                newFile.Close();
                imgMapa2.ImageUrl = path + sb.ToString();
                lblMapa2.Text = path + sb.ToString();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
                ATDAL.AgregarError("Subir Mapa Carretero", ex);
            }
        }
    }
    protected void btnBorraMapaCarretero_Click(object sender, EventArgs e)
    {
        try
        {
            // The second map's file is removed now; the record changes only when the form is
            // saved.
            BorrarFoto(imgMapa2.ImageUrl);
            imgMapa2.ImageUrl = "img/na.gif";
            lblMapa2.Text = string.Empty;
        }
        catch (Exception ex)
        {
            lblMensaje.Text = "Falla al guardar el archivo en el servidor.";
            ATDAL.AgregarError("Subir Mapa del Lugar Municipios", ex);
        }
        CargaMunicipios(Convert.ToInt32(lblRegionId.Text));
    }
}
