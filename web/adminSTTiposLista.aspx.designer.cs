public partial class adminSTTiposLista {
    protected global::System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.GridView grdActividades;
}
