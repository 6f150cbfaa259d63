/*
 * End-to-end tests of the admin pages for entertainment options, places and the links between
 * them, driven through a signed-in Browser that gets pages and posts form fields, buttons and
 * postback targets. Each test seeds its own rows with Unique names so lists and searches can pick
 * them out. Each test creates a record, finds it in the list and by search, edits it, adds an
 * English version under the same id, deletes it, and checks both the page and the database. The
 * Photos helper runs the same photo workflow for options and for places of an option.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

using static Sitio.Tests.Pagina;

namespace Sitio.Tests
{
    /// <summary>Entertainment options, places, places of an option and their photos (A8 options 1, 2; A19-A24).</summary>
    public class DiversionTests
    {

        /// <summary>
        /// Takes the first anchor tag in the row's HTML that mentions lnkEditar and returns its
        /// href, which the tests then Get to open the edit page for that row.
        /// </summary>
        private static string EditLink(string row) => Browser.Attr(Regex.Match(row, "<a [^>]*lnkEditar[^>]*>").Value, "href");

        /// <summary>
        /// Reads the value attribute of the input whose name is P followed by the given field name.
        /// </summary>
        private static string Value(Browser b, string name) => Browser.Attr(b.Tag("input", "name", P + name), "value");

        [Fact]
        public void OptionCreatedWithIconListedSearchedEditedInEnglishAndDeleted()
        {
            // A fresh option name, plus a distinct name for its English version so the two can be
            // told apart in the lists.
            var b = Browser.SignedIn();
            string name = Unique("Opc"), english = name + "En";
            b.Get("adminODNueva.aspx");
            Assert.Equal("Crear Actividad", b.Text(C + "lblTitulo"));
            // A new option has no photos link; photos can only be managed from the edit page, as
            // the Photos helper does.
            Assert.Null(b.Text(C + "lnkFotos"));
            // The icon is uploaded before the form is saved; the page reports the stored relative
            // path, such as iconos/icono_ followed by digits and .gif, and the file must exist
            // under the site folder.
            b.Post(button: P + "btnIcono", fileField: P + "filIcono", fileName: "icono.gif", file: Gif);
            var icono = b.Text(C + "lblIcon");
            Assert.Matches("^iconos/icono_\\d+\\.gif$", icono);
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, icono)));
            // After saving, the list page is shown, so finding a row with the new name shows the
            // save worked.
            b.Post(Values("txtNombre", name, "txtSlogan", "Lema", "txtDescripcion", "Texto"), button: P + "btnReg");
            Assert.NotNull(Row(b, name));

            // Searches with the name minus its first three characters, so the row is found only if
            // the search matches part of a name.
            b.Post(Values("txtBuscar", name.Substring(3)), button: P + "btnBuscar");
            var row = Row(b, name);
            string id = RowId(row);
            // Only one encoded delete postback is on the page, so the search narrowed the list to
            // this single option.
            Assert.Single(Regex.Matches(b.Html, "lkbBorrar&#39;"));
            Assert.Contains("confirm(", Browser.Attr(Regex.Match(row, "<a [^>]*lkbBorrar[^>]*>").Value, "onclick"));

            b.Get(EditLink(row));
            Assert.Equal("Editar Actividad", b.Text(C + "lblTitulo"));
            // The edit page shows the saved icon path as the image source.
            Assert.Equal(icono, Browser.Attr(b.Tag("img", "id", C + "imgIcono"), "src"));

            // Switching the language to English on an option that has no English row yet shows the
            // not-found message; saving then creates that row.
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            Assert.Equal("No se encontró el registro", b.Text(C + "lblMensaje"));
            b.Post(Values("txtNombre", english, "txtSlogan", "Motto"), button: P + "btnReg");
            Assert.Equal("", b.Text(C + "lblMensaje"));
            // The English row reuses the option's id and gets the icon that was uploaded for the
            // Spanish row.
            Assert.Equal(icono, Db.Scalar("SELECT icono FROM opcionesDiversion WHERE id = @p0 AND idioma = 'ING'", id));
            b.Get("adminODLista.aspx");
            Assert.Equal(id, RowId(Row(b, english)));
            // Both language versions are listed under their own names: the English one when the
            // list is switched to ING, the Spanish one under ESP.
            b.Post(Values("ddlIdiomas", "ESP"), eventTarget: P + "ddlIdiomas");
            Assert.NotNull(Row(b, name));
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");

            // Deleting from the English list removes every language row for that id, as the count
            // query checks.
            b.Post(eventTarget: Target(Row(b, english), "lkbBorrar"));
            Assert.Equal("Actividad " + id + " borrada.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, english));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM opcionesDiversion WHERE id = @p0", id));
        }

        [Fact]
        public void PlaceCreatedWithMapListedSearchedEditedInEnglishAndDeleted()
        {
            // Its own region and municipality, so the cascading lists can be checked with known
            // ids.
            string region = Unique("Reg"), municipio = Unique("Mun"), name = Unique("Lug"), english = name + "En";
            var regionId = NewId("INSERT INTO regiones (nombreEsp, estadoId) VALUES (@p0, 2)", region).ToString();
            var municipioId = NewId("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", municipio, regionId).ToString();
            // A region and a municipality that come first in their lists.
            Db.Query("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", "0" + municipio, regionId);
            // Same as the municipality above: a name starting with 0 so this region is not the
            // first one offered.
            Db.Query("INSERT INTO regiones (nombreEsp, estadoId) VALUES (@p0, 2)", "0" + region);
            var b = Browser.SignedIn();
            b.Get("adminLugaresNuevo.aspx");
            Assert.Equal("Crear Lugar", b.Text(C + "lblTitulo"));
            // Choosing state 2 and then the region posts back each time so the next list is
            // filled; the municipality must then be offered with its id as value.
            b.Post(Values("ddlEstados", "2"), eventTarget: P + "ddlEstados");
            b.Post(Values("ddlRegiones", regionId), eventTarget: P + "ddlRegiones");
            Assert.Matches("<option[^>]*value=\"" + municipioId + "\">" + municipio + "<", b.Html);
            // The place name is posted with the map upload so it is still there after the
            // postback; the map is stored as fotos/mapa_ followed by digits and .gif.
            b.Post(Values("txtNombreLugar", name), button: P + "btnMapa", fileField: P + "filMapa", fileName: "mapa.gif", file: Gif);
            var mapa = b.Text(C + "lblMapas");
            Assert.Matches("^fotos/mapa_\\d+\\.gif$", mapa);
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, mapa)));
            b.Post(Values("txtUbicacion", "Km 5", "txtDireccion", "Juárez 1", "txtAsentamiento", "Centro", "txtCP", "83000",
                        "txtAreaTel1", "662", "txtTel1", "1234567", "txtAreaTel2", "662", "txtTel2", "7654321",
                        "txtWeb", "http://lugar.mx", "txtEmail", "a@lugar.mx", "txtOrden", "4", "ddlMunicipios", municipioId), button: P + "btnRegistrar");
            // A successful save returns to the place list, where the new row shows the chosen
            // municipality.
            Assert.Equal("Lista de Lugares", b.Text(C + "lblTitulo"));
            Assert.Contains(">" + municipio + "<", Row(b, name));

            b.Post(Values("txtBuscar", name), button: P + "btnBuscar");
            var row = Row(b, name);
            string id = RowId(row);
            // A single encoded delete link means the name search returned only this place.
            Assert.Single(Regex.Matches(b.Html, "lkbBorrar&#39;"));

            b.Get(EditLink(row));
            Assert.Equal("Editar Lugar", b.Text(C + "lblTitulo"));
            // The edit page must restore all three cascading lists to the saved state, region and
            // municipality.
            Assert.Equal(("2", regionId, municipioId), (Selected(b, "ddlEstados"), Selected(b, "ddlRegiones"), Selected(b, "ddlMunicipios")));
            Assert.Equal(("1234567", "a@lugar.mx", "4"), (Value(b, "txtTel1"), Value(b, "txtEmail"), Value(b, "txtOrden")));
            Assert.Equal(mapa, Browser.Attr(b.Tag("img", "id", C + "imgMapa"), "src"));

            // In English the map is uploaded twice; the cascading selections must survive these
            // postbacks before the English row is saved.
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            b.Post(button: P + "btnMapa", fileField: P + "filMapa", fileName: "mapa.gif", file: Gif);
            b.Post(button: P + "btnMapa", fileField: P + "filMapa", fileName: "mapa.gif", file: Gif);
            Assert.Equal(("2", regionId, municipioId), (Selected(b, "ddlEstados"), Selected(b, "ddlRegiones"), Selected(b, "ddlMunicipios")));
            b.Post(Values("txtNombreLugar", english), button: P + "btnRegistrar");
            Assert.Equal(id, RowId(Row(b, english)));
            // Two rows with the same id and municipality, one for each language.
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM lugares WHERE id = @p0 AND municipioId = @p1", id, municipioId));
            // After saving the English row the list still shows English names, so the Spanish name
            // is absent; reloading the list brings back the Spanish view.
            Assert.Null(Row(b, name));
            b.Get("adminLugaresLista.aspx");
            Assert.Equal(id, RowId(Row(b, name)));

            b.Post(eventTarget: Target(Row(b, name), "lkbBorrar"));
            // Deleting removes both language rows, leaving no row with that id.
            Assert.Equal("Lugar " + id + " borrado.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, name));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM lugares WHERE id = @p0", id));
        }

        [Fact]
        public void PlaceOfAnOptionCreatedListedByActivityAndSearchEditedAndDeleted()
        {
            // Fresh names for the option, a second option, the place and the slogan; the list rows
            // are found by place and slogan.
            string option = Unique("AOpc"), other = Unique("0Otra"), place = Unique("Lug"), slogan = Unique("Lema");
            var optionId = NewId("INSERT INTO opcionesDiversion (idioma, nombre, activo) VALUES ('ESP', @p0, 1)", option).ToString();
            var otherId = NewId("INSERT INTO opcionesDiversion (idioma, nombre, activo) VALUES ('ESP', @p0, 1)", other).ToString();
            var placeId = NewId("INSERT INTO lugares (idioma, municipioId, nombre) VALUES ('ESP', 1, @p0)", place).ToString();
            // A second place whose name starts with 0, so the place to be chosen is not the first
            // one offered in ddlLugar.
            Db.Query("INSERT INTO lugares (idioma, municipioId, nombre) VALUES ('ESP', 1, @p0)", "0" + place);
            // Activities separated by bullets; the edit page must return this text unchanged.
            const string actividades = "Caminata•Rapel•Observación de aves";
            var b = Browser.SignedIn();
            b.Get("adminLugaresODNuevo.aspx");
            Assert.Equal("Crear Lugar/Actividad", b.Text(C + "lblTitulo"));
            var form = Values("ddlLugar", placeId, "ddlOD", optionId, "txtSlogan", slogan, "txtDescripcion", "Cañón",
                            "txtActividades", actividades, "txtTipo", "Aventura", "txtTemporada", "Invierno", "txtDificultad", "Media",
                            "txtDistancia", "5 km", "txtDuracion", "3 h", "txtRequerimientos", "Agua", "txtHorarios", "9 a 17",
                            "txtOrden", "dos");
            b.Post(form, button: P + "btnRegistrar");
            // An orden that is not a number is rejected with a message; the same form is then
            // posted again with a valid value.
            Assert.Equal("El \"orden\" debe ser un número.", b.Text(C + "lblMensaje"));
            form[P + "txtOrden"] = "2";
            b.Post(form, button: P + "btnRegistrar");
            Assert.Equal("Lista de Lugares/Actividades", b.Text(C + "lblTitulo"));

            // The list is filtered by option: choosing the other option hides the place, choosing
            // the right one shows it with its slogan.
            b.Post(Values("ddlActividades", otherId), eventTarget: P + "ddlActividades");
            Assert.Null(Row(b, place));
            b.Post(Values("ddlActividades", optionId), eventTarget: P + "ddlActividades");
            var row = Row(b, place);
            Assert.Contains(">" + slogan + "<", row);
            string id = RowId(row);
            // A slogan search with extra leading text finds nothing, while the exact slogan finds
            // the row.
            b.Post(Values("txtBuscar", "zz" + slogan), button: P + "btnBuscar");
            Assert.Null(Row(b, place));
            b.Post(Values("txtBuscar", slogan), button: P + "btnBuscar");
            Assert.Equal(id, RowId(Row(b, place)));

            b.Get(EditLink(row));
            Assert.Equal("Editar Lugar/Actividad", b.Text(C + "lblTitulo"));
            Assert.Equal((placeId, optionId), (Selected(b, "ddlLugar"), Selected(b, "ddlOD")));
            // txtActividades is read as element text, not as a value attribute, and must keep the
            // bullet separators.
            Assert.Equal(actividades, b.Text(C + "txtActividades"));
            // In edit mode the save button reads Actualizar and the fields are filled from the
            // saved row.
            Assert.Equal(("Actualizar", "2", "Invierno"), (Value(b, "btnRegistrar"), Value(b, "txtOrden"), Value(b, "txtTemporada")));
            // The show link points to the public detail page for this id in Spanish.
            Assert.Equal("WEBOpcionesDiversionDetalle.aspx?id=" + id + "&idioma=ESP", Browser.Attr(b.Tag("a", "id", C + "lnkMostrar"), "href"));
            b.Post(Values("txtSlogan", slogan + "2"), button: P + "btnRegistrar");
            // After the update the option filter is chosen again so the row with the changed
            // slogan can be found under the same id.
            b.Post(Values("ddlActividades", optionId), eventTarget: P + "ddlActividades");
            row = Row(b, slogan + "2");
            Assert.Equal(id, RowId(row));

            b.Get(EditLink(row));
            b.Post(Values("ddlIdiomas", "ING"), eventTarget: P + "ddlIdiomas");
            b.Post(Values("txtSlogan", "Motto"), button: P + "btnRegistrar");
            // The English row made under the same id keeps the place and option of the Spanish
            // row.
            Assert.Equal(placeId + "/" + optionId, Db.Scalar("SELECT CONCAT(lugarId, '/', opciondiversionId) FROM lugaresOpcionesDiversion WHERE id = @p0 AND idioma = 'ING'", id));
            b.Get("adminLugaresODLista.aspx");
            b.Post(Values("ddlActividades", optionId), eventTarget: P + "ddlActividades");
            row = Row(b, slogan + "2");

            b.Post(eventTarget: Target(row, "lkbBorrar"));
            // The delete message uses the same wording as for places; afterwards the place no
            // longer appears under this option.
            Assert.Equal("Lugar " + id + " borrado.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, place));
        }

        /// <summary>
        /// Opens the record's edit page and its photo page, uploads the same bytes twice, sets the
        /// second photo as default and removes the first. The title is checked on the element with
        /// id ctl00_lblTitulo. Each record is freshly made, so exactly two photos must be listed.
        /// table and column name the photo table and its owner-id column for the default check.
        /// </summary>
        private static void Photos(Browser b, string editPage, string title, string table, string column, int id)
        {
            b.Get(editPage);
            b.Post(eventTarget: P + "lnkFotos");
            Assert.Equal(title, b.Text("ctl00_lblTitulo"));
            for (int i = 0; i < 2; i++)
            {
                b.Post(button: P + "btnUpload", fileField: P + "filUpload", fileName: "foto.jpg", file: Gif);
                Assert.Equal("Foto agregada exitosamente.", b.Text(C + "lblMensaje"));
            }
            // Reads each list option as an id, taken from the value attribute, and a file name,
            // taken from the option text; the files must exist in the fotos folder.
            var fotos = Regex.Matches(b.Html, "<option[^>]*value=\"(\\d+)\">([^<]*)</option>").Select(m => (Id: m.Groups[1].Value, File: m.Groups[2].Value)).ToList();
            Assert.Equal(2, fotos.Count);
            Assert.All(fotos, f => Assert.True(File.Exists(Path.Combine(Browser.SiteDir, "fotos", f.File))));

            b.Post(Values("lbxFotos", fotos[1].Id), button: P + "btnDefault");
            Assert.Equal("Foto establecida como predeterminada", b.Text(C + "lblMensaje"));
            // The database must mark exactly the chosen photo as default for this owner; the
            // scalar is compared as a string with the option value.
            Assert.Equal(fotos[1].Id, Db.Scalar("SELECT id FROM " + table + " WHERE " + column + " = @p0 AND predeterminada = 1", id).ToString());

            b.Post(Values("lbxFotos", fotos[0].Id), button: P + "btnQuitar");
            Assert.Equal("Foto borrada exitosamente.", b.Text(C + "lblMensaje"));
            // The removed photo must be gone from the list and from disk, while the default one
            // stays.
            Assert.DoesNotContain(">" + fotos[0].File + "<", b.Html);
            Assert.Contains(">" + fotos[1].File + "<", b.Html);
            Assert.False(File.Exists(Path.Combine(Browser.SiteDir, "fotos", fotos[0].File)));
        }

        [Fact]
        public void PhotosOfAnOptionAndOfAPlaceOfAnOptionUploadedListedMadeDefaultAndRemoved()
        {
            // Seeds an option, a place and a link between them; the link id is what the
            // place-of-an-option photo page works on.
            var optionId = NewId("INSERT INTO opcionesDiversion (idioma, nombre, activo) VALUES ('ESP', @p0, 1)", Unique("FOpc"));
            var placeId = NewId("INSERT INTO lugares (idioma, municipioId, nombre) VALUES ('ESP', 1, @p0)", Unique("FLug"));
            var lugarODId = NewId("INSERT INTO lugaresOpcionesDiversion (idioma, lugarId, opciondiversionId) VALUES ('ESP', @p0, @p1)", placeId, optionId);
            var b = Browser.SignedIn();
            Photos(b, "adminODNueva.aspx?id=" + optionId, "Administrar Fotografías para Actividad: " + optionId,
                   "opcionesDiversionFotos", "opcionDiversionId", optionId);
            Photos(b, "adminLugaresODNuevo.aspx?id=" + lugarODId, "Administrar Fotografías para Lugar/Actividad: " + lugarODId,
                   "lugaresOpcionesDiversionFotos", "lugarOpcionDiversionId", lugarODId);
        }
    }
}
