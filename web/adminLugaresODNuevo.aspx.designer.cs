public partial class adminLugaresODNuevo {
    protected global::System.Web.UI.WebControls.DropDownList ddlIdiomas;
    protected global::System.Web.UI.WebControls.Label lblLugarODId;
    protected global::System.Web.UI.WebControls.Label lblTitulo;
    protected global::System.Web.UI.WebControls.HyperLink lnkMostrar;
    protected global::System.Web.UI.WebControls.LinkButton lnkFotos;
    protected global::System.Web.UI.WebControls.DropDownList ddlLugar;
    protected global::System.Web.UI.WebControls.DropDownList ddlOD;
    protected global::System.Web.UI.WebControls.TextBox txtSlogan;
    protected global::System.Web.UI.WebControls.TextBox txtDescripcion;
    protected global::System.Web.UI.WebControls.TextBox txtActividades;
    protected global::System.Web.UI.WebControls.TextBox txtTipo;
    protected global::System.Web.UI.WebControls.TextBox txtTemporada;
    protected global::System.Web.UI.WebControls.TextBox txtDificultad;
    protected global::System.Web.UI.WebControls.TextBox txtDistancia;
    protected global::System.Web.UI.WebControls.TextBox txtDuracion;
    protected global::System.Web.UI.WebControls.TextBox txtRequerimientos;
    protected global::System.Web.UI.WebControls.TextBox txtHorarios;
    protected global::System.Web.UI.WebControls.CheckBox chkActivo;
    protected global::System.Web.UI.WebControls.TextBox txtOrden;
    protected global::System.Web.UI.WebControls.Button btnRegistrar;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
}
