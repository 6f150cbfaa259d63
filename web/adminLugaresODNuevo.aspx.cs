/*
 * Creates or edits a record that links a place from ddlLugar with an activity option from ddlOD,
 * along with its texts in the language chosen in ddlIdiomas. On the first request, an id in the
 * query string puts the page in edit mode and loads the record in the session's language.
 * lblLugarODId then marks edit mode across postbacks. It controls whether the photo and preview
 * links show, whether btnRegistrar adds or updates, and which id lnkFotos sends. Changing the
 * language stores it in the session and reloads the record's texts in that language.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class adminLugaresODNuevo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
        {
            Server.Transfer("Conexion.aspx");
        }
        if (!Page.IsPostBack)
        {
            // The raw id is kept for Convert.ToInt32, which throws on a non-numeric value, while
            // the label receives the encoded form.
            string lugarodid = Request.Params["id"] == null ? string.Empty : Request.Params["id"].ToString();
            string idioma = (string)Session["sIdioma"];
            // The session values ESP, ING and FRA select items 0, 1 and 2; any other value, null
            // included, leaves the list's default selection.
            if (idioma == "ESP")
            {
                ddlIdiomas.SelectedIndex = 0;
            }
            if (idioma == "ING")
            {
                ddlIdiomas.SelectedIndex = 1;
            }
            if (idioma == "FRA")
            {
                ddlIdiomas.SelectedIndex = 2;
            }
            if (lugarodid != string.Empty)
            {
                lblLugarODId.Text = HttpUtility.HtmlEncode(lugarodid);
                // The language is chosen first because CargarDatosLugarOD reads the record in the
                // selected language.
                CargarDatosLugarOD(Convert.ToInt32(lugarodid));
                lblTitulo.Text = "Editar Lugar/Actividad";
                lnkMostrar.Visible = true;
                // The preview link opens the detail page for this id in the chosen language, in a
                // new window.
                lnkMostrar.NavigateUrl = "WEBOpcionesDiversionDetalle.aspx?id=" + lblLugarODId.Text + "&idioma=" + ddlIdiomas.SelectedValue;
                lnkMostrar.Target = "_blank";

            }
            else
            {
                lblTitulo.Text = "Crear Lugar/Actividad";
                lnkMostrar.Visible = false;
            }
        }
        // This runs on every request and overrides the visibility set above, so both links follow
        // lblLugarODId even after postbacks.
        if (lblLugarODId.Text.Length > 0)
        {
            lnkFotos.Visible = true;
            lnkMostrar.Visible = true;
        }
        else
        {
            lnkFotos.Visible = false;
            lnkMostrar.Visible = false;
        }
    }
    private void CargarDatosLugarOD(int lugarODId)
    {
        DataTable dt = ATDAL.ObtenerLugarODPorId(lugarODId, ddlIdiomas.SelectedValue);
        if (dt.Rows.Count > 0)
        {
            lblLugarODId.Text = lugarODId.ToString();
            // A database null passes the null check but Convert.ToString turns it into an empty
            // string. Each change handler is called directly with null arguments, and each only
            // rebinds its own list.
            ddlLugar.SelectedValue = dt.Rows[0]["lugarId"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["lugarId"]);
            ddlLugar_SelectedIndexChanged(ddlLugar, null);
            ddlOD.SelectedValue = dt.Rows[0]["opciondiversionId"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["opciondiversionId"]);
            ddlOD_SelectedIndexChanged(ddlOD, null);
            txtSlogan.Text = dt.Rows[0]["slogan"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["slogan"]);
            txtDescripcion.Text = dt.Rows[0]["descripcion"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["descripcion"]);
            txtActividades.Text = dt.Rows[0]["actividad"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["actividad"]);
            txtTipo.Text = dt.Rows[0]["tipo"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["tipo"]);
            txtTemporada.Text = dt.Rows[0]["temporada"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["temporada"]);
            txtDificultad.Text = dt.Rows[0]["dificultad"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["dificultad"]);
            txtDistancia.Text = dt.Rows[0]["distancia"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["distancia"]);
            txtDuracion.Text = dt.Rows[0]["duracion"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["duracion"]);
            txtRequerimientos.Text = dt.Rows[0]["requerimientos"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["requerimientos"]);
            txtHorarios.Text = dt.Rows[0]["horarios"] == null ? string.Empty : Convert.ToString(dt.Rows[0]["horarios"]);
            // The value is cast directly, so a database null in activo throws
            // InvalidCastException.
            chkActivo.Checked = (bool)dt.Rows[0]["activo"];
            txtOrden.Text = dt.Rows[0]["orden"].ToString();
            // The button caption changes only when a record was found.
            btnRegistrar.Text = "Actualizar";
        }
    }
    protected void ddlLugar_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlLugar.DataBind();
    }
    protected void ddlOD_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddlOD.DataBind();
    }
    protected void ddlIdiomas_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The language is kept in the session, so a later first load of this page or
        // adminSTTiposLista starts in it.
        Session["sIdioma"] = ddlIdiomas.SelectedValue;
        if (lblLugarODId.Text.Length > 0)
        {
            // Reloading replaces any unsaved changes in the form with the record's texts in the
            // new language.
            CargarDatosLugarOD(Convert.ToInt32(lblLugarODId.Text));
        }
        lnkMostrar.NavigateUrl = "WEBOpcionesDiversionDetalle.aspx?id=" + lblLugarODId.Text + "&idioma=" + ddlIdiomas.SelectedValue;
        lnkMostrar.Target = "_blank";

    }
    protected void btnRegistrar_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = "";
        int ordenEnvio;
        // The order is checked before anything is sent, so a non-integer value stops the save with
        // a message.
        if (!int.TryParse(txtOrden.Text, out ordenEnvio))
        {
            lblMensaje.Text = "El \"orden\" debe ser un número.";
            return;
        }

        if (lblLugarODId.Text == string.Empty)
        {
            // Convert.ToInt32 of a missing usuarioId session value gives 0.
            if (ATDAL.AgregarLugarOD(Convert.ToInt32(ddlLugar.SelectedValue),
                Convert.ToInt32(ddlOD.SelectedValue), txtSlogan.Text, txtDescripcion.Text,
                txtActividades.Text, txtTipo.Text, txtTemporada.Text, txtDificultad.Text, txtDistancia.Text,
                txtDuracion.Text, txtRequerimientos.Text, txtHorarios.Text, ddlIdiomas.SelectedValue,
                Convert.ToInt32(Session["usuarioId"]), chkActivo.Checked, ordenEnvio))
            {
                // On success the request goes to the list page; on failure the form stays with a
                // message.
                Server.Transfer("adminLugaresODLista.aspx");
            }
            else
            {
                lblMensaje.Text = "Falla al relacionar el lugar y la actividad.";
            }
        }
        else //actualiza
        {
            if (ATDAL.ActualizarLugarOD(Convert.ToInt32(lblLugarODId.Text), Convert.ToInt32(ddlLugar.SelectedValue),
                Convert.ToInt32(ddlOD.SelectedValue), txtSlogan.Text, txtDescripcion.Text,
                txtActividades.Text, txtTipo.Text, txtTemporada.Text, txtDificultad.Text, txtDistancia.Text,
                txtDuracion.Text, txtRequerimientos.Text, txtHorarios.Text, ddlIdiomas.SelectedValue,
                Convert.ToInt32(Session["usuarioId"]), chkActivo.Checked, ordenEnvio))
            {
                Server.Transfer("adminLugaresODLista.aspx");
            }
            else
            {
                lblMensaje.Text = "Falla al actualizar el lugar-actividad.";
            }
        }
    }
    protected void lnkFotos_Click(object sender, EventArgs e)
    {
        // The id is not checked here; the link is hidden whenever lblLugarODId is empty.
        Server.Transfer("adminFotos.aspx?opcion=2&id=" + lblLugarODId.Text);
    }
}
