/*
 * Drives the admin catalogue pages through a signed-in Browser and checks the outcome both in the
 * returned HTML and in the database through Db. The five simple catalogues share one routine,
 * Catalogue, which adds an item, edits it, makes it look in use by inserting a referencing row
 * with useSql, checks that deletion is refused, undoes that row with undoSql, and then deletes the
 * item. Regions, municipalities and zones each get their own test, because they add file uploads,
 * a parent region or in-grid editing. A final test checks that every catalogue page shows the
 * sign-in form when there is no session.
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
    public class CatalogosTests
    {

        /// <summary>Add, edit (the form fills from the row), delete refused while in use, delete.</summary>
        private static void Catalogue(string page, string table, string button, string[] fields, string idLabel,
                                      string typeList, string useSql, string undoSql, string inUseMessage)
        {
            var b = Browser.SignedIn();
            b.Get(page);
            if (typeList != null)
                b.Post(new Dictionary<string, string> { [P + typeList] = "3" }, eventTarget: P + typeList);
            string name = Unique("Cat"), changed = name + "x";
            // Every language field gets the same unique name, so Row can find the new row whatever
            // language column the list shows.
            b.Post(fields.ToDictionary(f => P + f, f => name), button: P + button);
            var row = Row(b, name);
            Assert.NotNull(row);
            string id = RowId(row);
            // The delete link must carry a confirm( call in its onclick, so a click in a real
            // browser asks before posting.
            Assert.Contains("confirm(", Browser.Attr(Regex.Match(row, "<a [^>]*lkbBorrar[^>]*>").Value, "onclick"));

            b.Post(eventTarget: Target(row, "lkbEditar"));
            // Pressing edit loads the item into the form, and the id label shows the same id that
            // the list row carries.
            Assert.Equal(id, b.Text(C + idLabel));
            Assert.Equal(name, Browser.Attr(b.Tag("input", "name", P + fields[0]), "value"));
            b.Post(new Dictionary<string, string> { [P + fields[0]] = changed }, button: P + button);
            // After a save the id label is empty again, so the form is back in add mode; the next
            // assertion shows that the edit updated the row instead of inserting a new one.
            Assert.Equal("", b.Text(C + idLabel));
            row = Row(b, changed);
            Assert.Equal(id, RowId(row));

            // Inserting a row that references this id puts the item in use, so the page has a
            // reason to refuse the delete.
            Db.Query(useSql, int.Parse(id));
            // The try/finally removes the referencing row even if an assertion fails, so the final
            // delete and later runs do not find the item still in use.
            try
            {
                b.Post(eventTarget: Target(row, "lkbBorrar"));
                Assert.Equal(inUseMessage, b.Text(C + "lblMensaje"));
                Assert.NotNull(Row(b, changed));
            }
            finally { Db.Query(undoSql, int.Parse(id)); }

            // The row is looked up again because each post re-renders the page, and the delete
            // target has to come from the current HTML.
            b.Post(eventTarget: Target(Row(b, changed), "lkbBorrar"));
            Assert.Null(Row(b, changed));
            // COUNT(*) is converted to a 64-bit value before it is compared, so the check does not
            // depend on the boxed type the driver returns.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM " + table + " WHERE id = @p0", int.Parse(id))));
        }

        [Fact]
        public void CategoriesAddEditDeleteAndRefuseDeleteWhileAnEntryUsesThem()
        {
            Catalogue("adminCatCategorias.aspx", "serviciosTuristicosCategorias", "btnGuardarCategoria", new[] { "txtCategoriaEsp", "txtCategoriaIng", "txtCategoriaFra" },
                "lblCategoriaId", "ddlTiposCategorias",
                "INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre, categoriaId) VALUES ('ESP', 999, 'uso de categoria', @p0)",
                "DELETE FROM serviciosTuristicos WHERE categoriaId = @p0",
                "La categoria no puede ser borrada porque está siendo usada en algunos directorios.");
        }

        [Fact]
        public void CategoryWithoutOrderGoesLastWithOrder999()
        {
            // Uses type 8 and fills only the Spanish name, leaving every order field empty.
            var b = Browser.SignedIn();
            b.Get("adminCatCategorias.aspx");
            b.Post(new Dictionary<string, string> { [P + "ddlTiposCategorias"] = "8" }, eventTarget: P + "ddlTiposCategorias");
            var name = Unique("Ord");
            b.Post(new Dictionary<string, string> { [P + "txtCategoriaEsp"] = name }, button: P + "btnGuardarCategoria");
            // With no order given, the saved row lists 999 as its order.
            Assert.Contains("<td>999</td>", Row(b, name));
            // Deletes by Spanish name because this test never reads the new row's id.
            Db.Query("DELETE FROM serviciosTuristicosCategorias WHERE nombreEsp = @p0", name);
        }

        [Fact]
        public void EquipmentAddEditDeleteAndRefuseDeleteWhileAnEntryUsesIt()
        {
            Catalogue("adminCatEquipamiento.aspx", "equipamiento", "btnGuardarServicio", new[] { "txtServicioEsp", "txtServicioIng", "txtServicioFra" },
                "lblEquipamientoId", "ddlTiposServicios",
                "INSERT INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (999999, @p0)",
                "DELETE FROM serviciosTuristicosEquipamiento WHERE equipamientoId = @p0",
                "El equipamiento no puede ser borrado porque está siendo usado en algunos directorios.");
        }

        [Fact]
        public void MaterialsAddEditDeleteAndRefuseDeleteWhileACabinUsesThem()
        {
            Catalogue("adminCatMateriales.aspx", "materiales", "btnGuardarMaterial", new[] { "txtMaterialEsp", "txtMaterialIng", "txtMaterialFra" },
                "lblMaterialId", "ddlTiposMateriales",
                "INSERT INTO serviciosTuristicosMateriales (servicioTuristicoId, materialId) VALUES (999999, @p0)",
                "DELETE FROM serviciosTuristicosMateriales WHERE materialId = @p0",
                "El material no puede ser borrado porque está siendo usado en algunos directorios.");
        }

        [Fact]
        public void ServicesAddEditDeleteAndRefuseDeleteWhileAnEntryUsesThem()
        {
            Catalogue("adminCatServicios.aspx", "servicios", "btnGuardarServicio", new[] { "txtServicioEsp", "txtServicioIng", "txtServicioFra" },
                "lblServicioId", "ddlTiposServicios",
                "INSERT INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (999999, @p0)",
                "DELETE FROM serviciosTuristicosServicios WHERE servicioId = @p0",
                "El servicio no puede ser borrado porque está siendo usado en algunos directorios.");
        }

        [Fact]
        public void CreditCardsAddEditDeleteAndRefuseDeleteWhileAnEntryAcceptsThem()
        {
            Catalogue("adminCatTarjetasCredito.aspx", "tarjetasCredito", "btnGuardarTarjeta", new[] { "txtTarjetasCredito" },
                "lblTarjetasCreditoId", null,
                "INSERT INTO serviciosTuristicosTarjetasCredito (servicioTuristicoId, tarjetaCreditoId) VALUES (999999, @p0)",
                "DELETE FROM serviciosTuristicosTarjetasCredito WHERE tarjetaCreditoId = @p0",
                "La tarjeta de crédito no puede ser borrada porque está siendo usada en algunos directorios.");
        }

        [Fact]
        public void RegionsAddEditWithThumbnailAndMapUploadsAndDelete()
        {
            var b = Browser.SignedIn();
            b.Get("adminCatRegiones.aspx");
            // The page must open with at least one input rendered as disabled, before any region
            // is being edited.
            Assert.NotNull(b.Tag("input", "disabled", "disabled"));
            var name = Unique("Reg");
            b.Post(new Dictionary<string, string> { [P + "txtRegionEsp"] = name, [P + "txtRegionIng"] = name + "I", [P + "txtRegionFra"] = name + "F" },
                   button: P + "btnGuardarRegion");
            var row = Row(b, name);
            string id = RowId(row);

            // Regions are edited by following the hlEditar link with a GET, not by the lkbEditar
            // postback that Catalogue uses.
            b.Get(Browser.Attr(Regex.Match(row, "<a [^>]*hlEditar[^>]*>").Value, "href"));
            Assert.Equal("Editando " + name, b.Text(C + "lblEditando"));
            Assert.Equal(name + "I", Browser.Attr(b.Tag("input", "name", P + "txtRegionIng"), "value"));
            // Gif is uploaded twice, once as the thumbnail and once as the map, and each upload
            // reports its stored path in its own label.
            b.Post(button: P + "btnCuadro", fileField: P + "filCuadro", fileName: "cuadro.gif", file: Gif);
            var cuadro = b.Text(C + "lblCuadro");
            b.Post(button: P + "btnMapa", fileField: P + "filMapa", fileName: "mapa.gif", file: Gif);
            var mapa = b.Text(C + "lblMapa");
            // Stored names follow fotos/region_<digits>.gif; the map must get a different name
            // from the thumbnail, both files must exist under the site folder, and the preview img
            // must point at the map.
            Assert.Matches("^fotos/region_\\d+\\.gif$", cuadro);
            Assert.NotEqual(cuadro, mapa);
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, cuadro)) && File.Exists(Path.Combine(Browser.SiteDir, mapa)));
            Assert.Equal(mapa, Browser.Attr(b.Tag("img", "id", C + "imgMapa"), "src"));

            // Saving after the uploads keeps both image paths with the region: the list row shows
            // both as img sources and the id is unchanged.
            b.Post(new Dictionary<string, string> { [P + "txtRegionEsp"] = name + "2" }, button: P + "btnGuardarRegion");
            row = Row(b, name + "2");
            Assert.Contains("src=\"" + cuadro + "\"", row);
            Assert.Contains("src=\"" + mapa + "\"", row);
            Assert.Equal(id, RowId(row));

            b.Post(eventTarget: Target(row, "lkbBorrar"));
            // The delete confirmation message embeds the region id.
            Assert.Equal("Región " + id + " borrada.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, name + "2"));
        }

        [Fact]
        public void MunicipalitiesOfARegionWithTwoMapsMapDeletePhotosLinkAndDelete()
        {
            var region = Unique("MunReg");
            // The parent region is created directly in the database so that the municipality list
            // can be filtered by it.
            Db.Query("INSERT INTO regiones (nombreEsp) VALUES (@p0)", region);
            var regionId = Db.Scalar("SELECT id FROM regiones WHERE nombreEsp = @p0", region).ToString();
            var b = Browser.SignedIn();
            b.Get("adminCatMunicipios.aspx");
            // Picking the region in the dropdown posts back, so the list and the add form work on
            // that region.
            b.Post(new Dictionary<string, string> { [P + "ddlRegiones"] = regionId }, eventTarget: P + "ddlRegiones");
            var name = Unique("Mun");
            b.Post(new Dictionary<string, string> { [P + "txtMunicipio"] = name }, button: P + "btnGuardarMunicipio");
            var row = Row(b, name);
            string id = RowId(row);

            b.Get(Browser.Attr(Regex.Match(row, "<a [^>]*hlEditar[^>]*>").Value, "href"));
            Assert.Equal("Editando municipio " + name, b.Text(C + "lblEditando"));
            Assert.NotNull(Row(b, name));
            b.Post(button: P + "btnMapa1", fileField: P + "filMapa1", fileName: "ubicacion.gif", file: Gif);
            var mapa1 = b.Text(C + "lblMapa1");
            b.Post(button: P + "btnMapa2", fileField: P + "filMapa2", fileName: "carretero.gif", file: Gif);
            var mapa2 = b.Text(C + "lblMapa2");
            // Each map gets its own prefix, mapaubi_ for the first and mapacar_ for the second,
            // followed by digits and .gif.
            Assert.Matches("^fotos/mapaubi_\\d+\\.gif$", mapa1);
            Assert.Matches("^fotos/mapacar_\\d+\\.gif$", mapa2);
            // An upload with an empty name and no bytes fails with a message, yet the first map
            // label keeps its earlier path and the file stays on disk.
            b.Post(button: P + "btnMapa1", fileField: P + "filMapa1", fileName: "", file: new byte[0]);
            Assert.Equal((mapa1, "Falla al subir el archivo."), (b.Text(C + "lblMapa1"), b.Text(C + "lblMensaje")));
            Assert.True(File.Exists(Path.Combine(Browser.SiteDir, mapa1)));
            // The first map's delete button clears its label and removes the file.
            b.Post(button: P + "btnBorrarMapaUbucacion");
            Assert.Equal("", b.Text(C + "lblMapa1"));
            Assert.False(File.Exists(Path.Combine(Browser.SiteDir, mapa1)));

            b.Post(new Dictionary<string, string> { [P + "txtMunicipio"] = name + "2" }, button: P + "btnGuardarMunicipio");
            row = Row(b, name + "2");
            Assert.Contains("src=\"" + mapa2 + "\"", row);
            // Without a first map the list row shows img/na.gif in its place, while the second map
            // is still listed.
            Assert.Contains("src=\"img/na.gif\"", row);
            // A second save right after an edit adds a new municipality with a new id; the edited
            // row still keeps its second map.
            b.Post(new Dictionary<string, string> { [P + "txtMunicipio"] = name + "3" }, button: P + "btnGuardarMunicipio");
            Assert.NotEqual(id, RowId(Row(b, name + "3")));
            Assert.Contains("src=\"" + mapa2 + "\"", Row(b, name + "2"));

            // Reuses the edit link from the earlier row to reopen the municipality, then follows
            // lnkFotos to the photo page, whose title ends with the municipality id.
            b.Get(Browser.Attr(Regex.Match(row, "<a [^>]*hlEditar[^>]*>").Value, "href"));
            b.Post(eventTarget: P + "lnkFotos");
            Assert.Equal("Administrar Fotografías para Municipios: " + id, b.Text("ctl00_lblTitulo"));
            Assert.NotNull(b.Tag("input", "name", P + "txtDescripcionFotoEsp"));

            // Cleanup runs in a new signed-in browser, which reloads the list in a fresh session,
            // chooses the region again and deletes the edited municipality by its row.
            b = Browser.SignedIn();
            b.Get("adminCatMunicipios.aspx");
            b.Post(button: P + "btnBorraMapaCarretero");
            b.Post(button: P + "btnBorrarMapaUbucacion");
            b.Post(new Dictionary<string, string> { [P + "ddlRegiones"] = regionId }, eventTarget: P + "ddlRegiones");
            b.Post(eventTarget: Target(Row(b, name + "2"), "lkbBorrar"));
            Assert.Equal("Municipio " + id + " borrado.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, name + "2"));
        }

        [Fact]
        public void ZonesOfARegionAddEditDelete()
        {
            var region = Unique("ZonReg");
            Db.Query("INSERT INTO regiones (nombreEsp) VALUES (@p0)", region);
            var regionId = Db.Scalar("SELECT id FROM regiones WHERE nombreEsp = @p0", region).ToString();
            var b = Browser.SignedIn();
            b.Get("adminCatZonas.aspx");
            b.Post(new Dictionary<string, string> { [P + "ddlRegiones"] = regionId }, eventTarget: P + "ddlRegiones");
            // A region with no zones renders this message inside the zone grid.
            Assert.Equal("La región no tiene zonas.", b.Text(C + "grdZonas"));
            var name = Unique("Zon");
            // The add form sits inside the dvZona detail view, so its field and button names carry
            // that container's prefix.
            b.Post(new Dictionary<string, string> { [P + "dvZona$txtZonaEsp"] = name, [P + "dvZona$txtZonaIng"] = name + "I" }, button: P + "dvZona$btnAgregar");
            var row = Row(b, name);
            Assert.Contains(">" + name + "I<", row);
            // The new row shows the English name and a confirm( prompt for deletion.
            Assert.Contains("confirm(", row);

            b.Post(eventTarget: Target(row, "lkbEditar"));
            // In edit mode the row's editor controls share one name prefix. Taking the lkbGuardar
            // target up to and including its last '$' gives that prefix; for a$b$lkbGuardar it is
            // a$b$, which is then used to name txtZonaEsp and txtZonaFra.
            var edit = Target(b.Html, "lkbGuardar");
            var rowName = edit.Substring(0, edit.LastIndexOf('$') + 1);
            Assert.Equal(name, Browser.Attr(b.Tag("input", "name", rowName + "txtZonaEsp"), "value"));
            b.Post(new Dictionary<string, string> { [rowName + "txtZonaEsp"] = name + "2", [rowName + "txtZonaFra"] = name + "F" }, eventTarget: edit);
            row = Row(b, name + "2");
            Assert.Contains(">" + name + "F<", row);
            // The edited zone is still stored under the region chosen at the start.
            Assert.Equal(regionId, Db.Scalar("SELECT regionId FROM zonas WHERE nombreEsp = @p0", name + "2").ToString());

            b.Post(eventTarget: Target(row, "lkbBorrar"));
            // Deleting the only zone brings the empty-grid message back.
            Assert.Equal("La región no tiene zonas.", b.Text(C + "grdZonas"));
        }

        [Fact]
        public void CataloguePagesWithoutSessionShowSignIn()
        {
            foreach (var page in new[] { "Categorias", "Equipamiento", "Materiales", "Servicios", "TarjetasCredito", "Regiones", "Municipios", "Zonas" })
            {
                // A new Browser is not signed in, so every page must show the bntEntrar sign-in
                // button.
                var b = new Browser();
                b.Get("adminCat" + page + ".aspx");
                Assert.NotNull(b.Tag("input", "name", "bntEntrar"));
            }
        }
    }
}
