/*
 * Shows the list of entertainment options for one language. Every request, including postbacks,
 * reads the idioma query value HTML-encoded into lblIdioma, picks the guide image for ESP or ING,
 * and binds ATDAL.WEBGetOpcionesDiversionTodas for that language to the data list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class WEBOpcionesDiversionGuia : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        lblIdioma.Text = (Request.Params["idioma"] == null) ? string.Empty : Server.HtmlEncode(Request.Params["idioma"]);
        CargarOpcionesDiversion();
    }

    private void CargarOpcionesDiversion()
    {
        // Any code other than ESP or ING leaves the image URL as set in markup, but the options
        // are still fetched with that code.
        if (lblIdioma.Text == "ESP")
            imgGuia.ImageUrl = "iconos/opdiv_guia_esp.gif";
        else if(lblIdioma.Text == "ING")
            imgGuia.ImageUrl = "iconos/opdiv_guia_ing.gif";

        System.Data.DataTable dtOpcionesDiv = ATDAL.WEBGetOpcionesDiversionTodas(lblIdioma.Text);

        dlServTurTipos.DataSource = dtOpcionesDiv;
        dlServTurTipos.DataBind();
    }
}
