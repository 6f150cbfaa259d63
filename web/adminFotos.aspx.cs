/*
 * Manages the photos attached to one record, picked by the opcion and id query values: opcion 1 to
 * 4 selects one of four record kinds, and each kind has its own ATDAL calls to list, add, make
 * default and delete photos. Page_Load checks the session, keeps opcion and id in labels so later
 * postbacks can read them, and fills the list box through CargarFotos. CargarFotos also selects
 * the first photo and shows it through lbxFotos_SelectedIndexChanged. An upload is saved under
 * fotos/ with a name built from a kind prefix, the id and a free number, and is then added through
 * ATDAL; a delete removes the database row first and the file only after that. Both file paths
 * pass through EstaDentroDeCarpeta before the disk is touched, and upload and delete both finish
 * by calling CargarFotos again.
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


public partial class adminFotos : System.Web.UI.Page
{
    #region variables página aspx
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.FileUpload filUpload;
    protected System.Web.UI.WebControls.CheckBox chkDefault;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Image img120;
    protected System.Web.UI.WebControls.Button btnUpload;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.ListBox lbxFotos;
    protected System.Web.UI.WebControls.Image img320;
    protected System.Web.UI.WebControls.Button btnQuitar;
    protected System.Web.UI.WebControls.Button btnDefault;
    protected System.Web.UI.WebControls.LinkButton lnkRegresar;
    protected System.Web.UI.WebControls.Label lblDescripcion;
    protected System.Web.UI.WebControls.Label lblDescripcionEsp;
    protected System.Web.UI.WebControls.TextBox txtDescripcionFotoEsp;
    protected System.Web.UI.WebControls.Label lblDescripcionIng;
    protected System.Web.UI.WebControls.TextBox txtDescripcionFotoIng;
    protected System.Web.UI.WebControls.Label lblDescripcionFra;
    protected System.Web.UI.WebControls.TextBox txtDescripcionFotoFra;
    /// <summary>
    /// lblOpcion and lblId hold the query-string values; label text is kept in view state by
    /// default, so the handlers read them from here on postbacks rather than from the URL.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblOpcion;
    protected System.Web.UI.WebControls.Label lblId;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty regID in the session sends the request to Conexion.aspx;
        // Server.Transfer ends the current page, so nothing below runs for that request.
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!this.Page.IsPostBack)
        {
            // UrlReferrer is null when the page is opened directly, with no referring page; the
            // return link, which reads this ViewState value, then leads to the start page.
            this.ViewState["urlAnterior"] = Request.UrlReferrer == null ? "adminPrincipal.aspx" : Request.UrlReferrer.AbsoluteUri;

            lblOpcion.Text = Request.QueryString["opcion"] == null ? string.Empty : Request.QueryString["opcion"].ToString();
            lblId.Text = Request.QueryString["id"] == null ? string.Empty : Request.QueryString["id"].ToString();

            // With no opcion the list stays unbound; the handlers below convert lblOpcion.Text
            // with Convert.ToInt32, which throws on an empty string.
            if (lblOpcion.Text != string.Empty)
                CargarFotos();
        }

        // The three description boxes are shown only for kind 4, because only its add call takes
        // descriptions. This runs on every request, so visibility keeps following lblOpcion after
        // postbacks.
        lblDescripcion.Visible = lblDescripcionEsp.Visible = lblDescripcionFra.Visible = 
        lblDescripcionIng.Visible = txtDescripcionFotoEsp.Visible = txtDescripcionFotoFra.Visible = 
        txtDescripcionFotoIng.Visible = lblOpcion.Text == "4";

        if (lblOpcion.Text != string.Empty)
        {
            // Sets Master.subtitulo on every request, with the record id appended; an opcion
            // outside 1 to 4 leaves it unchanged.
            switch (Convert.ToInt32(lblOpcion.Text))
            {
                case 1:
                    Master.subtitulo = "Administrar Fotografías para Actividad: " + lblId.Text;
                    break;
                case 2:
                    Master.subtitulo = "Administrar Fotografías para Lugar/Actividad: " + lblId.Text;
                    break;
                case 3:
                    Master.subtitulo = "Administrar Fotografías para Directorios: " + lblId.Text;
                    break;
                case 4:
                    Master.subtitulo = "Administrar Fotografías para Municipios: " + lblId.Text;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Rebinds lbxFotos from the ATDAL query for the record kind, using the row id as the item
    /// value and the foto column as the item text. That text is the bare file name that the image
    /// URLs and file deletion use later. An opcion outside 1 to 4 skips the rebind, so the box
    /// keeps its current items.
    /// </summary>
    private void CargarFotos()
    {
        DataTable dtFotos = new DataTable();

        // Page_Load calls CargarFotos only with an opcion; a non-numeric one makes Convert.ToInt32
        // throw here.
        switch (Convert.ToInt32(lblOpcion.Text))
        {
            case 1:
                dtFotos = ATDAL.ObtenerFotosPorODId(lblId.Text);
                lbxFotos.DataSource = dtFotos;
                lbxFotos.DataValueField = "id";
                lbxFotos.DataTextField = "foto";
                lbxFotos.DataBind();
                break;
            case 2:
                dtFotos = ATDAL.ObtenerFotosPorLugarODId(lblId.Text);
                lbxFotos.DataSource = dtFotos;
                lbxFotos.DataValueField = "id";
                lbxFotos.DataTextField = "foto";
                lbxFotos.DataBind();
                break;
            case 3:
                dtFotos = ATDAL.ObtenerFotosPorSTId(lblId.Text);
                lbxFotos.DataSource = dtFotos;
                lbxFotos.DataValueField = "id";
                lbxFotos.DataTextField = "foto";
                lbxFotos.DataBind();
                break;
            case 4:
                dtFotos = ATDAL.ObtenerFotosPorMunicipioId(lblId.Text);
                lbxFotos.DataSource = dtFotos;
                lbxFotos.DataValueField = "id";
                lbxFotos.DataTextField = "foto";
                lbxFotos.DataBind();
                break;
            default:
                break;
        }

        // Setting SelectedIndex in code does not raise SelectedIndexChanged, so the handler is
        // called directly to show the first photo. Its null EventArgs is never read.
        if (lbxFotos.Items.Count > 0)
        {
            lbxFotos.SelectedIndex = 0;
            lbxFotos_SelectedIndexChanged(lbxFotos, null);
        }
    }

    /// <summary>
    /// Checks the posted file, picks a free name, writes the file to fotos/ and only then adds the
    /// database row. If the ATDAL call throws, the file already written stays on disk, and the
    /// catch only shows a message and logs the exception.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        string folderPath = "fotos/";
        
        lblMensaje.Text = "";

        if (filUpload.PostedFile != null)
        {
            try
            {
                HttpPostedFile myFile = filUpload.PostedFile;

                int nFileLen = myFile.ContentLength;

                // A zero-length upload is turned away before any name is chosen or anything is
                // written.
                if (nFileLen == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }
                
                // Only the extension of the client's file name is checked, ignoring case, so
                // photo.JPG passes and photo.jpeg is refused.
                if(Path.GetExtension(myFile.FileName).ToLower() != ".jpg")
                {
                    lblMensaje.Text = "El formato de la foto debe ser JPG (.jpg)";
                    return;
                }

                byte[] fileData = new byte[nFileLen];

                myFile.InputStream.Read(fileData, 0, nFileLen);

                string prefijoId = string.Empty;

                // The prefix ties the file name to the record kind and id. For example, opcion 2
                // with id 7 gives LugarOD7 and a first name of LugarOD7_1.jpg. An opcion outside 1
                // to 4 leaves the prefix empty, which gives names like _1.jpg.
                switch (Convert.ToInt32(lblOpcion.Text))
                {
                    case 1:
                        prefijoId = "OD" + lblId.Text;
                        break;
                    case 2:
                        prefijoId = "LugarOD" + lblId.Text;
                        break;
                    case 3:
                        prefijoId = "ST" + lblId.Text;
                        break;
                    case 4:
                        prefijoId = "MP" + lblId.Text;
                        break;
                    default:
                        break;
                }

                int numeroFoto = 1;

                StringBuilder sbNombreArchivo = new StringBuilder();
                sbNombreArchivo.Append(prefijoId);
                sbNombreArchivo.Append("_");
                sbNombreArchivo.Append(numeroFoto);
                sbNombreArchivo.Append(".jpg");

                // Probes OD12_1.jpg, OD12_2.jpg, ... until it finds a free name. Holes left by
                // deleted photos are reused, so the first gap wins. Another upload running between
                // this check and the write below can pick the same name; the write then fails.
                while(System.IO.File.Exists(Server.MapPath(folderPath + sbNombreArchivo)))
                {
                    numeroFoto++;
                    
                    sbNombreArchivo.Remove(0, sbNombreArchivo.Length);

                    sbNombreArchivo.Append(prefijoId);
                    sbNombreArchivo.Append("_");
                    sbNombreArchivo.Append(numeroFoto);
                    sbNombreArchivo.Append(".jpg");
                }

                string rutaArchivo = Server.MapPath(folderPath + sbNombreArchivo);

                // The id comes from the query string and forms part of the name, so the mapped
                // path must resolve inside the fotos folder before anything is written.
                if (!EstaDentroDeCarpeta(Server.MapPath(folderPath), rutaArchivo))
                {
                    lblMensaje.Text = "El archvio no pudo ser guardado en el servidor.";
                    return;
                }

                // FileMode.CreateNew throws when a file already exists under that name, so another
                // upload's photo is never overwritten and no second row points at it.
                FileStream newFile = new FileStream(rutaArchivo, FileMode.CreateNew);

                newFile.Write(fileData, 0, fileData.Length);
                newFile.Close();

                // The stored name is the bare file name without fotos/;
                // lbxFotos_SelectedIndexChanged and BorrarArchivoFoto add the folder back.
                // chkDefault is passed through so the new photo can be made the default when it is
                // added.
                switch (Convert.ToInt32(lblOpcion.Text))
                {
                    case 1:
                        ATDAL.AgregarFotoOD(lblId.Text, sbNombreArchivo.ToString(), chkDefault.Checked);
                        lblMensaje.Text = "Foto agregada exitosamente.";
                        break;
                    case 2:
                        ATDAL.AgregarFotoLugarOD(lblId.Text, sbNombreArchivo.ToString(), chkDefault.Checked);
                        lblMensaje.Text = "Foto agregada exitosamente.";
                        break;
                    case 3:
                        ATDAL.AgregarFotoST(lblId.Text, sbNombreArchivo.ToString(), chkDefault.Checked);
                        lblMensaje.Text = "Foto agregada exitosamente.";
                        break;
                    case 4:
                        ATDAL.AgregarFotoMunicipio(lblId.Text, sbNombreArchivo.ToString(), chkDefault.Checked, 
                            txtDescripcionFotoEsp.Text, txtDescripcionFotoIng.Text, txtDescripcionFotoFra.Text);
                        lblMensaje.Text = "Foto agregada exitosamente.";
                        // Clearing the descriptions after a kind-4 add keeps them from carrying
                        // into the next upload; the CargarFotos call below then refills them from
                        // the first photo when its lookup returns one row.
                        txtDescripcionFotoEsp.Text = txtDescripcionFotoFra.Text = txtDescripcionFotoIng.Text = string.Empty;
                        break;
                    default:
                        break;
                }

                CargarFotos();
            }
            catch (Exception ex)
            {
                // Any exception from reading, writing or the ATDAL calls ends here: the user sees
                // one generic message and the exception goes to ATDAL.AgregarError.
                lblMensaje.Text = "El archvio no pudo ser guardado en el servidor.";
                ATDAL.AgregarError("Guardar Foto", ex);
            }
        }
    }

    /// <summary>
    /// Shows the selected file in both Image controls. When ObtenerMunicipioFotosPorFotoId returns
    /// exactly one row for the selected id, it also loads the three descriptions; zero or several
    /// rows leave the boxes as they were. The lookup runs for every kind, and for kinds other than
    /// 4 the boxes are hidden.
    /// </summary>
    protected void lbxFotos_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // SelectedItem is null when nothing is selected; the exception that follows is caught
            // below and reported as a failed fetch.
            img320.ImageUrl = "fotos/" + lbxFotos.SelectedItem.Text;
            img120.ImageUrl = "fotos/" + lbxFotos.SelectedItem.Text;

            DataTable dtFotosId = ATDAL.ObtenerMunicipioFotosPorFotoId(lbxFotos.SelectedValue);

            if (dtFotosId.Rows.Count == 1)
            {
                txtDescripcionFotoEsp.Text = dtFotosId.Rows[0]["descripcionEsp"].ToString();
                txtDescripcionFotoIng.Text = dtFotosId.Rows[0]["descripcionIng"].ToString();
                txtDescripcionFotoFra.Text = dtFotosId.Rows[0]["descripcionFra"].ToString();
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = "Falla al obtner la foto del servidor.";
            ATDAL.AgregarError("Obteber Foto", ex);
        }            
    }

    protected void btnDefault_Click(object sender, EventArgs e)
    {
        // ListBox.SelectedValue is an empty string when no item is selected, so this guard stops
        // before any ATDAL call gets an empty photo id.
        if (lbxFotos.SelectedValue == null || lbxFotos.SelectedValue == string.Empty)
        {
            lblMensaje.Text = "Favor de seleccionar una foto.";
            return;
        }

        // Both the photo id and the record id go to ATDAL. Unlike upload and delete, this handler
        // does not call CargarFotos, so the list and selection stay as they are.
        switch (Convert.ToInt32(lblOpcion.Text))
        {
            case 1:
                ATDAL.HacerFotoODPredeterminada(lbxFotos.SelectedValue, lblId.Text);
                lblMensaje.Text = "Foto establecida como predeterminada";
                break;
            case 2:
                ATDAL.HacerFotoLugarODPredeterminada(lbxFotos.SelectedValue, lblId.Text);
                lblMensaje.Text = "Foto establecida como predeterminada";
                break;
            case 3:
                ATDAL.HacerFotoSTPredeterminada(lbxFotos.SelectedValue, lblId.Text);
                lblMensaje.Text = "Foto establecida como predeterminada";
                break;
            case 4:
                ATDAL.HacerFotoMunicipioPredeterminada(lbxFotos.SelectedValue, lblId.Text);
                lblMensaje.Text = "Foto establecida como predeterminada";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Deletes the database row first and removes the file only when that ATDAL call returns true,
    /// so a refused delete leaves both the row and the file in place. The file name is read from
    /// the selected item, which still holds the deleted entry because CargarFotos runs only after
    /// the switch.
    /// </summary>
    protected void btnQuitar_Click(object sender, EventArgs e)
    {
        if (lbxFotos.SelectedValue == null || lbxFotos.SelectedValue == string.Empty)
        {
            lblMensaje.Text = "Favor de seleccionar una foto.";
            return;
        }

        switch (Convert.ToInt32(lblOpcion.Text))
        {
            case 1:
                if(ATDAL.BorrarFotoOD(lbxFotos.SelectedValue))
                {
                    BorrarArchivoFoto(lbxFotos.SelectedItem.Text);
                    lblMensaje.Text = "Foto borrada exitosamente.";
                }
                else
                {
                    lblMensaje.Text = "Falla al borrar foto.";
                }
                break;
            case 2:
                if(ATDAL.BorrarFotoLugarOD(lbxFotos.SelectedValue))
                {
                    BorrarArchivoFoto(lbxFotos.SelectedItem.Text);
                    lblMensaje.Text = "Foto borrada exitosamente.";
                }
                else
                {
                    lblMensaje.Text = "Falla al borrar foto.";
                }
                break;
            case 3:
                if (ATDAL.BorrarFotoST(lbxFotos.SelectedValue))
                {
                    BorrarArchivoFoto(lbxFotos.SelectedItem.Text);
                    lblMensaje.Text = "Foto borrada exitosamente.";
                }
                else
                {
                    lblMensaje.Text = "Falla al borrar foto.";
                }
                break;
            case 4:
                if (ATDAL.BorrarFotoMunicipio(lbxFotos.SelectedValue))
                {
                    BorrarArchivoFoto(lbxFotos.SelectedItem.Text);
                    lblMensaje.Text = "Foto borrada exitosamente.";
                }
                else
                {
                    lblMensaje.Text = "Falla al borrar foto.";
                }
                break;
            default:
                break;
        }
        
        // Reloading drops the deleted item and, if any photos remain, selects and shows the first
        // one.
        CargarFotos();
    }

    protected void lnkRegresar_Click(object sender, EventArgs e)
    {
        // The target was fixed on the first request and carried in view state, so postbacks on
        // this page never change where the link returns.
        Response.Redirect(this.ViewState["urlAnterior"].ToString());
    }

    /// <summary>
    /// Deletes fotos/nombre only when the mapped path stays inside the folder; any other path is
    /// skipped without a message. File.Delete does not throw when the file is already gone.
    /// </summary>
    private void BorrarArchivoFoto(string nombre)
    {
        string ruta = Server.MapPath("fotos/" + nombre);

        if (EstaDentroDeCarpeta(Server.MapPath("fotos/"), ruta))
            System.IO.File.Delete(ruta);
    }

    /// <summary>
    /// Normalises both paths with Path.GetFullPath, which resolves . and .. segments, and then
    /// tests for a prefix while ignoring case.
    /// </summary>
    private static bool EstaDentroDeCarpeta(string carpeta, string ruta)
    {
        string baseCompleta = Path.GetFullPath(carpeta);
        // The trailing separator makes sibling folders fail the prefix test. With a base of
        // C:\site\fotos\, the path C:\site\fotos2\a.jpg does not match; without the separator it
        // would.
        if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
            baseCompleta += Path.DirectorySeparatorChar;

        return Path.GetFullPath(ruta).StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
    }
    
}
