public partial class WEBOpcionesDiversionGuia {
    protected global::System.Web.UI.WebControls.Label lblIdioma;
    protected global::System.Web.UI.WebControls.Image imgGuia;
    protected global::System.Web.UI.WebControls.DataList dlServTurTipos;
}
