/*
 * Checks sign-in and sign-out on Conexion.aspx and the admin menu that appears after signing in,
 * then checks that a failed sign-in is written to App_Data/errorlog.xml while the database process
 * is stopped. The error-log test kills the process whose id is in RUN_DIR/tds.pid, restarts it
 * from its own recorded command line, writes the new id back to the pid file, and waits for its
 * port to accept connections. Because that test cuts off the database for everyone, it runs in a
 * collection with parallelization disabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Sitio.Tests
{
    public class ConexionTests
    {
        [Fact]
        public void SignInOpensAdminHomeWithUserNameAndMenu()
        {
            var b = Browser.SignedIn();
            // The master page's user label shows the signed-in user's display name.
            Assert.Equal("Administrador", b.Text("ctl00_lblUsuario"));
            // Collects every href on the home page so each admin page can be matched as either an
            // absolute path or a bare file name.
            var links = Regex.Matches(b.Html, "href=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            foreach (var page in new[] { "adminPrincipal", "adminSTTiposLista", "admnSTTiposNuevo", "adminSTLista", "adminSTNuevo",
                                         "adminHoteles", "adminCabanas", "adminCatCategorias", "adminCatEquipamiento", "adminCatMateriales",
                                         "adminCatServicios", "adminCatTarjetasCredito", "adminCatRegiones", "adminCatMunicipios", "adminCatZonas",
                                         "adminODLista", "adminODNueva", "adminLugaresLista", "adminLugaresNuevo", "adminLugaresODLista", "adminLugaresODNuevo" })
                Assert.Contains(links, l => l.EndsWith("/" + page + ".aspx") || l == page + ".aspx");
        }

        [Fact]
        public void WrongPasswordKeepsAdminPagesClosed()
        {
            var b = new Browser();
            b.Get("Conexion.aspx");
            // A wrong password gets the same message as an unreachable server, so the page does
            // not reveal which of the two failed.
            b.Post(new Dictionary<string, string> { ["txtUsuario"] = "admin", ["txtContraseña"] = "otra" }, button: "bntEntrar");
            Assert.Equal("El nombre de usuario o contraseña es incorrecto o no hay conexión con el servidor.", b.Text("lblMensaje"));
            // After the failed attempt an admin page still answers with the sign-in form.
            b.Get("adminPrincipal.aspx");
            Assert.NotNull(b.Tag("input", "name", "bntEntrar"));
        }

        [Fact]
        public void SignOutReturnsToSignInAndClosesAdminPages()
        {
            var b = Browser.SignedIn();
            // Posting lnkSalir ends the session and lands on Conexion.aspx.
            b.Post(eventTarget: "ctl00$lnkSalir");
            Assert.EndsWith("/Conexion.aspx", b.Url.AbsolutePath);
            b.Get("adminPrincipal.aspx");
            Assert.NotNull(b.Tag("input", "name", "bntEntrar"));
            // With no session, the master page's user label is not rendered at all.
            Assert.Null(b.Text("ctl00_lblUsuario"));
        }
    }

    /// <summary>
    /// xUnit does not run this collection in parallel with other tests, so stopping the database
    /// cannot break tests running at the same time.
    /// </summary>
    [CollectionDefinition("SinBaseDeDatos", DisableParallelization = true)]
    public class SinBaseDeDatos { }

    /// <summary>Stops the SQL Server stand-in for the test's length, so the data calls fail.</summary>
    [Collection("SinBaseDeDatos")]
    public class ErrorLogTests
    {
        [Fact]
        public void FailedSignInIsLoggedWhileTheDatabaseIsUnreachable()
        {
            var run = Environment.GetEnvironmentVariable("RUN_DIR");
            var pidFile = Path.Combine(run, "tds.pid");
            var pid = int.Parse(File.ReadAllText(pidFile).Trim());
            // /proc/<pid>/cmdline lists the arguments separated by NUL characters, so trimming the
            // final NUL and splitting on NUL gives the executable first; the code reads the third
            // entry as the port.
            var args = File.ReadAllText($"/proc/{pid}/cmdline").TrimEnd('\0').Split('\0');
            var port = int.Parse(args[2]);
            var log = Path.Combine(Browser.SiteDir, "App_Data", "errorlog.xml");
            // Counts the error entries before the failure so the test can prove that a new one was
            // added, not just that one exists.
            int before = Regex.Matches(File.ReadAllText(log), "<error>").Count;
            Process.GetProcessById(pid).Kill();
            // Waits for the process to exit so the sign-in below cannot still reach it.
            Process.GetProcessById(pid).WaitForExit();
            try
            {
                var b = new Browser();
                b.Get("Conexion.aspx");
                b.Post(new Dictionary<string, string> { ["txtUsuario"] = "admin", ["txtContraseña"] = "admin" }, button: "bntEntrar");
                Assert.Equal("El nombre de usuario o contraseña es incorrecto o no hay conexión con el servidor.", b.Text("lblMensaje"));
                var text = File.ReadAllText(log);
                Assert.True(Regex.Matches(text, "<error>").Count > before);
                // The new entry names the operation that failed.
                Assert.Contains("<pantalla>Obtener Usuario Conexion</pantalla>", text);
            }
            finally
            {
                // Restarts the process with the same executable and arguments and records the new
                // id, so later runs can find it again.
                var tds = Process.Start(new ProcessStartInfo(args[0], args.Skip(1)));
                File.WriteAllText(pidFile, tds.Id.ToString());
                // Polls the port up to 100 times, 200 ms apart (about 20 seconds), until a TCP
                // connection succeeds; if none does, the loop ends without error.
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Dispose(); break; } catch (SocketException) { Thread.Sleep(200); }
                }
            }
        }
    }
}
