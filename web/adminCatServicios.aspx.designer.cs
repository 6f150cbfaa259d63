public partial class adminCatServicios {
    protected global::System.Web.UI.WebControls.DropDownList ddlTiposServicios;
    protected global::System.Web.UI.WebControls.GridView grdServicios;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.Label lblServicioId;
    protected global::System.Web.UI.WebControls.TextBox txtServicioEsp;
    protected global::System.Web.UI.WebControls.TextBox txtServicioIng;
    protected global::System.Web.UI.WebControls.TextBox txtServicioFra;
}
