/*
 * Checks the public entry pages through a Browser: the home page's links to both guides in both
 * languages and to sign-in, a test page, the failed sign-in message, and an admin page requested
 * without a session.
 */
using System.Collections.Generic;
using Xunit;

namespace Sitio.Tests
{
    public class InicioTests
    {
        [Fact]
        public void HomeLinksToBothGuidesInBothLanguagesAndToSignIn()
        {
            var b = new Browser();
            b.Get("Default.aspx");
            foreach (var link in new[] { "WEBServiciosTuristicosGuia.aspx?idioma=ESP", "WEBServiciosTuristicosGuia.aspx?idioma=ING",
                                         "WEBOpcionesDiversionGuia.aspx?idioma=ESP", "WEBOpcionesDiversionGuia.aspx?idioma=ING", "Conexion.aspx" })
                Assert.NotNull(b.Tag("a", "href", link));
        }

        [Fact]
        public void TestPageIsServed()
        {
            var b = new Browser();
            b.Get("Test.aspx");
            Assert.Equal("Test", b.Text("form1"));
        }

        [Fact]
        public void WrongUserAndPasswordShowTheMessage()
        {
            var b = new Browser();
            b.Get("Conexion.aspx");
            // The password box must render as type password.
            Assert.Equal("password", Browser.Attr(b.Tag("input", "name", "txtContraseña"), "type"));
            // Posting unknown credentials through bntEntrar must keep the user on the page and
            // show the error message.
            b.Post(new Dictionary<string, string> { ["txtUsuario"] = "nadie", ["txtContraseña"] = "mala" }, button: "bntEntrar");
            Assert.Equal("El nombre de usuario o contraseña es incorrecto o no hay conexión con el servidor.", b.Text("lblMensaje"));
        }

        [Fact]
        public void AdminPageWithoutSessionShowsSignIn()
        {
            var b = new Browser();
            // With no session, asking for the admin page must show the sign-in button.
            b.Get("adminPrincipal.aspx");
            Assert.NotNull(b.Tag("input", "name", "bntEntrar"));
        }
    }
}
