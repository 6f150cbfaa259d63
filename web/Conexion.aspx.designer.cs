public partial class Conexion {
    protected global::System.Web.UI.WebControls.TextBox txtUsuario;
    protected global::System.Web.UI.WebControls.TextBox txtContraseña;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
}
