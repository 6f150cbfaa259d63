/*
 * Signs a user in: the entered user name and password go to ATDAL.ObtenerPorUsuarioContrasena, and
 * the first returned row's id, user name and name are stored in session before redirecting to
 * adminPrincipal.aspx. No row, or any error, shows a message in lblMensaje instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

public partial class Conexion : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void bntEntrar_Click(object sender, EventArgs e)
    {
        try
        {
            System.Data.DataTable dtDatos = ATDAL.ObtenerPorUsuarioContrasena(txtUsuario.Text, txtContraseña.Text);

            // An empty table means no matching account; stopping here leaves the session
            // untouched.
            if (dtDatos.Rows.Count == 0)
            {
                lblMensaje.Text = "El nombre de usuario o contraseña es incorrecto o no hay conexión con el servidor.";
                return;
            }

            // The same id is stored under both regID and usuarioId, so pages reading either key
            // see it.
            Session["regID"] = dtDatos.Rows[0]["id"];
            Session["usuarioId"] = dtDatos.Rows[0]["id"];
            Session["regUsuario"] = dtDatos.Rows[0]["usuario"];
            Session["regNombre"] = dtDatos.Rows[0]["nombre"];

            // Response.Redirect ends the request by raising ThreadAbortException. The general
            // catch below sees it, but the runtime rethrows it after that block, so the redirect
            // still completes.
            Response.Redirect("adminPrincipal.aspx");
        }
        catch (SqlException)
        {
            lblMensaje.Text = "No hay conexión con el servidor.";
        }
        catch (Exception)
        {
            lblMensaje.Text = "El nombre de usuario o contraseña es incorrecto o no hay conexión con el servidor.";
        }
    }
}
