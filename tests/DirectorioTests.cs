/*
 * Drives the directory admin pages (entry types, entries and their photos) with a signed-in
 * Browser and checks both the rendered HTML and the database rows. Each test inserts its own data
 * through Db with unique names, so it finds its own rows among shared data. Entry types and
 * entries are stored as one row per language with a shared id, which is why several checks select
 * by id plus idioma. The Photos routine runs one upload, preview, default, remove and return
 * sequence on adminFotos.aspx for any owner kind, given its option, table, owner column and file
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

using static Sitio.Tests.Pagina;

namespace Sitio.Tests
{
    public class DirectorioTests
    {
        /// <summary>
        /// Upload content for the photo tests; the tests pair it with both accepted and refused
        /// file names.
        /// </summary>
        private static readonly byte[] Jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0x4A, 0x46, 0x49, 0x46, 0, 0xFF, 0xD9 };

        /// <summary>
        /// Reads the name column of every grid row whose first cell is a number, HTML-decoded, in
        /// page order.
        /// </summary>
        private static List<string> Names(Browser b) =>
            Regex.Matches(b.Html, "<tr>\\s*<td>\\d+</td><td>([^<]*)</td>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

        private static int Id(string sql, params object[] values) => Convert.ToInt32(Db.Scalar(sql, values));

        [Fact]
        public void TypeIsCreatedWithUploadedIconAndEditedInEnglish()
        {
            var b = Browser.SignedIn();
            b.Get("admnSTTiposNuevo.aspx");
            Assert.Equal("Crear Tipo de Directorio", b.Text(C + "lblTitulo"));
            string name = Unique("Tipo");
            // The name is posted together with the icon upload so the typed value survives that
            // postback and is saved by btnReg.
            b.Post(Values("txtNombre", name), button: P + "btnIcono", fileField: P + "filIcono", fileName: "icono.gif", file: Gif);
            var icon = Browser.Attr(b.Tag("img", "id", C + "imgIcono"), "src");
            Assert.Matches("^iconos/icono_\\d+\\.gif$", icon);
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, icon)));
            b.Post(button: P + "btnReg");
            var row = Row(b, name);
            Assert.Contains("src=\"" + icon + "\"", row);
            string id = Regex.Match(row, "<td>(\\d+)</td>").Groups[1].Value;

            b.Get("admnSTTiposNuevo.aspx?id=" + id);
            Assert.Equal("Editar Tipo de Directorio", b.Text(C + "lblTitulo"));
            // Switching the language to ING for a type with no English row still shows the Spanish
            // name in the name box.
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            Assert.Equal(name, Browser.Attr(b.Tag("input", "name", P + "txtNombre"), "value"));
            b.Post(Values("txtNombre", name + "En"), button: P + "btnReg");
            Assert.Equal("", b.Text(C + "lblMensaje"));
            // Saving in English adds an ING row under the same id with the new name, leaves the
            // ESP name untouched and carries over the icon.
            Assert.Equal(name + "En", Db.Scalar("SELECT nombre FROM serviciosTuristicosTipos WHERE id = @p0 AND idioma = 'ING'", id));
            Assert.Equal(name, Db.Scalar("SELECT nombre FROM serviciosTuristicosTipos WHERE id = @p0 AND idioma = 'ESP'", id));
            Assert.Equal(icon, Db.Scalar("SELECT icono FROM serviciosTuristicosTipos WHERE id = @p0 AND idioma = 'ING'", id));

            b.Get("admnSTTiposNuevo.aspx?id=" + id);
            // Deleted from the list in another window while it is open here.
            Db.Query("DELETE FROM serviciosTuristicosTipos WHERE id = @p0", id);
            b.Post(Values("ddlIdiomas", "FRA"), eventTarget: P + "ddlIdiomas");
            Assert.Equal("No se encontró el registro", b.Text(C + "lblMensaje"));
        }

        [Fact]
        public void TypeListShowsALanguageAndDeletesWithConfirmation()
        {
            string name = Unique("Tipo");
            Db.Query("INSERT INTO serviciosTuristicosTipos (idioma, nombre, icono, activo) VALUES ('ESP', @p0, 'img/na.gif', 1)", name);
            int id = Id("SELECT id FROM serviciosTuristicosTipos WHERE nombre = @p0", name);
            // The English row reuses the id given to the Spanish one, giving one type in two
            // languages.
            Db.Query("INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, activo) VALUES (@p0, 'ING', @p1, 'img/na.gif', 1)", id, name + "En");
            var b = Browser.SignedIn();
            b.Get("adminSTTiposLista.aspx");
            var row = Row(b, name);
            Assert.Contains("href=\"admnSTTiposNuevo.aspx?id=" + id + "\"", row);
            Assert.Contains("confirm(", Browser.Attr(Regex.Match(row, "<a [^>]*lkbBorrar[^>]*>").Value, "onclick"));
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            // The list shows one language at a time, so after switching to ING the Spanish name is
            // gone and the English one appears.
            Assert.Null(Row(b, name));
            row = Row(b, name + "En");

            b.Post(eventTarget: Target(row, "lkbBorrar"));
            Assert.Equal("Directorio " + id + " borrado.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, name + "En"));
            // COUNT(*) comes back as a 64-bit value, so it is compared with 0L; the delete removed
            // the rows of both languages.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM serviciosTuristicosTipos WHERE id = @p0", id));
        }

        [Fact]
        public void HotelIsCreatedWithLocationLogoAndBadgesThenOpenedAndEdited()
        {
            string region = Unique("Reg"), municipio = Unique("Mun"), zona = Unique("Zon"), categoria = Unique("Cat"), name = Unique("Hotel");
            // Builds the location chain region, municipality, zone and category in the database,
            // each found again by its unique name to get its id.
            Db.Query("INSERT INTO regiones (nombreEsp, estadoId) VALUES (@p0, 2)", region);
            int regionId = Id("SELECT id FROM regiones WHERE nombreEsp = @p0", region);
            Db.Query("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", municipio, regionId);
            int municipioId = Id("SELECT id FROM municipios WHERE nombre = @p0", municipio);
            Db.Query("INSERT INTO zonas (regionId, municipioId, nombreEsp) VALUES (@p0, @p1, @p2)", regionId, municipioId, zona);
            int zonaId = Id("SELECT id FROM zonas WHERE nombreEsp = @p0", zona);
            Db.Query("INSERT INTO serviciosTuristicosCategorias (nombreEsp, servTurTipoId) VALUES (@p0, 8)", categoria);
            int categoriaId = Id("SELECT id FROM serviciosTuristicosCategorias WHERE nombreEsp = @p0", categoria);

            var b = Browser.SignedIn();
            b.Get("adminSTNuevo.aspx");
            Assert.Equal("Crear Directorio", b.Text(C + "lblTitulo"));
            // Each dropdown posts back on its own, in order from type to state, region and
            // municipality, because each choice fills the next list; the badge checkboxes go along
            // with the first post.
            b.Post(Values("ddlTiposServTur", "8", "chkDistintivoM", "on", "chkDistintivoH", "on"), eventTarget: P + "ddlTiposServTur");
            b.Post(Values("ddlEstados", "2"), eventTarget: P + "ddlEstados");
            b.Post(Values("ddlRegiones", regionId.ToString()), eventTarget: P + "ddlRegiones");
            b.Post(Values("ddlMunicipios", municipioId.ToString()), eventTarget: P + "ddlMunicipios");
            b.Post(button: P + "btnLogo", fileField: P + "filLogo", fileName: "logo.gif", file: Gif);
            var logo = Browser.Attr(b.Tag("img", "id", C + "imgLogo"), "src");
            Assert.Matches("^logos/logo_\\d+\\.gif$", logo);
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, logo)));
            b.Post(Values("txtNombre", name, "ddlCategorias", categoriaId.ToString(), "ddlZonas", zonaId.ToString(), "txtDireccion", "Calle 1",
                          "txtAreaTel1", "614", "txtTelefono1", "4100000", "txtWeb", "http://hotel.example", "txtEmail", "h@hotel.example"),
                   button: P + "btnRegistrar");
            Assert.Equal("Servicio Turistico agregado.", b.Text(C + "lblMensaje"));
            var saved = Db.Query("SELECT * FROM serviciosTuristicos WHERE nombre = @p0 AND idioma = 'ESP'", name).Rows[0];
            // Compares the saved columns in a fixed order: type 8, the chosen ids, the two phone
            // parts, the logo path, and true for both badges and for activo.
            Assert.Equal(new object[] { 8, categoriaId, municipioId, zonaId, "614", "4100000", logo, true, true, true },
                         new[] { "servTurTipoId", "categoriaId", "municipioId", "zonaId", "tel1Area", "telefono1", "logotipo", "distintivoM", "distintivoH", "activo" }
                             .Select(c => saved[c]).ToArray());

            string id = saved["id"].ToString();
            b.Get("adminSTNuevo.aspx?id=" + id);
            Assert.Equal("Editar Directorio", b.Text(C + "lblTitulo"));
            // Opening the entry for editing restores all six dropdowns to the stored values,
            // including state 2 and the region inferred for it.
            Assert.Equal(new[] { "8", categoriaId.ToString(), "2", regionId.ToString(), municipioId.ToString(), zonaId.ToString() },
                         new[] { "ddlTiposServTur", "ddlCategorias", "ddlEstados", "ddlRegiones", "ddlMunicipios", "ddlZonas" }.Select(l => Selected(b, l)));
            Assert.Equal("http://hotel.example", Browser.Attr(b.Tag("input", "name", P + "txtWeb"), "value"));
            Assert.Equal("adminHoteles.aspx?id=" + id, Browser.Attr(b.Tag("a", "id", C + "hlEditarFicha"), "href"));
            Assert.Equal("WEBServiciosTuristicosDetalle.aspx?id=" + id + "&idioma=ESP", Browser.Attr(b.Tag("a", "id", C + "lnkMostrar"), "href"));

            // The Spanish edit sets the second phone; the English save afterwards only changes the
            // name.
            b.Post(Values("txtNombre", name + "2", "txtTelefono2", "4100001"), button: P + "btnRegistrar");
            Assert.Equal("Servicio Turistico actualizado.", b.Text(C + "lblMensaje"));
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            b.Post(Values("txtNombre", name + "En"), button: P + "btnRegistrar");
            // ORDER BY idioma puts ESP before ING, and the ING row carries the same type and
            // second phone as the Spanish one.
            var rows = Db.Query("SELECT idioma, nombre, servTurTipoId, telefono2 FROM serviciosTuristicos WHERE id = @p0 ORDER BY idioma", id).Rows;
            Assert.Equal(new object[] { "ESP", name + "2", 8, "4100001", "ING", name + "En", 8, "4100001" },
                         rows.Cast<System.Data.DataRow>().SelectMany(r => r.ItemArray).ToArray());

            b.Post(eventTarget: P + "lnkFotos");
            Assert.Equal("Administrar Fotografías para Directorios: " + id, b.Text("ctl00_lblTitulo"));
        }

        [Fact]
        public void EntriesOfATypeAreSearchedPagedSortedAndDeleted()
        {
            string tipo = Unique("Tipo"), word = Unique("Dir");
            Db.Query("INSERT INTO serviciosTuristicosTipos (idioma, nombre) VALUES ('ESP', @p0)", tipo);
            int tipoId = Id("SELECT id FROM serviciosTuristicosTipos WHERE nombre = @p0", tipo);
            // Zero-padded names such as 01 and 12 make alphabetical order match numeric order, and
            // one more entry of the same type does not contain the search word.
            for (int i = 1; i <= 12; i++)
                Db.Query("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre) VALUES ('ESP', @p0, @p1)", tipoId, $"{word} {i:00}");
            Db.Query("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre) VALUES ('ESP', @p0, @p1)", tipoId, "Otro " + tipo);

            var b = Browser.SignedIn();
            b.Get("adminSTLista.aspx");
            b.Post(Values("ddlTipos", tipoId.ToString()), eventTarget: P + "ddlTipos");
            // The grid shows 10 rows per page, so the first page holds 10 of the 13 entries.
            Assert.Equal(10, Names(b).Count);
            b.Post(Values("txtBuscar", word), button: P + "btnBuscar");
            // The search leaves the 12 matching entries: page 1 shows 01 to 10, page 2 shows 11
            // and 12.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => $"{word} {i:00}"), Names(b));
            b.Post(eventTarget: P + "grdST", eventArgument: "Page$2");
            Assert.Equal(new[] { word + " 11", word + " 12" }, Names(b));
            b.Post(eventTarget: P + "grdST", eventArgument: "Sort$nombre");
            Assert.Equal(word + " 01", Names(b)[0]);
            // Sorting by the same column a second time reverses the order, so 12 comes first.
            b.Post(eventTarget: P + "grdST", eventArgument: "Sort$nombre");
            Assert.Equal(word + " 12", Names(b)[0]);

            var row = Row(b, word + " 12");
            string id = Regex.Match(row, "<td>(\\d+)</td>").Groups[1].Value;
            Assert.Contains("href=\"adminSTNuevo.aspx?id=" + id + "\"", row);
            Assert.Contains("confirm(", Browser.Attr(Regex.Match(row, "<a [^>]*lkbBorrar[^>]*>").Value, "onclick"));
            b.Post(eventTarget: Target(row, "lkbBorrar"));
            Assert.Equal("Servicio Turistico " + id + " borrado.", b.Text(C + "lblMensaje"));
            Assert.DoesNotContain(word + " 12", Names(b));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM serviciosTuristicos WHERE id = @p0", id));
        }

        /// <summary>Upload, list, preview, default, remove and back on adminFotos for an option and id.</summary>
        private static void Photos(string opcion, string id, string table, string owner, string prefix, Dictionary<string, string> captions)
        {
            var b = Browser.SignedIn();
            b.Get("adminSTLista.aspx");
            var from = b.Url;
            b.Get($"adminFotos.aspx?opcion={opcion}&id={id}");
            // Each caption key is a column name such as descripcionEsp; dropping its first 11
            // characters, descripcion, gives Esp and the field txtDescripcionFotoEsp.
            b.Post(captions.ToDictionary(c => P + "txtDescripcionFoto" + c.Key.Substring(11), c => c.Value),
                   button: P + "btnUpload", fileField: P + "filUpload", fileName: "uno.jpg", file: Jpg);
            Assert.Equal("Foto agregada exitosamente.", b.Text(C + "lblMensaje"));
            // The second file is named in upper case, yet the assertions below still expect a
            // lower-case .jpg on disk.
            b.Post(button: P + "btnUpload", fileField: P + "filUpload", fileName: "DOS.JPG", file: Jpg);
            var photos = Regex.Matches(b.Html, "<option[^>]*value=\"(\\d+)\">([^<]*)</option>").Select(m => (Id: m.Groups[1].Value, File: m.Groups[2].Value)).ToList();
            Assert.Equal(2, photos.Count);
            // Each stored file is named prefix, owner id, underscore, digits and .jpg, for example
            // ST plus the entry id, inside the site's fotos folder.
            Assert.All(photos, p => Assert.Matches("^" + prefix + id + "_\\d+\\.jpg$", p.File));
            Assert.All(photos, p => Assert.True(File.Exists(Path.Combine(Browser.SiteDir, "fotos", p.File))));
            foreach (var c in captions)
                Assert.Equal(c.Value, Db.Scalar($"SELECT {c.Key} FROM {table} WHERE id = @p0", photos[0].Id));

            b.Post(Values("lbxFotos", photos[1].Id), eventTarget: P + "lbxFotos");
            Assert.Equal("fotos/" + photos[1].File, Browser.Attr(b.Tag("img", "id", C + "img320"), "src"));
            b.Post(button: P + "btnDefault");
            Assert.Equal("Foto establecida como predeterminada", b.Text(C + "lblMensaje"));
            // Only the selected second photo is marked as the default for its owner.
            Assert.Equal(photos[1].Id, Db.Scalar($"SELECT id FROM {table} WHERE {owner} = @p0 AND predeterminada = 1", id).ToString());

            b.Post(Values("lbxFotos", photos[0].Id), button: P + "btnQuitar");
            Assert.Equal("Foto borrada exitosamente.", b.Text(C + "lblMensaje"));
            // Removing the first photo deletes its file and leaves only the second in the list.
            Assert.False(File.Exists(Path.Combine(Browser.SiteDir, "fotos", photos[0].File)));
            Assert.Equal(new[] { photos[1].File }, Regex.Matches(b.Html, "<option[^>]*>([^<]*)</option>").Select(m => m.Groups[1].Value));

            b.Post(eventTarget: P + "lnkRegresar");
            Assert.Equal(from, b.Url);
            // Fetched again with referrer: false, so the return link falls back to
            // adminPrincipal.aspx.
            b.Get($"adminFotos.aspx?opcion={opcion}&id={id}", referrer: false);
            b.Post(eventTarget: P + "lnkRegresar");
            Assert.EndsWith("/adminPrincipal.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void PhotosOfADirectoryEntry()
        {
            string name = Unique("Foto");
            Db.Query("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre) VALUES ('ESP', 8, @p0)", name);
            // Option 3 manages directory-entry photos in serviciosTuristicosFotos with owner
            // column servTurId and prefix ST, and no captions.
            Photos("3", Id("SELECT id FROM serviciosTuristicos WHERE nombre = @p0", name).ToString(), "serviciosTuristicosFotos", "servTurId", "ST",
                   new Dictionary<string, string>());
        }

        [Fact]
        public void PhotosOfAMunicipalityWithCaptionsInThreeLanguages()
        {
            string name = Unique("Mun");
            Db.Query("INSERT INTO municipios (nombre, regionId) VALUES (@p0, 1)", name);
            // Option 4 manages municipality photos with captions in three languages, stored in
            // municipiosFotos under municipioId with prefix MP.
            Photos("4", Id("SELECT id FROM municipios WHERE nombre = @p0", name).ToString(), "municipiosFotos", "municipioId", "MP",
                   new Dictionary<string, string> { ["descripcionEsp"] = "Plaza", ["descripcionIng"] = "Square", ["descripcionFra"] = "Place" });
        }

        [Fact]
        public void PhotoThatIsNotJpgIsRefused()
        {
            string name = Unique("Foto");
            Db.Query("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre) VALUES ('ESP', 8, @p0)", name);
            int id = Id("SELECT id FROM serviciosTuristicos WHERE nombre = @p0", name);
            var b = Browser.SignedIn();
            b.Get("adminFotos.aspx?opcion=3&id=" + id);
            // The same content sent under a .png name is refused, so the check is made on the file
            // name.
            b.Post(button: P + "btnUpload", fileField: P + "filUpload", fileName: "foto.png", file: Jpg);
            Assert.Equal("El formato de la foto debe ser JPG (.jpg)", b.Text(C + "lblMensaje"));
            // After the refusal the photo list is empty, no row was stored and no file with the
            // entry's prefix was written.
            Assert.DoesNotMatch("<option", Regex.Match(b.Html, "<select[^>]*lbxFotos.*?</select>", RegexOptions.Singleline).Value);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM serviciosTuristicosFotos WHERE servTurId = @p0", id));
            Assert.Empty(Directory.GetFiles(Path.Combine(Browser.SiteDir, "fotos"), "ST" + id + "_*"));
        }
    }
}
