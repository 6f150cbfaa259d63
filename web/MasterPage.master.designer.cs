public partial class MasterPage {
    protected global::System.Web.UI.WebControls.Label lblTitulo;
    protected global::skmMenu.Menu mnuNavegacion;
    protected global::System.Web.UI.WebControls.Label lblUsuario;
}
