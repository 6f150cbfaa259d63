public partial class adminCatMunicipios {
    protected global::System.Web.UI.WebControls.Label lblMunicipioId;
    protected global::System.Web.UI.WebControls.Label lblRegionId;
    protected global::System.Web.UI.WebControls.DropDownList ddlRegiones;
    protected global::System.Web.UI.WebControls.GridView grdMunicipios;
    protected global::System.Web.UI.WebControls.TextBox txtMunicipio;
    protected global::System.Web.UI.WebControls.Image imgMapa1;
    protected global::System.Web.UI.WebControls.Image imgMapa2;
    protected global::System.Web.UI.WebControls.Label lblMapa1;
    protected global::System.Web.UI.WebControls.Label lblMapa2;
    protected global::System.Web.UI.WebControls.Label lblEditando;
    protected global::System.Web.UI.WebControls.FileUpload filMapa1;
    protected global::System.Web.UI.WebControls.FileUpload filMapa2;
    protected global::System.Web.UI.WebControls.Label lblMensaje;
}
