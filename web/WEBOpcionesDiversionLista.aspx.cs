/*
 * Lists the places for one entertainment option, with optional region and municipality filters. On
 * first load the id and language come from the query string into labels that keep them across
 * postbacks. Every request then sets filter visibility, reloads the option's header, runs the
 * place search and rebinds the side list of options. Region changes cascade into the municipality
 * list and a new search.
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

public partial class WEBOpcionesDiversionLista : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Query values are read only on first load; postbacks rely on the labels' preserved text.
        if (!Page.IsPostBack)
        {
            lblOpcionDiversionId.Text = (Request.Params["id"] == null) ? string.Empty : Server.HtmlEncode(Request.Params["id"]);
            lblIdioma.Text = (Request.Params["idioma"] == null) ? string.Empty : Server.HtmlEncode(Request.Params["idioma"]);

            CargarRegiones();
        }

        // Only ids 34 and 69 show the region and municipality filters; every other id hides them,
        // though Buscar still passes their selected values.
        switch (lblOpcionDiversionId.Text)
        {
            case "34":
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                break;

            case "69":
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                break;

            default:
                lblRegiones.Visible = ddlRegiones.Visible = false;
                lblMunicipios.Visible = ddlMunicipios.Visible = false;
                break;
        }

        CargarDatosOD();
        Buscar();
        CargarOpcionesDiversion();
    }

    /// <summary>
    /// Binds regions for the language and option id, then calls the region handler directly so
    /// municipalities load and the list is searched. Convert.ToInt32 throws on an empty or
    /// non-numeric id; the empty catch swallows it and leaves both lists unbound.
    /// </summary>
    private void CargarRegiones()
    {
        try
        {
            System.Data.DataTable dtRegiones = ATDAL.WEBGetRegionesTodas(lblIdioma.Text, System.Convert.ToInt32(lblOpcionDiversionId.Text));
            ddlRegiones.DataSource = dtRegiones;
            ddlRegiones.DataValueField = "id";
            ddlRegiones.DataTextField = "nombre";
            ddlRegiones.DataBind();

            ddlRegiones_SelectedIndexChanged(ddlRegiones, null);
        }
        catch { }
    }

    /// <summary>
    /// Fills description, slogan and icon from the first row only when the option exists; otherwise
    /// these controls keep their markup values.
    /// </summary>
    private void CargarDatosOD()
    {
        System.Data.DataTable dtOpcionesDiv = ATDAL.WEBGetOpcionesDiversionPorId(lblOpcionDiversionId.Text, lblIdioma.Text);

        if (dtOpcionesDiv.Rows.Count > 0)
        {
            lblDescripcion.Text = dtOpcionesDiv.Rows[0]["Descripcion"].ToString();
            lblSlogan.Text = dtOpcionesDiv.Rows[0]["Slogan"].ToString();
            imgIcono.ImageUrl = dtOpcionesDiv.Rows[0]["Icono"].ToString();
        }
    }

    /// <summary>
    /// An empty drop-down gives an empty SelectedValue, so hidden or unloaded filters reach the
    /// query as empty strings.
    /// </summary>
    private void Buscar()
    {
        if (lblIdioma.Text == "ESP")
            imgGuia.ImageUrl = "iconos/opdiv_guia_esp.gif";
        else if(lblIdioma.Text == "ING")
            imgGuia.ImageUrl = "iconos/opdiv_guia_ing.gif";

        System.Data.DataTable dtLugares = ATDAL.WEBGetLugaresOpcionesDiversionPorOD(lblOpcionDiversionId.Text, lblIdioma.Text, ddlMunicipios.SelectedValue, ddlRegiones.SelectedValue);
        grdLista.DataSource = dtLugares;
        grdLista.DataBind();
    }

    private void CargarOpcionesDiversion()
    {
        System.Data.DataTable dtOpcionesDiv = ATDAL.WEBGetOpcionesDiversionTodas(lblIdioma.Text);

        dlOpcionesDiversion.DataSource = dtOpcionesDiv;
        dlOpcionesDiversion.DataBind();
    }

    /// <summary>
    /// Page_Load has already run Buscar on this postback, so the grid's data source is set and
    /// rebinding shows the new page.
    /// </summary>
    protected void grdLista_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grdLista.PageIndex = e.NewPageIndex;
        grdLista.DataBind();
    }

    protected void lkbDetalle_OnClick(object sender, EventArgs e)
    {
        LinkButton lkb = (LinkButton)sender;
        // The clicked link's CommandArgument becomes the detail id; the language is passed along
        // in the query string.
        Server.Transfer("WEBOpcionesDiversionDetalle.aspx?id=" + lkb.CommandArgument + "&idioma=" + lblIdioma.Text);
    }

    protected void dlOpcionesDiversion_ItemCommand(Object source, DataListCommandEventArgs e)
    {
        dlOpcionesDiversion.SelectedIndex = e.Item.ItemIndex;
    }

    /// <summary>
    /// After rebinding, a drop-down with items reports its first item as SelectedValue, so the
    /// search that follows filters on the region's first municipality.
    /// </summary>
    protected void ddlRegiones_SelectedIndexChanged(object sender, EventArgs e)
    {
        System.Data.DataTable dtMunicipios = ATDAL.WEBGetMunicipiosPorRegion(ddlRegiones.SelectedValue, System.Convert.ToInt32(lblOpcionDiversionId.Text));
        ddlMunicipios.DataSource = dtMunicipios;
        ddlMunicipios.DataValueField = "Id";
        ddlMunicipios.DataTextField = "nombre";
        ddlMunicipios.DataBind();

        Buscar();
    }

    protected void ddlMunicipios_SelectedIndexChanged(object sender, EventArgs e)
    {
        Buscar();
    }
}
