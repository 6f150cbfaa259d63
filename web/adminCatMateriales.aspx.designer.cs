public partial class adminCatMateriales {
    protected global::System.Web.UI.WebControls.DropDownList ddlTiposMateriales;
    protected global::System.Web.UI.WebControls.GridView grdMateriales;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.Label lblMaterialId;
    protected global::System.Web.UI.WebControls.TextBox txtMaterialEsp;
    protected global::System.Web.UI.WebControls.TextBox txtMaterialIng;
    protected global::System.Web.UI.WebControls.TextBox txtMaterialFra;
}
