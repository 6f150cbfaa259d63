/*
 * Lists tourist services of one type, filtered by region, municipality, zone and category, with a
 * custom pager. On first load the type and language come from the query string into labels. The
 * filter lists are then loaded in cascade, optional preset filter values from the query string are
 * applied, and the search runs. Each filter change or pager action re-runs Buscar, which binds the
 * grid and refreshes the badge flags the markup reads. Localized labels come from a resource
 * manager and culture stored on ATDAL, which grdLista_RowDataBound also reads.
 */
using System;
using System.Globalization;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

public partial class WEBServiciosTuristicosLista : System.Web.UI.Page
{
    /// <summary>
    /// Public so the page markup can read them; Buscar resets both on every search and sets them
    /// only for type 13.
    /// </summary>
    public bool distintivoM = false;
    public bool distintivoH = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The id is HTML-encoded into a label so it survives postbacks. Later code converts it
            // with Convert.ToInt32, so a missing or non-numeric id falls back to type 8 before the
            // lists are loaded.
            lblServTurTipoId.Text = (Request.Params["id"] == null) ? string.Empty : Server.HtmlEncode(Request.Params["id"]);
            int iTipoId;
            if (!int.TryParse(lblServTurTipoId.Text, out iTipoId))
                lblServTurTipoId.Text = "8";
            lblIdioma.Text = (Request.Params["idioma"] == null) ? string.Empty : Server.HtmlEncode(Request.Params["idioma"]);
            // The culture must be set before the lists load, because row binding during the
            // searches below reads ATDAL.rm and ATDAL.cult.
            EstablecerIdioma();
            CargarCategorias();
            // Also fills municipalities and zones for the first region and runs a first search.
            CargarRegiones();
            CargarTiposServiciosTuristicos();

            // A preset value is applied only if the list holds it. Assigning a missing value to
            // SelectedValue throws, and FindByValue guards against that.
            if (Request.Params["categoriaId"] != null)
                if ((Request.Params["categoriaId"].ToString() != string.Empty) && (ddlCategorias.Items.FindByValue(Request.Params["categoriaId"].ToString()) != null))
                    ddlCategorias.SelectedValue = Request.Params["categoriaId"].ToString();

            if (Request.Params["regionId"] != null)
                if ((Request.Params["regionId"].ToString() != string.Empty) && (ddlRegiones.Items.FindByValue(Request.Params["regionId"].ToString()) != null))
                {
                    // Municipalities are rebound for the preset region so the municipioId check
                    // below searches that region's items.
                    ddlRegiones.SelectedValue = Request.Params["regionId"].ToString();
                    System.Data.DataTable dtMunicipios = ATDAL.WEBGetMunicipiosPorRegion(ddlRegiones.SelectedValue, System.Convert.ToInt32(lblServTurTipoId.Text));
                    ddlMunicipios.DataSource = dtMunicipios;
                    ddlMunicipios.DataValueField = "Id";
                    ddlMunicipios.DataTextField = "nombre";
                    ddlMunicipios.DataBind();
                }
            if (Request.Params["municipioId"] != null)
                if ((Request.Params["municipioId"].ToString() != string.Empty) && (ddlMunicipios.Items.FindByValue(Request.Params["municipioId"].ToString()) != null))
                    ddlMunicipios.SelectedValue = Request.Params["municipioId"].ToString();


            // Searches again so the grid reflects the preset filters rather than the defaults used
            // while the lists loaded.
            Buscar();
                        
        }
        // Runs on every request so the localized label texts and ATDAL's culture and resource
        // manager are set before any postback handler binds rows.
        EstablecerIdioma();

        // An empty type falls back to 8, as the first-load block already did.
        if(lblServTurTipoId.Text == string.Empty)
            lblServTurTipoId.Text = "8";

        // Chooses which filters each service type shows. For example, type 9 shows only
        // categories, while types 14, 26 and 32 show region and municipality. Ids without a case
        // hide every filter, including zones, and move the grid up to top 4px. In the listed
        // cases, zone visibility stays as the markup sets it.
        switch (System.Convert.ToInt32(lblServTurTipoId.Text))
        {            
            case 3:
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;                
              break;
            case 7:
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;                
                break;
            case 8:                
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;                
              break;
            case 9:
                lblCategoria.Visible = ddlCategorias.Visible = true;                
              break;
            case 13:
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                break;
            case 14:
                lblRegiones.Visible = ddlRegiones.Visible = true;                
                lblMunicipios.Visible = ddlMunicipios.Visible = true;                
                break;
            case 17:                
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;                
              break;
            case 26:
                lblRegiones.Visible = ddlRegiones.Visible = true;                
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                break;
            case 30:
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                lblCategoria.Visible = ddlCategorias.Visible = true;
                break;
            case 32:
                lblRegiones.Visible = ddlRegiones.Visible = true;
                lblMunicipios.Visible = ddlMunicipios.Visible = true;
                break;
            default:
                lblRegiones.Visible = ddlRegiones.Visible = false;
                lblZonas.Visible = ddlZonas.Visible = false;
                lblCategoria.Visible = ddlCategorias.Visible = false;
                lblMunicipios.Visible = ddlMunicipios.Visible = false;
                grdLista.Style[HtmlTextWriterStyle.Top] = "4px";
                break;
        }
        
        // Forces region, category and municipality visible for type 8 after the switch, whatever
        // the switch set.
        if (lblServTurTipoId.Text == "8")
        {
            lblRegiones.Visible = ddlRegiones.Visible = true;
            lblCategoria.Visible = ddlCategorias.Visible = true;
            lblMunicipios.Visible = ddlMunicipios.Visible = true;
        }
    }

    /// <summary>
    /// Maps ESP to es-MX and ING to en-US; any other non-empty code is used as a culture name
    /// directly. An empty code returns early and leaves ATDAL's previous culture and resource
    /// manager in place.
    /// </summary>
    private void EstablecerIdioma()
    {
        try
        {
            string Lang = lblIdioma.Text;
            if ((Lang == null) || (Lang.Length == 0))
                return;

            switch (Lang)
            {
                case "ESP":
                    Lang = "es-MX";                 
                    break;
                case "ING":
                    Lang = "en-US";                    
                    break;
            }

            // An unknown culture name raises CultureNotFoundException, an ArgumentException, which
            // the catch below absorbs, so the labels keep their markup text.
            ATDAL.cult = new System.Globalization.CultureInfo(Lang);
            // A file-based manager reads "idioma" .resources files from the App_Data folder for
            // the requested culture.
            ATDAL.rm = ResourceManager.CreateFileBasedResourceManager("idioma", Server.MapPath("App_Data"), null);

            lblRegiones.Text = ATDAL.rm.GetString("stlRegion", ATDAL.cult);
            lblCategoria.Text = ATDAL.rm.GetString("stlCategorias", ATDAL.cult);
            lblZonas.Text = ATDAL.rm.GetString("stlZonas", ATDAL.cult);

        }
        catch (ArgumentException) { }
        catch (Exception) { }

    }

    private void Buscar()
    {
        // Every filter's SelectedValue is passed, so an empty list contributes an empty string.
        System.Data.DataTable dtServTur = ATDAL.WEBGetServiciosTuristicos(lblServTurTipoId.Text, ddlRegiones.SelectedValue, ddlMunicipios.SelectedValue, ddlZonas.SelectedValue, ddlCategorias.SelectedValue, lblIdioma.Text);
        // Counts all returned rows, not just the rows on the visible page.
        lblTotalRegistros.Text = dtServTur.Rows.Count.ToString();
        // Only the columns defined in markup render.
        grdLista.AutoGenerateColumns = false;
        grdLista.DataSource = dtServTur;
        grdLista.DataBind();
        
        distintivoM = false;
        distintivoH = false;
        // The badges come from the first row only. Lower-casing lets a boolean rendered as "True"
        // match.
        if (lblServTurTipoId.Text == "13" && dtServTur.Rows.Count > 0)
        {
            if (dtServTur.Rows[0]["distintivoM"].ToString().ToLower() == "true")
                distintivoM = true;
            if (dtServTur.Rows[0]["distintivoH"].ToString().ToLower() == "true")
                distintivoH = true;
        }
    }

    private void CargarTiposServiciosTuristicos()
    {
        if (lblIdioma.Text == "ESP")
            imgGuia.ImageUrl = "iconos/guia_serv_tur_esp.gif";
        else if (lblIdioma.Text == "ING")
            imgGuia.ImageUrl = "iconos/guia_serv_tur_ing.gif";

        System.Data.DataTable dtServTurTipos = ATDAL.WEBGetServiciosTuristicosTiposTodos(lblIdioma.Text);

        dlServTurTipos.DataSource = dtServTurTipos;
        dlServTurTipos.DataBind();
    }

    protected void grdLista_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
    }
    /// <summary>
    /// Categories depend on the service type and language, so they are loaded once on first load
    /// after the type is resolved.
    /// </summary>
    private void CargarCategorias()
    {
        System.Data.DataTable dtCategorias = ATDAL.WEBGetServiciosTuristicosCategoriasPorTipoServicio(lblServTurTipoId.Text, lblIdioma.Text);
        ddlCategorias.DataSource = dtCategorias;
        ddlCategorias.DataValueField = "id";
        ddlCategorias.DataTextField = "nombre";
        ddlCategorias.DataBind();
    }

    /// <summary>
    /// Convert.ToInt32 throws on a non-numeric type. The empty catch leaves regions, municipalities
    /// and zones unbound and skips the cascaded search.
    /// </summary>
    private void CargarRegiones()
    {
        try
        {
            System.Data.DataTable dtRegiones = ATDAL.WEBGetRegionesTodas(lblIdioma.Text, System.Convert.ToInt32(lblServTurTipoId.Text));
            ddlRegiones.DataSource = dtRegiones;
            ddlRegiones.DataValueField = "id";
            ddlRegiones.DataTextField = "nombre";
            ddlRegiones.DataBind();

            ddlRegiones_SelectedIndexChanged(ddlRegiones, null);
        }
        catch { }
    }

    /// <summary>
    /// Municipalities depend on region and service type, and zones on region and language. After
    /// rebinding, each list reports its first item as SelectedValue, so the following search
    /// filters on that municipality and zone.
    /// </summary>
    protected void ddlRegiones_SelectedIndexChanged(object sender, EventArgs e)
    {
        System.Data.DataTable dtMunicipios = ATDAL.WEBGetMunicipiosPorRegion(ddlRegiones.SelectedValue, System.Convert.ToInt32(lblServTurTipoId.Text));
        ddlMunicipios.DataSource = dtMunicipios;
        ddlMunicipios.DataValueField = "Id";
        ddlMunicipios.DataTextField = "nombre";
        ddlMunicipios.DataBind();

        System.Data.DataTable dtZonas = ATDAL.WEBGetZonasPorRegion(ddlRegiones.SelectedValue, lblIdioma.Text);
        ddlZonas.DataSource = dtZonas;
        ddlZonas.DataValueField = "Id";
        ddlZonas.DataTextField = "nombre";
        ddlZonas.DataBind();

        Buscar();
    }

    protected void lkbDetalle_OnClick(object sender, EventArgs e)
    {
        LinkButton lkb = (LinkButton)sender;
        // Passes the row's id, the language and the current type to the detail page by
        // Server.Transfer.
        Server.Transfer("WEBServiciosTuristicosDetalle.aspx?id=" + lkb.CommandArgument + "&idioma=" + lblIdioma.Text + "&tipo=" + lblServTurTipoId.Text);
    }

    protected void dlServTurTipos_ItemCommand(Object source, DataListCommandEventArgs e)
    {
        dlServTurTipos.SelectedIndex = e.Item.ItemIndex;
    }

    protected void grdLista_RowDataBound(Object sender, GridViewRowEventArgs e)
    {        
        try
        {
            // The link text comes from the stlMasInfo resource for the current culture.
            if (e.Row.FindControl("lkbDetalle") != null)
            {
                LinkButton lkb = (LinkButton)e.Row.FindControl("lkbDetalle");
                lkb.Text = ATDAL.rm.GetString("stlMasInfo", ATDAL.cult);
            }

            // The category icon stays visible only for type 8.
            Image imgCat = (Image)e.Row.FindControl("imgIconoCategoria");

            if (lblServTurTipoId.Text != "8")
            {
                if (imgCat != null)
                    imgCat.Visible = false;
            }

        }
        catch (ArgumentException) { }
        catch (Exception) { }

    }

    protected void ddlCategorias_SelectedIndexChanged(object sender, EventArgs e)
    {
        Buscar();
    }

    protected void ddlZonas_SelectedIndexChanged(object sender, EventArgs e)
    {
        Buscar();
    }

    protected void ddlMunicipios_SelectedIndexChanged(object sender, EventArgs e)
    {
        Buscar();
    }

    protected void grdLista_DataBound(Object sender, EventArgs e)
    {
        // BottomPagerRow is null when the grid shows no pager, so nothing is filled.
        GridViewRow pagerRow = grdLista.BottomPagerRow;

        if (pagerRow == null)
            return;

        DropDownList pageList = (DropDownList)pagerRow.Cells[0].FindControl("ddlPaginas");
        Label lblNumeroPaginas = (Label)pagerRow.Cells[0].FindControl("lblNumeroPaginas");

        if (pageList != null)
        {
            // Item i shows page i + 1, so an item's index equals its page index. For example,
            // PageCount 3 and PageIndex 1 give items "1", "2" and "3", with "2" selected.
            for (int i = 0; i < grdLista.PageCount; i++)
            {
                int intPaginaNumero = i + 1;

                ListItem lstItem = new ListItem(intPaginaNumero.ToString());

                if (i == grdLista.PageIndex)
                    lstItem.Selected = true;

                pageList.Items.Add(lstItem);
            }
        }

        if (lblNumeroPaginas != null)
        {
            lblNumeroPaginas.Text = grdLista.PageCount.ToString();
        }

    }
    protected void ddlPaginas_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridViewRow pagerRow = grdLista.BottomPagerRow;
        DropDownList pageList = (DropDownList)pagerRow.Cells[0].FindControl("ddlPaginas");
        // Works because each item's index matches its page index, as built in grdLista_DataBound.
        // Postbacks do not re-run Buscar in Page_Load, so the grid is rebound here.
        grdLista.PageIndex = pageList.SelectedIndex;
        Buscar();
    }

    protected void imb_Command(Object sender, CommandEventArgs e)
    {
        int iPaginaActual = grdLista.PageIndex;

        // The command argument is matched case-insensitively. An unrecognized value leaves the
        // page index unchanged but still rebinds.
        switch (e.CommandArgument.ToString().ToLower())
        {
            case ("first"):
                grdLista.PageIndex = 0;
                break;

            case ("prev"):
                if (iPaginaActual > 0)
                    grdLista.PageIndex = iPaginaActual - 1;
                break;

            case ("next"):
                if (iPaginaActual < grdLista.PageCount)
                    grdLista.PageIndex = iPaginaActual + 1;
                break;

            case ("last"):
                grdLista.PageIndex = grdLista.PageCount;
                break;
        }
        // Rebinding is needed because Page_Load does not search on postbacks.
        Buscar();
    }
}
