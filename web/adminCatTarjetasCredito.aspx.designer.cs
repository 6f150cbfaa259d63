public partial class adminCatTarjetasCredito {
    protected global::System.Web.UI.WebControls.GridView grdTarjetasCredito;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
    protected global::System.Web.UI.WebControls.Label lblTarjetasCreditoId;
    protected global::System.Web.UI.WebControls.TextBox txtTarjetasCredito;
}
