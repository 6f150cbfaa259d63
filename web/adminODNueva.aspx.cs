/*
 * Creates or edits one activity in one language. The id from the request parameters is kept in
 * lblODId across postbacks. When an id is present, the page loads that activity's row for the
 * selected language and saves update it; otherwise a save inserts a new activity and returns to
 * the list page. An icon upload stores the file under iconos/ with a unique name and puts its path
 * in lblIcon, which is the value saved with the activity. The photos link is shown only when an id
 * is known, and it transfers to adminFotos.aspx with that id.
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

public class adminODNueva : System.Web.UI.Page
{
    #region Controles
    protected System.Web.UI.WebControls.Label lblIdioma;
    protected System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected System.Web.UI.WebControls.Label lblTitulo;
    protected System.Web.UI.WebControls.Label lblIcon;
    protected System.Web.UI.WebControls.Label lblNombre;
    protected System.Web.UI.WebControls.TextBox txtNombre;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtSlogan;
    protected System.Web.UI.WebControls.Label lblIcono;
    protected System.Web.UI.WebControls.FileUpload filIcono;
    protected System.Web.UI.WebControls.Button btnIcono;
    protected System.Web.UI.WebControls.Image imgIcono;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label lblDescripcion;
    protected System.Web.UI.WebControls.TextBox txtDescripcion;
    protected System.Web.UI.WebControls.CheckBox chkActivo;
    protected System.Web.UI.WebControls.Button btnReg;
    protected System.Web.UI.WebControls.LinkButton lnkFotos;
    protected System.Web.UI.WebControls.Label lblMensaje;
    protected System.Web.UI.WebControls.Label lblODId;
    #endregion

    private string ODId = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");

        if (!Page.IsPostBack)
        {
            // Position 0 is the default, kept when the session language is not ESP, ING or FRA.
            ddlIdiomas.SelectedIndex = 0;

            // Request.Params covers the query string, form, cookies and server variables; a
            // non-numeric id makes the Convert.ToInt32 below throw.
            lblODId.Text = (Request.Params["id"] == null) ? string.Empty : Request.Params["id"].ToString();

            string strIdioma = (string)Session["sIdioma"];

            if (strIdioma == "ESP")
                ddlIdiomas.SelectedIndex = 0;
            if (strIdioma == "ING")
                ddlIdiomas.SelectedIndex = 1;
            if (strIdioma == "FRA")
                ddlIdiomas.SelectedIndex = 2;

            if (ODId != null && lblODId.Text != string.Empty)
            {
                DataTable dtOD = ATDAL.ObtenerODPorId(Convert.ToInt32(lblODId.Text), ddlIdiomas.SelectedValue);

                if (dtOD.Rows.Count > 0)
                {
                    txtNombre.Text = Convert.ToString(dtOD.Rows[0]["nombre"]);
                    txtSlogan.Text = Convert.ToString(dtOD.Rows[0]["slogan"]);
                    txtDescripcion.Text = Convert.ToString(dtOD.Rows[0]["descripcion"]);
                    lblIcon.Text = Convert.ToString(dtOD.Rows[0]["icono"]);
                    imgIcono.ImageUrl = Convert.ToString(dtOD.Rows[0]["icono"]);
                    // The cast needs activo to be a non-null boolean; DBNull throws
                    // InvalidCastException.
                    chkActivo.Checked = (bool)dtOD.Rows[0]["activo"];

                    btnReg.Text = "Actualizar";
                    lblTitulo.Text = "Editar Actividad";
                    lblMensaje.Text = "";
                }
                else
                {
                    // The id stays in lblODId, so a save from here calls ActualizarOD for this
                    // language.
                    lblMensaje.Text = "No se encontró el registro";
                }
            }
            else
            {
                btnReg.Text = "Registrar";
                lblTitulo.Text = "Crear Actividad";
            }
        }

        // Runs on every request, postbacks included, so the photos link follows lblODId. On a
        // click postback this runs before the handler changes the label.
        if (lblODId.Text != string.Empty)
            lnkFotos.Visible = true;
        else
            lnkFotos.Visible = false;
    }

    /// <summary>
    /// An empty lblODId inserts, and a successful insert transfers to the list page; otherwise
    /// ActualizarOD updates this id in the selected language. A missing usuarioId session value
    /// converts to 0.
    /// </summary>
    protected void btnReg_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";

        if (lblODId.Text == string.Empty)
        {
            // lblIcon.Text is the icon path that gets saved; it comes from the loaded row or from
            // btnIcono_Click.
            if (ATDAL.AgregarOD(txtNombre.Text, txtSlogan.Text, txtDescripcion.Text, lblIcon.Text, Convert.ToInt32(Session["usuarioId"]), ddlIdiomas.SelectedValue, chkActivo.Checked))
                Server.Transfer("adminODLista.aspx");
            else
            {
                lblMensaje.Text = "Problemas al tratar de registrar la Actividad.";
                return;
            }

        }
        else
        {
            if (lblODId.Text != string.Empty)
            {
                if (!ATDAL.ActualizarOD(Convert.ToInt32(lblODId.Text), txtNombre.Text, txtSlogan.Text, txtDescripcion.Text, lblIcon.Text, Convert.ToInt32(Session["usuarioId"]), ddlIdiomas.SelectedValue, chkActivo.Checked))
                {
                    lblMensaje.Text = "Problemas al tratar de registrar la Actividad.";
                    return;
                }
            }
        }

        // After a successful update, the form returns to create mode; slogan, icon and the active
        // flag are not cleared. A failed save keeps the form as it was.
        LimpiarControles();

        btnReg.Text = "Registrar";
    }

    private void LimpiarControles()
    {
        // Clearing lblODId is what turns the next save into an insert.
        lblODId.Text = txtNombre.Text = txtDescripcion.Text = string.Empty;
    }

    protected void lnkFotos_Click(object sender, EventArgs e)
    {
        // Server.Transfer keeps the query string in the path, so adminFotos.aspx can read opcion
        // and id from it.
        Server.Transfer("adminFotos.aspx?opcion=1&id=" + lblODId.Text);
    }

    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblMensaje.Text = "";

        Session["sIdioma"] = ddlIdiomas.SelectedValue;

        // Reloads the activity in the newly chosen language; as in Page_Load, a language with no
        // row only shows a message, and the next save adds that language's row.
        if (ODId != null && lblODId.Text != string.Empty)
        {
            DataTable dtOD = ATDAL.ObtenerODPorId(Convert.ToInt32(lblODId.Text), ddlIdiomas.SelectedValue);

            if (dtOD.Rows.Count > 0)
            {
                txtNombre.Text = Convert.ToString(dtOD.Rows[0]["nombre"]);
                txtSlogan.Text = Convert.ToString(dtOD.Rows[0]["slogan"]);
                txtDescripcion.Text = Convert.ToString(dtOD.Rows[0]["descripcion"]);
                lblIcon.Text = Convert.ToString(dtOD.Rows[0]["icono"]);
                imgIcono.ImageUrl = Convert.ToString(dtOD.Rows[0]["icono"]);
                chkActivo.Checked = (bool)dtOD.Rows[0]["activo"];
            }
            else
            {
                lblMensaje.Text = "No se encontró el registro";
            }

            btnReg.Text = "Actualizar";
            lblTitulo.Text = "Editar Actividad";
        }
        else
        {
            lblTitulo.Text = "Crear Actividad";
            btnReg.Text = "Registrar";
        }
    }

    #region Método btnIcono_Click
    /// <summary>
    /// Stores the uploaded icon under the first free name iconos/icono_N.gif, counting N from 1,
    /// whatever the original format: with icono_1.gif present, the next upload becomes icono_2.gif.
    /// A zero-length upload only shows a message, and write failures are logged through
    /// ATDAL.AgregarError. The activity record changes only when it is saved afterwards.
    /// </summary>
    protected void btnIcono_Click(object sender, EventArgs e)
    {
        string strPath = @"iconos/";

        lblMensaje.Text = "";

        // Leer el archivo.
        if (filIcono.PostedFile != null)
        {
            try
            {
                HttpPostedFile MyFile = filIcono.PostedFile;

                int Len = MyFile.ContentLength;

                if (Len == 0)
                {
                    lblMensaje.Text = "Falla al subir el archivo.";
                    return;
                }

                byte[] Input = new Byte[Len];
                MyFile.InputStream.Read(Input, 0, Len);

                string sTempArchivo = "icono";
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

                // FileMode.Create would replace a file of that name, but the loop above has picked
                // one that did not exist when checked.
                FileStream fs1 = new FileStream(Server.MapPath(strPath + sbArchivo.ToString()), System.IO.FileMode.Create);
                fs1.Write(Input, 0, Input.Length);
                fs1.Close();

                imgIcono.ImageUrl = @"iconos/" + sbArchivo.ToString();
                // imgIcono only shows the icon; lblIcon is what btnReg_Click passes to ATDAL.
                lblIcon.Text = @"iconos/" + sbArchivo.ToString();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = "El archvio no pudo ser guardado.";
                ATDAL.AgregarError("OpcionesDiversionNuevo", ex);
            }
        }
    }
    #endregion
}
