public partial class WEBServiciosTuristicosGuia {
    protected global::System.Web.UI.WebControls.Label lblIdioma;
    protected global::System.Web.UI.WebControls.Image imgGuia;
    protected global::System.Web.UI.WebControls.DataList dlServTurTipos;
}
