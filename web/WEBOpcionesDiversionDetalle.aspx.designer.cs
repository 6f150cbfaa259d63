public partial class WEBOpcionesDiversionDetalle {
    protected global::System.Web.UI.WebControls.Image imgFoto;
    protected global::System.Web.UI.WebControls.Image imgIcono;
    protected global::System.Web.UI.WebControls.Label lblLugar;
    protected global::System.Web.UI.WebControls.Label lblUbicacion;
    protected global::System.Web.UI.WebControls.Label lblTelefonos;
    protected global::System.Web.UI.WebControls.HyperLink lnkWeb;
    protected global::System.Web.UI.WebControls.HyperLink lnkEmail;
    protected global::System.Web.UI.WebControls.Image imgMapa;
    protected global::System.Web.UI.WebControls.DataList dlFotos;
    protected global::System.Web.UI.WebControls.Label lblDescripcion;
    protected global::System.Web.UI.WebControls.Label lblAct;
    protected global::System.Web.UI.WebControls.GridView grdActividades;
    protected global::System.Web.UI.WebControls.GridView grdAdicional;
    protected global::System.Web.UI.WebControls.Label lblDir;
    protected global::System.Web.UI.WebControls.Label lblDireccion;
    protected global::System.Web.UI.WebControls.Label lblAsentamiento;
    protected global::System.Web.UI.WebControls.Label lblMunicipioEstado;
    protected global::System.Web.UI.WebControls.Label lblIdioma;
    protected global::System.Web.UI.WebControls.Label lblLODid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
