public partial class WEBOpcionesDiversionLista {
    protected global::System.Web.UI.WebControls.Label lblOpcionDiversionId;
    protected global::System.Web.UI.WebControls.Label lblIdioma;
    protected global::System.Web.UI.WebControls.Label lblRegiones;
    protected global::System.Web.UI.WebControls.DropDownList ddlRegiones;
    protected global::System.Web.UI.WebControls.Label lblMunicipios;
    protected global::System.Web.UI.WebControls.DropDownList ddlMunicipios;
    protected global::System.Web.UI.WebControls.Label lblDescripcion;
    protected global::System.Web.UI.WebControls.Label lblSlogan;
    protected global::System.Web.UI.WebControls.Image imgIcono;
    protected global::System.Web.UI.WebControls.Image imgGuia;
    protected global::System.Web.UI.WebControls.GridView grdLista;
    protected global::System.Web.UI.WebControls.DataList dlOpcionesDiversion;
}
