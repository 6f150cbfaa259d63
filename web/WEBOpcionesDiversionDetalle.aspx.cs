/*
 * Shows the details of one record, chosen by the "id" and "idioma" request parameters. On the
 * first request only, Page_Load copies both values, HTML-encoded, into the lblLODid and lblIdioma
 * labels. Every ATDAL query then reads its key from those labels. The main row fills the labels,
 * images and links. Further queries fill the two grids and the photo list, and
 * dlFotos_ItemDataBound makes each thumbnail swap the main photo in the browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

public partial class WEBOpcionesDiversionDetalle : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // A missing parameter becomes an empty string. The DAL receives the encoded text, so
            // an "&" in the id arrives as "&amp;".
            lblLODid.Text = Request.Params["id"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["id"]);
            lblIdioma.Text = Request.Params["idioma"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["idioma"]);
            CargarDatosLugaresOpcionesDiversion();
        }
    }
    private void CargarDatosLugaresOpcionesDiversion()
    {
        DataTable dt = ATDAL.WEBGetLugaresOpcionesDiversionPorId(lblLODid.Text, lblIdioma.Text);
        // If no row is returned, nothing is filled or bound, and the page keeps its default
        // control values.
        if (dt.Rows.Count > 0)
        {
            lblLugar.Text = dt.Rows[0]["Lugar"].ToString();
            lblDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
            lblUbicacion.Text = dt.Rows[0]["Ubicacion"].ToString();
            imgFoto.ImageUrl = dt.Rows[0]["Foto"].ToString();
            imgMapa.ImageUrl = dt.Rows[0]["Mapa"].ToString();
            imgIcono.ImageUrl = dt.Rows[0]["Icono"].ToString();
            lblDireccion.Text = dt.Rows[0]["Direccion"].ToString();
            lblMunicipioEstado.Text = dt.Rows[0]["MunicipioEstado"].ToString();
            lblTelefonos.Text = dt.Rows[0]["Telefonos"].ToString();
            lblAsentamiento.Text = dt.Rows[0]["Asentamiento"].ToString();
            lnkWeb.Target = "_blank";
            string webTexto = string.Empty;
            if (dt.Rows[0]["Web"].ToString() != string.Empty)
            {
                webTexto = dt.Rows[0]["Web"].ToString();
                // Cuts the display text just after the first known suffix. ".mx" is checked first,
                // so "abc.com.mx/x" stays "abc.com.mx", while "abc.com/x" becomes "abc.com". A
                // suffix found at index 0 does not count, and with no match the text is kept
                // whole.
                if (webTexto.IndexOf(".mx") > 0)
                {
                    webTexto = webTexto.Substring(0, webTexto.IndexOf(".mx") + 3);
                }
                else if (webTexto.IndexOf(".com") > 0)
                {
                    webTexto = webTexto.Substring(0, webTexto.IndexOf(".com") + 4);
                }
                else if (webTexto.IndexOf(".org") > 0)
                {
                    webTexto = webTexto.Substring(0, webTexto.IndexOf(".org") + 4);
                }
                else if (webTexto.IndexOf(".net") > 0)
                {
                    webTexto = webTexto.Substring(0, webTexto.IndexOf(".net") + 4);
                }
                lnkWeb.Text = "http://" + webTexto.Replace("http://", string.Empty);
                lnkWeb.NavigateUrl = "http://" + dt.Rows[0]["Web"].ToString().Replace("http://", string.Empty);
            }
            else
            {
                lnkWeb.Text = "";
                lnkWeb.NavigateUrl = "";
            }
            lnkEmail.Text = dt.Rows[0]["Email"].ToString() != string.Empty ? dt.Rows[0]["Email"].ToString() : string.Empty;
            lnkEmail.NavigateUrl = dt.Rows[0]["Email"].ToString() != string.Empty ? "mailto:" + dt.Rows[0]["Email"].ToString() : string.Empty;
            // The Actividad text is split on the bullet character into rows for grdActividades.
            // The grid is bound only when the split yields rows.
            DataTable dtActividades = ATDAL.SplitIntoDataTable(dt.Rows[0]["Actividad"].ToString(), '\u2022');
            if (dtActividades.Rows.Count > 0)
            {
                grdActividades.DataSource = dtActividades;
                grdActividades.DataBind();
            }
            DataTable dtAdicional = ATDAL.WEBGetAdicionalOpcionesDiversionPorId(lblLODid.Text, lblIdioma.Text);
            if (dtAdicional.Rows.Count > 0)
            {
                grdAdicional.DataSource = dtAdicional;
                grdAdicional.DataBind();
            }
            DataTable dtFotos = ATDAL.WEBGetLugaresOpcionesDiversionFotosPorLODid(lblLODid.Text);
            // Bound even when the table is empty. Each bound item raises dlFotos_ItemDataBound.
            dlFotos.DataSource = dtFotos;
            dlFotos.DataBind();
        }
    }
    protected void dlFotos_ItemDataBound(object sender, System.Web.UI.WebControls.DataListItemEventArgs e)
    {
        Image img = (Image)e.Item.FindControl("imgFotoTN");
        // Clicking a thumbnail sets the src of the element named imgFoto to that thumbnail's URL,
        // with no postback.
        img.Attributes.Add("OnClick", "javascript:imgFoto.src='" + img.ImageUrl + "'");
    }
}
