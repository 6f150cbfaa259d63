public partial class WEBServiciosTuristicosLista {
    protected global::System.Web.UI.WebControls.Label lblServTurTipoId;
    protected global::System.Web.UI.WebControls.Label lblIdioma;
    protected global::System.Web.UI.WebControls.DropDownList ddlCategorias;
    protected global::System.Web.UI.WebControls.DropDownList ddlRegiones;
    protected global::System.Web.UI.WebControls.DropDownList ddlMunicipios;
    protected global::System.Web.UI.WebControls.Label lblRegiones;
    protected global::System.Web.UI.WebControls.Label lblMunicipios;
    protected global::System.Web.UI.WebControls.Label lblCategoria;
    protected global::System.Web.UI.WebControls.Label lblZonas;
    protected global::System.Web.UI.WebControls.DropDownList ddlZonas;
    protected global::System.Web.UI.WebControls.GridView grdLista;
    protected global::System.Web.UI.WebControls.Label lblTotalRegistros;
    protected global::System.Web.UI.WebControls.Image imgGuia;
    protected global::System.Web.UI.WebControls.DataList dlServTurTipos;
}
