/*
 * Exercises the tourist services guide, list and detail pages. It seeds the directory tables with
 * Db and NewId, then checks labels, dropdowns, filters, paging and language switches through a
 * Browser. Entrada writes a directory entry and, optionally, its English twin under one id, and
 * Lista links catalogue items to an entry. The tests read pages with the regex helpers Opciones,
 * Filas and Nombre and post back with Pagina or Browser.Post. U is one random suffix shared by
 * every test in the class, and each test gives it its own prefix so names stay distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

using static Sitio.Tests.Pagina;

namespace Sitio.Tests
{
    public class GuiaServiciosTests
    {
        /// <summary>
        /// Static, so it is set once and shared by all tests of the class. It holds six hex
        /// characters of a Guid.
        /// </summary>
        private static readonly string U = Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>A directory entry in ESP and, when nombreIng is given, in ING under the same id.</summary>
        private static int Entrada(int tipo, string nombre, string nombreIng = null, object categoria = null, object municipio = null, object zona = null, bool distintivos = false)
        {
            // NULLIF(@p0, 0) turns the 0 passed for the ESP row into NULL, so the database assigns
            // the id. The ING insert then passes that id, so both rows share it. Both distinctive
            // columns take the same @p7, and descripcionEsp repeats the name.
            const string sql = "INSERT INTO serviciosTuristicos (id, idioma, servTurTipoId, nombre, categoriaId, municipioId, zonaId, distintivoM, distintivoH, direccion, tel1Area, telefono1, web, email, logotipo, descripcionEsp) " +
                               "VALUES (NULLIF(@p0, 0), @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p7, 'Calle 5', '635', '4560000', 'www.sierra.com.mx/reservas', 'info@sierra.mx', 'logos/h.gif', @p3)";
            // With id 0 the first insert gets a new id, for example 57, which NewId reads through
            // LAST_INSERT_ID. Without nombreIng the entry exists only in ESP.
            int id = NewId(sql, 0, "ESP", tipo, nombre, categoria, municipio, zona, distintivos);
            if (nombreIng != null) Db.Query(sql, id, "ING", tipo, nombreIng, categoria, municipio, zona, distintivos);
            return id;
        }

        /// <summary>
        /// Finds the select by its exact name, escaped because names can hold $. It returns each
        /// option's inner text, HTML-decoded and in page order. A select that is not on the page
        /// gives an empty list.
        /// </summary>
        private static List<string> Opciones(Browser b, string select) =>
            Regex.Matches(Regex.Match(b.Html, "<select name=\"" + Regex.Escape(select) + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*>(.*?)</option>")
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

        /// <summary>
        /// Each bold element is taken as the name of one listed entry, in page order. Row counts in
        /// these tests rely on the page bolding only entry names.
        /// </summary>
        private static List<string> Filas(Browser b) =>
            Regex.Matches(b.Html, "<b>(.*?)</b>").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

        /// <summary>
        /// Controls inside the grid's pager have generated prefixes, so the full name is taken from
        /// the first name attribute that ends with the given id.
        /// </summary>
        private static string Nombre(Browser b, string id) => Regex.Match(b.Html, "name=\"([^\"]*" + id + ")\"").Groups[1].Value;

        /// <summary>
        /// An image button posts as name.x and name.y click coordinates. Sending both, with any
        /// value, makes ASP.NET raise its click.
        /// </summary>
        private static void Pagina(Browser b, string boton) =>
            b.Post(new Dictionary<string, string> { [Nombre(b, boton) + ".x"] = "1", [Nombre(b, boton) + ".y"] = "1" });

        [Fact]
        public void GuideListsActiveTypesLinkingToTheirListsInBothLanguages()
        {
            // A type with an ESP row and an ING row under the same id, plus an inactive type that
            // neither guide may list.
            int tipo = NewId("INSERT INTO serviciosTuristicosTipos (idioma, nombre, icono, activo) VALUES ('ESP', @p0, 'iconos/t.gif', 1)", "Campamentos " + U);
            Db.Query("INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, activo) VALUES (@p0, 'ING', @p1, 'iconos/t.gif', 1)", tipo, "Camps " + U);
            Db.Query("INSERT INTO serviciosTuristicosTipos (idioma, nombre, icono, activo) VALUES ('ESP', @p0, 'iconos/t.gif', 0)", "Inactivo " + U);
            // Each tuple gives the language, the name prefix expected in the link, and the
            // lowercase part of the guide image name.
            foreach (var (idioma, nombre, guia) in new[] { ("ESP", "Campamentos ", "esp"), ("ING", "Camps ", "ing") })
            {
                var b = new Browser();
                b.Get("WEBServiciosTuristicosGuia.aspx?idioma=" + idioma);
                Assert.Equal($"iconos/guia_serv_tur_{guia}.gif", Browser.Attr(b.Tag("img", "id", "imgGuia"), "src"));
                var link = b.Tag("a", "href", $"WEBServiciosTuristicosLista.aspx?id={tipo}&idioma={idioma}");
                Assert.NotNull(link);
                // The link's own id is used to read its text, which must hold the type's name in
                // that language.
                Assert.Contains(nombre + U, b.Text(Browser.Attr(link, "id")));
                Assert.Contains("src=\"iconos/t.gif\"", b.Html);
                Assert.DoesNotContain("Inactivo " + U, b.Html);
            }
        }

        [Fact]
        public void HotelListFiltersByRegionMunicipalityAndCategoryAndOpensTheDetail()
        {
            // One region with two municipalities, a type-8 category and two zones. Hotel A has the
            // category and the first zone, and Hotel B has no category and the second zone, so
            // each filter separates them.
            int region = NewId("INSERT INTO regiones (nombreEsp, nombreIng) VALUES (@p0, @p1)", "Sierra " + U, "Mountains " + U);
            int creel = NewId("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", "Creel " + U, region);
            int bocoyna = NewId("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", "Bocoyna " + U, region);
            int cinco = NewId("INSERT INTO serviciosTuristicosCategorias (nombreEsp, nombreIng, icono, servTurTipoId, orden) VALUES (@p0, @p1, 'iconos/5.gif', 8, 5)", "Cinco " + U, "Five " + U);
            int barrancas = NewId("INSERT INTO zonas (regionId, nombreEsp, nombreIng) VALUES (@p0, @p1, @p2)", region, "Barrancas " + U, "Canyons " + U);
            int bosque = NewId("INSERT INTO zonas (regionId, nombreEsp, nombreIng) VALUES (@p0, @p1, @p2)", region, "Bosque " + U, "Forest " + U);
            Entrada(8, "Hotel A " + U, "Hotel A en " + U, cinco, creel, barrancas);
            Entrada(8, "Hotel B " + U, "Hotel B en " + U, null, bocoyna, bosque);

            var b = new Browser();
            // Even without an id, the list fills the region and category dropdowns.
            b.Get("WEBServiciosTuristicosLista.aspx?idioma=ESP");
            Assert.Contains("Sierra " + U, Opciones(b, "ddlRegiones"));
            Assert.Contains("Cinco " + U, Opciones(b, "ddlCategorias"));
            b.Get("WEBServiciosTuristicosLista.aspx?id=8&idioma=ESP");
            Assert.Equal("Región", b.Text("lblRegiones"));
            Assert.Equal("Categoría", b.Text("lblCategoria"));
            Assert.NotNull(b.Text("lblMunicipios"));
            Assert.Equal("Zona", b.Text("lblZonas"));
            Assert.Contains("Sierra " + U, Opciones(b, "ddlRegiones"));
            Assert.Contains("Cinco " + U, Opciones(b, "ddlCategorias"));

            b.Post(new Dictionary<string, string> { ["ddlRegiones"] = region.ToString() }, eventTarget: "ddlRegiones");
            Assert.Equal(new[] { "Todos / All", "Bocoyna " + U, "Creel " + U }, Opciones(b, "ddlMunicipios"));
            Assert.Equal("2", b.Text("lblTotalRegistros"));
            Assert.Equal(new[] { "Hotel A " + U, "Hotel B " + U }, Filas(b));
            Assert.Equal(new[] { "Todas", "Barrancas " + U, "Bosque " + U }, Opciones(b, "ddlZonas"));
            // The zone filter keeps only Hotel B. Posting 0 then resets it to all zones.
            b.Post(new Dictionary<string, string> { ["ddlZonas"] = bosque.ToString() }, eventTarget: "ddlZonas");
            Assert.Equal(new[] { "Hotel B " + U }, Filas(b));
            b.Post(new Dictionary<string, string> { ["ddlZonas"] = "0" }, eventTarget: "ddlZonas");
            // The first row's detail link is read by its generated id, and Hotel A's category icon
            // must be rendered.
            Assert.Equal("Más información", b.Text("grdLista_ctl01_lkbDetalle_0"));
            Assert.Contains("src=\"iconos/5.gif\"", b.Html);

            b.Post(new Dictionary<string, string> { ["ddlCategorias"] = cinco.ToString() }, eventTarget: "ddlCategorias");
            Assert.Equal(new[] { "Hotel A " + U }, Filas(b));
            Assert.Equal("1", b.Text("lblTotalRegistros"));
            // Filters combine: with category cinco still set, Bocoyna holds only Hotel B, which
            // has no category, so 0 rows remain.
            b.Post(new Dictionary<string, string> { ["ddlMunicipios"] = bocoyna.ToString() }, eventTarget: "ddlMunicipios");
            Assert.Equal("0", b.Text("lblTotalRegistros"));

            // regionId and categoriaId in the query string preset the filters, here in ING, which
            // leaves only Hotel A's English name.
            b.Get($"WEBServiciosTuristicosLista.aspx?id=8&idioma=ING&regionId={region}&categoriaId={cinco}");
            Assert.Equal("Region", b.Text("lblRegiones"));
            Assert.Equal("Category", b.Text("lblCategoria"));
            Assert.Equal("Zone", b.Text("lblZonas"));
            Assert.Equal("All", Opciones(b, "ddlZonas")[0]);
            Assert.Contains("Forest " + U, Opciones(b, "ddlZonas"));
            Assert.Equal(new[] { "Hotel A en " + U }, Filas(b));
            // Clearing the category and choosing the forest zone must bring up Hotel B, whose
            // category is null.
            b.Post(new Dictionary<string, string> { ["ddlCategorias"] = "0" }, eventTarget: "ddlCategorias");
            b.Post(new Dictionary<string, string> { ["ddlZonas"] = bosque.ToString() }, eventTarget: "ddlZonas");
            Assert.Equal(new[] { "Hotel B en " + U }, Filas(b));
            // Reloading presets the filters again, so the first row is Hotel A. Its detail link
            // target uses $ separators, and posting it opens the English detail.
            b.Get($"WEBServiciosTuristicosLista.aspx?id=8&idioma=ING&regionId={region}&categoriaId={cinco}");
            Assert.Equal("More information", b.Text("grdLista_ctl01_lkbDetalle_0"));
            b.Post(eventTarget: "grdLista$ctl01$lkbDetalle");
            Assert.Equal("Hotel A en " + U, b.Text("lblServicioTuristicoNombre"));
        }

        [Fact]
        public void PagerMovesBetweenPagesAndTypesWithoutFiltersHideThem()
        {
            // A random type from 100000 to 999999, so the list holds only the 23 entries added
            // here. No categories, regions or zones exist for it, so the filter controls must be
            // absent.
            int tipo = 100000 + new Random().Next(900000);
            // The :00 format pads the numbers, so Pag U 01 to 23 sort in numeric order.
            for (int i = 1; i <= 23; i++) Entrada(tipo, $"Pag {U} {i:00}");
            var b = new Browser();
            b.Get($"WEBServiciosTuristicosLista.aspx?id={tipo}&idioma=ESP");
            foreach (var id in new[] { "ddlRegiones", "ddlMunicipios", "ddlZonas", "ddlCategorias", "lblRegiones", "lblCategoria" })
                Assert.Null(b.Text(id));
            // 23 entries at ten per page give three pages: 01-10, 11-20 and 21-23, as the checks
            // below show.
            Assert.Equal("23", b.Text("lblTotalRegistros"));
            Assert.Equal(new[] { "1", "2", "3" }, Opciones(b, Nombre(b, "ddlPaginas")));
            Assert.Matches("lblNumeroPaginas[^\"]*\">3</span>", b.Html);
            Assert.Equal($"Pag {U} 01", Filas(b).First());

            // Checks the first row's name and that the page dropdown marks the expected page as
            // selected.
            void Ver(string primera, string pagina)
            {
                Assert.Equal(primera, Filas(b).First());
                Assert.Contains($"selected=\"selected\" value=\"{pagina}\"", b.Html);
            }
            // Moves next from page 1 to 2, last to 3, previous back to 2 and first to 1, checking
            // each move by its first entry.
            Pagina(b, "imbSiguiente"); Ver($"Pag {U} 11", "2");
            Pagina(b, "imbUltima"); Ver($"Pag {U} 21", "3");
            Pagina(b, "imbAnterior"); Ver($"Pag {U} 11", "2");
            Pagina(b, "imbPrimera"); Ver($"Pag {U} 01", "1");
            // Choosing page 3 in the page dropdown must show the last three entries.
            b.Post(new Dictionary<string, string> { [Nombre(b, "ddlPaginas")] = "3" }, eventTarget: Nombre(b, "ddlPaginas"));
            Ver($"Pag {U} 21", "3");
            Assert.Equal(3, Filas(b).Count);

            // None of the random type's entries has distinctives, so the icon is absent.
            Assert.Null(b.Tag("img", "id", "imgDistintivoM"));

            // Type 13 gets one entry with both distinctives set and one without, the second tied
            // to a new category.
            Entrada(13, "Asador " + U, distintivos: true);
            int bistro = NewId("INSERT INTO serviciosTuristicosCategorias (nombreEsp, servTurTipoId) VALUES (@p0, 13)", "Bistro " + U);
            Entrada(13, "Bistro " + U, categoria: bistro);
            b.Get("WEBServiciosTuristicosLista.aspx?id=13&idioma=ESP");
            Assert.Equal("iconos/distintivo_m.gif", Browser.Attr(b.Tag("img", "id", "imgDistintivoM"), "src"));
            Assert.Equal("iconos/distintivo_h.gif", Browser.Attr(b.Tag("img", "id", "imgDistintivoH"), "src"));
            // Filtering by that category leaves only the entry without distinctives, so both icons
            // disappear.
            b.Get("WEBServiciosTuristicosLista.aspx?id=13&idioma=ESP&categoriaId=" + bistro);
            Assert.Equal(new[] { "Bistro " + U }, Filas(b));
            Assert.Null(b.Tag("img", "id", "imgDistintivoM"));
            Assert.Null(b.Tag("img", "id", "imgDistintivoH"));

            // Type 9 is expected to show the category label but no region or municipality
            // dropdowns.
            b.Get("WEBServiciosTuristicosLista.aspx?id=9&idioma=ESP");
            Assert.Equal("Categoría", b.Text("lblCategoria"));
            Assert.Null(b.Text("ddlRegiones"));
            Assert.Null(b.Text("ddlMunicipios"));
        }

        /// <summary>
        /// Creates a catalogue item in servicios when the column is servicioId, and in equipamiento
        /// otherwise, with both names and the type. It then links the item's new id to the entry in
        /// the given join table.
        /// </summary>
        private static void Lista(string tabla, string columna, int entrada, int tipo, string esp, string ing) =>
            Db.Query($"INSERT INTO {tabla} (servicioTuristicoId, {columna}) VALUES (@p0, @p1)", entrada,
                NewId($"INSERT INTO {(columna == "servicioId" ? "servicios" : "equipamiento")} (nombreEsp, nombreIng, servTurTipoId) VALUES (@p0, @p1, @p2)", esp, ing, tipo));

        [Fact]
        public void HotelDetailShowsDataPhotosRoomsServicesCardsAndEventRoomsInBothLanguages()
        {
            // A hotel in a municipality whose region has estadoId 1, which the page is expected to
            // show as Chihuahua.
            int cat = NewId("INSERT INTO serviciosTuristicosCategorias (nombreEsp, icono, servTurTipoId) VALUES (@p0, 'iconos/4.gif', 8)", "Cuatro " + U);
            int mun = NewId("INSERT INTO municipios (nombre, regionId) VALUES (@p0, @p1)", "Parral " + U,
                NewId("INSERT INTO regiones (nombreEsp, estadoId) VALUES (@p0, 1)", "Sur " + U));
            int h = Entrada(8, "Hotel Real " + U, "Royal Hotel " + U, cat, mun);
            // Room counts with no suites, so lblCuartosSuites must be absent.
            Db.Query("INSERT INTO hotelesEstadisticas (servicioTuristicoId, cuartosTotales, cuartosSencillos, cuartosDobles) VALUES (@p0, 30, 10, 20)", h);
            Lista("serviciosTuristicosEquipamiento", "equipamientoId", h, 8, "Televisión " + U, "TV " + U);
            Lista("serviciosTuristicosServicios", "servicioId", h, 8, "Alberca " + U, "Pool " + U);
            // Values are taken in table column order: the entry id, then the new card's id.
            Db.Query("INSERT INTO serviciosTuristicosTarjetasCredito VALUES (@p0, @p1)", h, NewId("INSERT INTO tarjetasCredito (nombre) VALUES (@p0)", "Visa " + U));
            Db.Query("INSERT INTO salones (servTurId, nombre, m2, auditorio) VALUES (@p0, @p1, 200, 150)", h, "Salón Real " + U);
            // Photo b is the default and is shown as the main image. Photo a becomes a thumbnail
            // that swaps the main image on click.
            Db.Query("INSERT INTO serviciosTuristicosFotos (servTurId, foto, predeterminada) VALUES (@p0, 'a.jpg', 0), (@p0, 'b.jpg', 1)", h);

            var b = new Browser();
            b.Get($"WEBServiciosTuristicosDetalle.aspx?id={h}&idioma=ESP");
            Assert.Equal("Hotel Real " + U, b.Text("lblServicioTuristicoNombre"));
            Assert.Equal("iconos/4.gif", Browser.Attr(b.Tag("img", "id", "imgCategoria"), "src"));
            Assert.Equal("logos/h.gif", Browser.Attr(b.Tag("img", "id", "imgLogo"), "src"));
            Assert.Equal("Calle 5", b.Text("lblDireccion"));
            Assert.Equal($"Parral {U}, Chihuahua", b.Text("lblMunicipioEstado"));
            // The area code and the number combine as '(635) 4560000'.
            Assert.Equal("(635) 4560000", b.Text("lblTelefonos"));
            Assert.Equal("http://www.sierra.com.mx", b.Text("lnkWeb"));
            Assert.Equal("http://www.sierra.com.mx/reservas", Browser.Attr(b.Tag("a", "id", "lnkWeb"), "href"));
            Assert.Equal("mailto:info@sierra.mx", Browser.Attr(b.Tag("a", "id", "lnkEmail"), "href"));
            Assert.Equal("fotos/b.jpg", Browser.Attr(b.Tag("img", "id", "imgFoto"), "src"));
            Assert.Contains("OnClick=\"javascript:imgFoto.src=&#39;fotos/a.jpg&#39;\"", b.Html);
            Assert.Equal("Habitaciones", b.Text("lblDatosE"));
            Assert.Equal("Totales: 30", b.Text("lblCuartosTotales"));
            Assert.Equal("Dobles: 20", b.Text("lblCuartosDobles"));
            Assert.Null(b.Text("lblCuartosSuites"));
            Assert.Equal("Servicios en la habitación", b.Text("lbl2"));
            Assert.Contains("Televisión " + U, b.Text("dlEquipamiento"));
            Assert.Equal("Servicios del hotel", b.Text("lbl1"));
            Assert.Contains("Alberca " + U, b.Text("dlServicios"));
            Assert.Equal("Tarjetas de crédito", b.Text("lblTarjetas"));
            Assert.Contains("Visa " + U, b.Text("dlTarjetas"));
            Assert.Equal("Salones para eventos", b.Text("lblSalones"));
            Assert.Contains("Salón Real " + U, b.Text("grdSalones"));
            // Hostel and cabin sections must not render for a hotel.
            foreach (var oculto in new[] { "lbl0", "dlHostales", "lblUnidadesCabanas", "dlCabana", "dlCabanaAdicionales" })
                Assert.Null(b.Text(oculto));

            // The same entry in ING: the name comes from the English row, and the labels are in
            // English.
            b.Get($"WEBServiciosTuristicosDetalle.aspx?id={h}&idioma=ING");
            Assert.Equal("Royal Hotel " + U, b.Text("lblServicioTuristicoNombre"));
            Assert.Equal("Rooms", b.Text("lblDatosE"));
            Assert.Equal("Single: 10", b.Text("lblCuartosSencillos"));
            Assert.Equal("Room services", b.Text("lbl2"));
            Assert.Contains("TV " + U, b.Text("dlEquipamiento"));
            Assert.Equal("Hotel services", b.Text("lbl1"));
            Assert.Contains("Pool " + U, b.Text("dlServicios"));
            Assert.Equal("Credit cards", b.Text("lblTarjetas"));
            Assert.Equal("Event rooms", b.Text("lblSalones"));
        }

        [Fact]
        public void HostelAndCabinDetailsShowTheirOwnListsAndHideEmptyOnes()
        {
            // 98 is passed as the category. The hostel row with value 1 must show as 'Shared
            // kitchen' in English.
            int hostal = Entrada(8, "Hostal " + U, "Hostel " + U, 98);
            Db.Query("INSERT INTO serviciosTuristicosServiciosHostal VALUES (@p0, 1)", hostal);
            Lista("serviciosTuristicosServicios", "servicioId", hostal, 8, "Bar " + U, "Bar en " + U);
            var b = new Browser();
            b.Get($"WEBServiciosTuristicosDetalle.aspx?id={hostal}&idioma=ING");
            Assert.Equal("Hostel services", b.Text("lbl0"));
            Assert.Equal("Shared kitchen", b.Text("dlHostales"));
            // Even with a linked service, the hostel detail renders only its hostel list, and the
            // general hotel sections must be absent.
            foreach (var oculto in new[] { "lbl1", "dlServicios", "lbl2", "dlEquipamiento", "lblDatosE", "lblTarjetas", "dlTarjetas", "lblSalones", "grdSalones" })
                Assert.Null(b.Text(oculto));

            // A type 3 entry with 6 cabins: 4 in the 2-4 group and 2 in the 8-or-more group. It
            // has no 4-6 value, so that label is absent.
            int cabana = Entrada(3, "Cabañas " + U, "Cabins " + U);
            Db.Query("INSERT INTO cabanasEstadisticas (servicioTuristicoId, cuartosTotales, cuartos24Personas, cuartos8Personas) VALUES (@p0, 6, 4, 2)", cabana);
            Lista("serviciosTuristicosEquipamiento", "equipamientoId", cabana, 3, "Chimenea " + U, "Fireplace " + U);
            Lista("serviciosTuristicosServicios", "servicioId", cabana, 3, "Caballos " + U, "Horses " + U);
            // For each language: the cabin unit label, the total text, the headings that lbl1 and
            // lbl2 take for cabins, and the equipment name prefix.
            foreach (var (idioma, unidades, total, cabanaServ, adicionales, chimenea) in new[] {
                ("ESP", "Cabañas", "Total de cabañas: 6", "Servicios en la cabaña", "Servicios adicionales", "Chimenea "),
                ("ING", "Cabins", "Total cabins: 6", "Cabin services", "Additional services", "Fireplace ") })
            {
                b.Get($"WEBServiciosTuristicosDetalle.aspx?id={cabana}&idioma={idioma}");
                Assert.Equal(unidades, b.Text("lblUnidadesCabanas"));
                Assert.Equal(total, b.Text("lblTotalCabanas"));
                Assert.NotNull(b.Text("lbl2a4"));
                Assert.NotNull(b.Text("lbl8oMas"));
                Assert.Null(b.Text("lbl4a6"));
                // lbl1 and lbl2 are reused: for cabins they head cabin services and additional
                // services, and the equipment is listed in dlCabana.
                Assert.Equal(cabanaServ, b.Text("lbl1"));
                Assert.Contains(chimenea + U, b.Text("dlCabana"));
                Assert.Equal(adicionales, b.Text("lbl2"));
                Assert.NotNull(b.Text("dlCabanaAdicionales"));
                foreach (var oculto in new[] { "lbl0", "lblDatosE", "dlServicios", "dlEquipamiento", "lblTarjetas", "lblSalones" })
                    Assert.Null(b.Text(oculto));
            }
        }
    }
}
