/*
 * Frames the site's pages: on a first request it builds a vertical navigation menu from
 * App_Data/menu.xml, sends visitors with no "regNombre" session value to Conexion.aspx, shows that
 * name and sets the session language to "ESP"; the exit link ends the session.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using skmMenu;

public partial class MasterPage : System.Web.UI.MasterPage
{
    #region Propiedades

    /// <summary>
    /// Reads and writes the header label directly, so a value assigned before this master's
    /// Page_Load runs on a first request is replaced there by subtitulo.
    /// </summary>
    public string Titulo
    {
        get { return this.lblTitulo.Text; }
        set { this.lblTitulo.Text = value; }
    }

    #endregion

    public string subtitulo = string.Empty;
    public string mensaje = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // Configura el menú
            this.mnuNavegacion.Layout = MenuLayout.Vertical;
            this.mnuNavegacion.MenuFadeDelay = 1;
            this.mnuNavegacion.DataSource = this.Server.MapPath(@"App_Data/menu.xml");
            
            this.lblTitulo.Text = this.subtitulo;
            // Vincula las fuentes de datos 
            this.mnuNavegacion.DataBind();

            // Without a signed-in user in the session, the visitor goes to the login page.
            if (this.Session["regNombre"] == null)
                this.Server.Transfer("Conexion.aspx");
            this.lblUsuario.Text = this.Session["regNombre"].ToString();
            this.Session.Add("sIdioma","ESP");
        }
    }

    protected void lnkSalir_Click(object sender, EventArgs e)
    {
        // Clear empties the stored values within this request as well, while Abandon only ends the
        // session once the request completes.
        this.Session.Clear();
        this.Session.Abandon();
        this.Response.Redirect("Conexion.aspx");
    }

}
