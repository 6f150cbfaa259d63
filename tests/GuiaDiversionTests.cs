/*
 * Drives the leisure-option guide, list and detail pages through a Browser, against rows the tests
 * insert with Db. Opcion, Municipio and Lugar seed the data and return ids that chain together: an
 * option id and a municipality id go into Lugar, and Lugar's id addresses the detail page. Each
 * seeding helper writes an ESP row, reads its id back by a unique name, then writes the ING row
 * under that same id, so both languages share one key. Names carry a random suffix from Unico, so
 * a lookup by name finds only the test's own rows.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Sitio.Tests
{
    public class GuiaDiversionTests
    {
        /// <summary>
        /// The language codes each page is checked in. They go into query strings and, lowercased,
        /// into the guide image name.
        /// </summary>
        private static readonly string[] Idiomas = { "ESP", "ING" };

        /// <summary>
        /// Eight hex characters of a fresh Guid, appended to names so that repeated runs against
        /// the same database don't collide.
        /// </summary>
        private static string Unico() => Guid.NewGuid().ToString("N").Substring(0, 8);

        private static int Opcion(string nombre, int activo = 1)
        {
            // The name suffixes ' ESP' and ' ING' let the guide test tell which language's row the
            // page rendered.
            Db.Query("INSERT INTO opcionesDiversion (idioma, nombre, slogan, descripcion, icono, activo) VALUES ('ESP', @p0, @p1, @p2, 'iconos/od.gif', @p3)",
                     nombre + " ESP", "Lema " + nombre, "Descripción " + nombre, activo);
            // The id is read back by the ESP name, which the suffix makes unique. The ING row then
            // reuses it, so both languages form one option.
            var id = Convert.ToInt32(Db.Scalar("SELECT id FROM opcionesDiversion WHERE nombre = @p0", nombre + " ESP"));
            Db.Query("INSERT INTO opcionesDiversion (id, idioma, nombre, slogan, descripcion, icono, activo) VALUES (@p0, 'ING', @p1, @p2, @p3, 'iconos/od.gif', @p4)",
                     id, nombre + " ING", "Slogan " + nombre, "Description " + nombre, activo);
            return id;
        }

        private static int Municipio(string nombre)
        {
            // The region gets the same name in both languages, and the municipality is attached to
            // it through INSERT ... SELECT on that name, so no region id has to be fetched. Each
            // call makes its own region, and the region filter test relies on that to separate two
            // municipalities.
            Db.Query("INSERT INTO regiones (nombreEsp, nombreIng) VALUES (@p0, @p0)", "Reg " + nombre);
            Db.Query("INSERT INTO municipios (nombre, regionId) SELECT @p0, id FROM regiones WHERE nombreEsp = @p1", "Mun " + nombre, "Reg " + nombre);
            return Convert.ToInt32(Db.Scalar("SELECT id FROM municipios WHERE nombre = @p0", "Mun " + nombre));
        }

        /// <summary>A place of the option in ESP and ING; returns the place/option id.</summary>
        private static int Lugar(int opcion, int municipio, string nombre)
        {
            // The place row itself is written only in ESP. Only the option link rows below exist
            // in both languages.
            Db.Query("INSERT INTO lugares (idioma, municipioId, nombre, web, email) VALUES ('ESP', @p0, @p1, 'www.ejemplo.com.mx/pag', 'info@ejemplo.mx')", municipio, nombre);
            var lugar = Db.Scalar("SELECT id FROM lugares WHERE nombre = @p0", nombre);
            // Activities are stored as one string joined by '•', and the detail test expects each
            // one as its own '• name' cell. Orden is -1 in both languages.
            Db.Query("INSERT INTO lugaresOpcionesDiversion (idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, orden) " +
                     "VALUES ('ESP', @p0, @p1, @p2, @p3, 'Caminar•Nadar', 'Aventura', -1)", lugar, opcion, "Lema " + nombre, "Descripción " + nombre);
            var id = Convert.ToInt32(Db.Scalar("SELECT id FROM lugaresOpcionesDiversion WHERE slogan = @p0", "Lema " + nombre));
            Db.Query("INSERT INTO lugaresOpcionesDiversion (id, idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, orden) " +
                     "VALUES (@p0, 'ING', @p1, @p2, @p3, @p4, 'Walk•Swim', 'Adventure', -1)", id, lugar, opcion, "Slogan " + nombre, "Description " + nombre);
            // The returned id is that of the link row, not the place, and the detail page is
            // addressed with it.
            return id;
        }

        [Fact]
        public void GuideListsActiveOptionsLinkingToTheirPlacesInEachLanguage()
        {
            // Two options are created, the second inactive (activo 0), and that one must be left
            // out of the guide in both languages.
            string activa = "OD " + Unico(), inactiva = "OD " + Unico();
            var id = Opcion(activa);
            Opcion(inactiva, 0);
            var b = new Browser();
            foreach (var idioma in Idiomas)
            {
                b.Get("WEBOpcionesDiversionGuia.aspx?idioma=" + idioma);
                // The guide image is chosen per language, so ESP gives iconos/opdiv_guia_esp.gif.
                Assert.Equal("iconos/opdiv_guia_" + idioma.ToLower() + ".gif", Browser.Attr(b.Tag("img", "id", "imgGuia"), "src"));
                Assert.NotNull(b.Tag("a", "href", $"WEBOpcionesDiversionLista.aspx?id={id}&idioma={idioma}"));
                Assert.Contains(activa + " " + idioma, b.Html);
                // Only the row of the requested language may appear: on the ESP page the ' ING'
                // name must be absent, and the other way round.
                Assert.DoesNotContain(activa + (idioma == "ESP" ? " ING" : " ESP"), b.Html);
                Assert.DoesNotContain(inactiva, b.Html);
            }
        }

        [Fact]
        public void ListShowsOptionAndPlacesWithoutFiltersAndOpensDetailInSameLanguage()
        {
            var u = Unico();
            var opcion = Opcion("OD " + u);
            Lugar(opcion, Municipio(u), "Lugar " + u);
            foreach (var idioma in Idiomas)
            {
                // A fresh Browser per language keeps the previous postback's state out of the next
                // request.
                var b = new Browser();
                b.Get($"WEBOpcionesDiversionLista.aspx?id={opcion}&idioma={idioma}");
                Assert.Equal((idioma == "ESP" ? "Descripción OD " : "Description OD ") + u, b.Text("lblDescripcion"));
                Assert.Equal((idioma == "ESP" ? "Lema OD " : "Slogan OD ") + u, b.Text("lblSlogan"));
                Assert.Equal("iconos/od.gif", Browser.Attr(b.Tag("img", "id", "imgIcono"), "src"));
                // This new option has no region filter, so neither dropdown may be rendered. The
                // seeded options in the theory below do show them.
                Assert.Null(b.Tag("select", "name", "ddlRegiones"));
                Assert.Null(b.Tag("select", "name", "ddlMunicipios"));
                Assert.Contains((idioma == "ESP" ? "Lema Lugar " : "Slogan Lugar ") + u, b.Html);
                // The grid's detail link fires a postback. The regex takes its event target from
                // the HTML-encoded __doPostBack call (&#39; is the quote), and posting it must
                // open that place in the same language.
                b.Post(eventTarget: Regex.Match(b.Html, @"__doPostBack\(&#39;(grdLista\$\w+\$lkbDetalle)").Groups[1].Value);
                Assert.Equal("Lugar " + u, b.Text("lblLugar"));
                Assert.Equal((idioma == "ESP" ? "Descripción Lugar " : "Description Lugar ") + u, b.Text("lblDescripcion"));
            }
        }

        [Fact]
        public void DetailShowsDataLinksActivitiesAdditionalDataAndPhotosInEachLanguage()
        {
            var u = Unico();
            var id = Lugar(Opcion("OD " + u), Municipio(u), "Lugar " + u);
            // Photo a is not the default and b is (predeterminada 1). The page must show b as the
            // main image and both photos as clickable thumbnails.
            Db.Query("INSERT INTO lugaresOpcionesDiversionFotos (lugarOpcionDiversionId, foto, predeterminada) VALUES (@p0, @p1, 0), (@p0, @p2, 1)",
                     id, u + "a.jpg", u + "b.jpg");
            var b = new Browser();
            foreach (var idioma in Idiomas)
            {
                b.Get($"WEBOpcionesDiversionDetalle.aspx?id={id}&idioma={idioma}");
                Assert.Equal("Lugar " + u, b.Text("lblLugar"));
                Assert.Equal("Mun " + u + ", Chihuahua", b.Text("lblMunicipioEstado"));
                Assert.Equal("http://www.ejemplo.com.mx", b.Text("lnkWeb"));
                Assert.Equal("http://www.ejemplo.com.mx/pag", Browser.Attr(b.Tag("a", "id", "lnkWeb"), "href"));
                Assert.Equal("mailto:info@ejemplo.mx", Browser.Attr(b.Tag("a", "id", "lnkEmail"), "href"));
                foreach (var actividad in idioma == "ESP" ? new[] { "Caminar", "Nadar" } : new[] { "Walk", "Swim" })
                    Assert.Contains("<td>• " + actividad + "</td>", b.Html);
                Assert.Contains(idioma == "ESP" ? "<td>Aventura</td>" : "<td>Adventure</td>", b.Html);
                Assert.Equal("fotos/" + u + "b.jpg", Browser.Attr(b.Tag("img", "id", "imgFoto"), "src"));
                foreach (var foto in new[] { "a", "b" })
                    Assert.Matches($"<img id=\"[^\"]*imgFotoTN[^\"]*\" OnClick=\"javascript:imgFoto.src=&#39;fotos/{u}{foto}.jpg&#39;\"", b.Html);
            }
        }

        /// <summary>
        /// Singleline lets .*? span the lines inside the select, and because it is lazy the match
        /// stops at the dropdown's own closing tag.
        /// </summary>
        private static string Municipios(Browser b) =>
            Regex.Match(b.Html, "<select name=\"ddlMunicipios\".*?</select>", RegexOptions.Singleline).Value;

        /// <summary>
        /// Runs against option ids 34 and 69. The test expects these to exist already and to show
        /// region and municipality dropdowns.
        /// </summary>
        [Theory]
        [InlineData(34)]
        [InlineData(69)]
        public void SeededOptionRegionReloadsMunicipalitiesAndNarrowsTheList(int opcion)
        {
            string a = Unico(), z = Unico();
            // Municipio gives each municipality its own region, so filtering by a's region must
            // drop z.
            int munA = Municipio(a), munZ = Municipio(z);
            Lugar(opcion, munA, "Lugar " + a);
            Lugar(opcion, munZ, "Lugar " + z);
            var b = new Browser();
            b.Get("WEBOpcionesDiversionGuia.aspx?idioma=ESP");
            // Follows the guide's own link, so the test also fails if the guide does not list this
            // option.
            b.Get(Browser.Attr(b.Tag("a", "href", $"WEBOpcionesDiversionLista.aspx?id={opcion}&idioma=ESP"), "href"));
            Assert.Contains($"value=\"{munZ}\"", Municipios(b));
            Assert.Contains("Lema Lugar " + a, b.Html);
            Assert.Contains("Lema Lugar " + z, b.Html);
            // The region id is read from the database and posted as the dropdown value, with the
            // dropdown as event target, the way an automatic postback on change would send it.
            var region = Db.Scalar("SELECT regionId FROM municipios WHERE id = @p0", munA).ToString();
            b.Post(new Dictionary<string, string> { ["ddlRegiones"] = region }, eventTarget: "ddlRegiones");
            Assert.Contains($"value=\"{munA}\"", Municipios(b));
            Assert.DoesNotContain($"value=\"{munZ}\"", Municipios(b));
            Assert.Contains("Lema Lugar " + a, b.Html);
            Assert.DoesNotContain("Lema Lugar " + z, b.Html);
        }
    }
}
