/*
 * Only checks for a non-empty "regID" session value and transfers the request to Conexion.aspx
 * when it is missing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class adminPrincipal : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString() == string.Empty)
            Server.Transfer("Conexion.aspx");
    }
}
