public partial class adminCatCategorias {
    protected global::System.Web.UI.WebControls.DropDownList ddlTiposCategorias;
    protected global::System.Web.UI.WebControls.GridView grdCategorias;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.TextBox txtOrden;
    protected global::System.Web.UI.WebControls.Label lblCategoriaId;
    protected global::System.Web.UI.WebControls.TextBox txtCategoriaEsp;
    protected global::System.Web.UI.WebControls.TextBox txtCategoriaIng;
    protected global::System.Web.UI.WebControls.TextBox txtCategoriaFra;
}
