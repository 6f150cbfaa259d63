/*
 * Tests of the admin sheets for hotels, hostels and cabins, driven through a signed-in Browser
 * against seeded entries. Small helpers insert entries, catalog items and cards, and find check
 * boxes by the id they post. Each test posts the sheet, checks the message label and the saved
 * rows, then reloads the sheet by its URL or by choosing it in the dropdown to confirm the saved
 * values come back. Other tests cover event rooms, bad dates and non-numeric figures, where the
 * error text is shown and the checked tables stay empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

using static Sitio.Tests.Pagina;

namespace Sitio.Tests
{
    public class FichasTests
    {
        /// <summary>
        /// The message of the standard .NET FormatException when parsing text as a number; the
        /// pages show it when a figure is not numeric.
        /// </summary>
        private const string BadNumber = "Input string was not in a correct format.";

        /// <summary>
        /// Inserts a Spanish entry of the given type with a unique name; a null category is passed
        /// on as the third parameter, as cabins do. Returns the new id.
        /// </summary>
        private static int Entry(int tipo, int? categoria = null) =>
            NewId("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre, categoriaId) VALUES ('ESP', @p0, @p1, @p2)", tipo, Unique("Ficha"), categoria);

        /// <summary>
        /// Inserts a catalog item such as equipment, service or material into the given table for a
        /// type, so it shows up as a check box on that type's sheet.
        /// </summary>
        private static int Item(string table, int tipo) =>
            NewId("INSERT INTO " + table + " (nombreEsp, servTurTipoId) VALUES (@p0, @p1)", Unique("Item"), tipo);

        /// <summary>A hotel category's id, by its seeded name.</summary>
        private static int Category(string name) =>
            Convert.ToInt32(Db.Scalar("SELECT id FROM serviciosTuristicosCategorias WHERE nombreEsp = @p0 AND servTurTipoId = 8", name));

        /// <summary>
        /// Inserts a credit card with a unique name; it is offered in cblTarjetasCredito.
        /// </summary>
        private static int Card() => NewId("INSERT INTO tarjetasCredito (nombre) VALUES (@p0)", Unique("Tarjeta"));

        /// <summary>The name of the check box of that list whose value is the item's id; checking it posts that value.</summary>
        private static string Box(Browser b, string list, int id) =>
            Regex.Matches(b.Html, "<input[^>]*>").Select(m => m.Value)
                 .Where(t => (Browser.Attr(t, "name") ?? "").StartsWith(P + list + "$") && Browser.Attr(t, "value") == id.ToString())
                 .Select(t => Browser.Attr(t, "name")).Single();

        /// <summary>
        /// True when the input's tag contains checked="checked"; the input must be on the page.
        /// </summary>
        private static bool Checked(Browser b, string name) => b.Tag("input", "name", name).Contains("checked=\"checked\"");

        /// <summary>
        /// Returns an empty string when the input has no value attribute.
        /// </summary>
        private static string Value(Browser b, string field) => Browser.Attr(b.Tag("input", "name", P + field), "value") ?? "";

        [Fact]
        public void HotelSheetIsSavedAndComesBackWhenOpenedOrChosen()
        {
            // One hotel with a seeded five-star category and another of category 4, so choosing
            // between them in the dropdown shows whether values load.
            int hotel = Entry(8, Category("Cinco Estrellas")), other = Entry(8, 4);
            int cuarto = Item("equipamiento", 8), servicio = Item("servicios", 8), tarjeta = Card();
            var b = Browser.SignedIn();
            b.Get("adminHoteles.aspx?id=" + hotel);
            Assert.Equal("Cinco Estrellas", b.Text(C + "lblCategoria"));
            // A hotel with this category gets no hostel services list.
            Assert.Null(b.Tag("input", "name", P + "cblServiciosHostal$0"));
            var values = Values("txtDia", "15", "txtMes", "3", "txtAno", "2020", "txtCuartosTotales", "40", "txtSencillos", "10",
                "txtDobles", "20", "txtSuites", "5", "txtDormitorios", "3", "txtOtros", "2", "txtEmpleadosTotales", "30",
                "txtAdministracion", "5", "txtAlimentos", "10", "txtCuartos", "12", "txtOtrosDepartamentos", "3",
                "txtInformacionAdicional", "Vista al lago", "txtRazonSocial", "Hotelera", "txtOperadora", "Operadora", "txtRFC", "HOT010101",
                "txtCadena", "Cadena", "txtGerenteGeneral", "Ana", "txtGGCorreoElectronico", "ana@hotel.mx", "txtGGTelefono", "6141",
                "txtPropietario", "Luis", "txtPCorreoElectronico", "luis@hotel.mx", "txtPTelefono", "6142", "chkDistintivoM", "on");
            // A checked box is posted as its name with its value, so adding these pairs checks one
            // box in each list.
            foreach (var (list, id) in new[] { ("cblServiciosCuarto", cuarto), ("cblServiciosHotel", servicio), ("cblTarjetasCredito", tarjeta) })
                values[Box(b, list, id)] = id.ToString();
            // Year 202 is below the earliest date SQL Server datetime accepts, so the save fails
            // with an overflow message and nothing specific to this hotel is stored.
            b.Post(new Dictionary<string, string>(values) { [P + "txtAno"] = "202" }, button: P + "btnRegistrar");
            Assert.StartsWith("SqlDateTime overflow.", b.Text(C + "lblResultado"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM serviciosTuristicosDatosEspecificos WHERE servicioTuristicoId = @p0", hotel));
            b.Post(values, button: P + "btnRegistrar");
            Assert.Equal("", b.Text(C + "lblResultado"));
            Assert.Equal(new DateTime(2020, 3, 15), Db.Scalar("SELECT fechaInicio FROM hotelesEstadisticas WHERE servicioTuristicoId = @p0", hotel));
            // Switching to a hotel with no sheet must clear the first 14 fields added, the date
            // and the room and staff counts.
            b.Post(Values("ddlHotel", other.ToString()), eventTarget: P + "ddlHotel");
            foreach (var box in values.Keys.Take(14))
                Assert.Equal("", Value(b, box.Substring(P.Length)));

            b.Get("adminHoteles.aspx?id=" + other);
            Assert.Equal("", Value(b, "txtRazonSocial"));
            // Choosing the saved hotel from the dropdown must refill every text box with what was
            // posted; the extra-information field is read as element text instead.
            b.Post(new Dictionary<string, string> { [P + "ddlHotel"] = hotel.ToString() }, eventTarget: P + "ddlHotel");
            foreach (var v in values.Where(v => v.Key.Contains("$txt") && !v.Key.EndsWith("InformacionAdicional")))
                Assert.Equal(v.Value, Value(b, v.Key.Substring(P.Length)));
            Assert.Equal("Vista al lago", b.Text(C + "txtInformacionAdicional"));
            foreach (var (list, id) in new[] { ("cblServiciosCuarto", cuarto), ("cblServiciosHotel", servicio), ("cblTarjetasCredito", tarjeta) })
                Assert.True(Checked(b, Box(b, list, id)), list);
            Assert.True(Checked(b, P + "chkDistintivoM"));
            // Only the M badge was posted, so the H badge must stay unchecked.
            Assert.False(Checked(b, P + "chkDistintivoH"));
        }

        [Fact]
        public void HostelShowsOnlyHostelServicesAndSavesThem()
        {
            // Category 98 is shown as Hostal and switches the page to hostel services: the hostel
            // label is shown, while the hotel services label and list are absent.
            int hostal = Entry(8, 98);
            // Takes the lowest seeded hostel service id so a known box can be checked.
            int servicio = Convert.ToInt32(Db.Scalar("SELECT MIN(id) FROM serviciosHostal"));
            var b = Browser.SignedIn();
            b.Get("adminHoteles.aspx?id=" + hostal);
            Assert.Equal("Hostal", b.Text(C + "lblCategoria"));
            Assert.NotNull(b.Text(C + "lblEtServHostal"));
            Assert.Null(b.Text(C + "lblEtServHotel"));
            Assert.Null(b.Tag("input", "name", P + "cblServiciosHotel$0"));
            var values = Values("txtDia", "1", "txtMes", "2", "txtAno", "2021", "txtCuartosTotales", "1", "txtSencillos", "0", "txtDobles", "0",
                "txtSuites", "0", "txtDormitorios", "1", "txtOtros", "0", "txtEmpleadosTotales", "2", "txtAdministracion", "1",
                "txtAlimentos", "0", "txtCuartos", "1", "txtOtrosDepartamentos", "0");
            values[Box(b, "cblServiciosHostal", servicio)] = servicio.ToString();
            b.Post(values, button: P + "btnRegistrar");
            Assert.Equal("", b.Text(C + "lblResultado"));
            // Reloading by URL must show the checked service and the saved figures.
            b.Get("adminHoteles.aspx?id=" + hostal);
            Assert.True(Checked(b, Box(b, "cblServiciosHostal", servicio)));
            Assert.Equal("1", Value(b, "txtDormitorios"));
        }

        [Fact]
        public void MenuOpensTheSheetOnAHostelAndSwitchingToAHotelAndBackSavesEachEntrysOwnServices()
        {
            // A hostel whose name starts with 0; opening the page without an id must select it, as
            // the first assert checks.
            int hostal = NewId("INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre, categoriaId) VALUES ('ESP', 8, @p0, 98)", Unique("0Hostal"));
            int hotel = Entry(8, Category("Cuatro Estrellas"));
            int servicioHostal = Convert.ToInt32(Db.Scalar("SELECT MIN(id) FROM serviciosHostal"));
            // Both entries already have a statistics row and their own services: one hostel
            // service for the hostel, one equipment item and one service for the hotel.
            Db.Query("INSERT INTO hotelesEstadisticas (servicioTuristicoId, fechaInicio) VALUES (@p0, '2020-01-02'), (@p1, '2020-01-02')", hostal, hotel);
            Db.Query("INSERT INTO serviciosTuristicosServiciosHostal VALUES (@p0, @p1)", hostal, servicioHostal);
            Db.Query("INSERT INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (@p0, @p1)", hotel, Item("equipamiento", 8));
            Db.Query("INSERT INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (@p0, @p1)", hotel, Item("servicios", 8));
            // Counts this entry's links in the hostel, equipment and service tables as three
            // numbers joined by slashes, such as 1/0/0.
            string Services(int id) => string.Join("/", new[] { "serviciosTuristicosServiciosHostal", "serviciosTuristicosEquipamiento", "serviciosTuristicosServicios" }
                .Select(t => Db.Scalar("SELECT COUNT(*) FROM " + t + " WHERE servicioTuristicoId = @p0", id)));

            var b = Browser.SignedIn();
            b.Get("adminHoteles.aspx");
            Assert.Equal(hostal.ToString(), Selected(b, "ddlHotel"));
            Assert.True(Checked(b, Box(b, "cblServiciosHostal", servicioHostal)));
            b.Post(Values("ddlHotel", hotel.ToString()), eventTarget: P + "ddlHotel");
            Assert.Equal("Cuatro Estrellas", b.Text(C + "lblCategoria"));
            // Saves the hotel, switches back to the hostel and saves it too; each must keep only
            // its own services, 1/0/0 for the hostel and 0/1/1 for the hotel.
            b.Post(button: P + "btnRegistrar");
            b.Post(Values("ddlHotel", hostal.ToString()), eventTarget: P + "ddlHotel");
            b.Post(button: P + "btnRegistrar");
            Assert.Equal("", b.Text(C + "lblResultado"));
            Assert.Equal(("1/0/0", "0/1/1"), (Services(hostal), Services(hotel)));
        }

        [Fact]
        public void CabinSheetIsSavedAndComesBackWhenOpenedOrChosen()
        {
            // Two cabins, so one can be saved and then loaded from the other through the dropdown.
            int cabana = Entry(3), other = Entry(3);
            int servicio = Item("equipamiento", 3), adicional = Item("servicios", 3), material = Item("materiales", 3), tarjeta = Card();
            var checks = new[] { ("cblServiciosCabana", servicio), ("cblServiciosAdicionales", adicional), ("cblMaterial", material), ("cblTarjetasCredito", tarjeta) };
            var b = Browser.SignedIn();
            b.Get("adminCabanas.aspx");
            // Opening without an id still selects a cabin.
            Assert.NotEqual("", Selected(b, "ddlCabana"));
            b.Get("adminCabanas.aspx?id=" + cabana);
            var values = Values("txtDia", "15", "txtMes", "3", "txtAno", "2020", "txtUnidadesTotales", "12", "txt24Personas", "4",
                "txt46Personas", "3", "txt68Personas", "3", "txt8Personas", "2", "txtEmpleadosTotales", "9", "txtAdministracion", "2",
                "txtAlimentos", "3", "txtUnidades", "3", "txtOtrosDepartamentos", "1", "txtInformacionAdicional", "Junto al río",
                "txtRazonSocial", "Cabañas", "txtRFC", "CAB010101", "txtGerenteGeneral", "Eva", "txtGGCorreoElectronico", "eva@cab.mx",
                "txtGGTelefono", "6143", "txtPropietario", "Juan", "txtPCorreoElectronico", "juan@cab.mx", "txtPTelefono", "6144",
                "chkDistintivoH", "on");
            foreach (var (list, id) in checks) values[Box(b, list, id)] = id.ToString();
            // The 31st of February cannot be parsed and shows the .NET date parse message; year
            // 202 then fails at the database with an overflow.
            b.Post(new Dictionary<string, string>(values) { [P + "txtDia"] = "31", [P + "txtMes"] = "2" }, button: P + "btnRegistrar");
            Assert.Equal("String was not recognized as a valid DateTime.", b.Text(C + "lblResultado"));
            b.Post(new Dictionary<string, string>(values) { [P + "txtAno"] = "202" }, button: P + "btnRegistrar");
            Assert.StartsWith("SqlDateTime overflow.", b.Text(C + "lblResultado"));
            b.Post(values, button: P + "btnRegistrar");
            Assert.Equal("", b.Text(C + "lblResultado"));
            Assert.Equal(new DateTime(2020, 3, 15), Db.Scalar("SELECT fechaInicio FROM cabanasEstadisticas WHERE servicioTuristicoId = @p0", cabana));

            b.Get("adminCabanas.aspx?id=" + other);
            Assert.Equal("", Value(b, "txtUnidadesTotales"));
            b.Post(new Dictionary<string, string> { [P + "ddlCabana"] = cabana.ToString() }, eventTarget: P + "ddlCabana");
            // Choosing the saved cabin refills every text box and the checked boxes in all four
            // lists, with only the H badge checked.
            foreach (var v in values.Where(v => v.Key.Contains("$txt") && !v.Key.EndsWith("InformacionAdicional")))
                Assert.Equal(v.Value, Value(b, v.Key.Substring(P.Length)));
            Assert.Equal("Junto al río", b.Text(C + "txtInformacionAdicional"));
            foreach (var (list, id) in checks) Assert.True(Checked(b, Box(b, list, id)), list);
            Assert.True(Checked(b, P + "chkDistintivoH"));
            Assert.False(Checked(b, P + "chkDistintivoM"));
        }

        [Theory]
        [InlineData("adminHoteles.aspx", 8)]
        [InlineData("adminCabanas.aspx", 3)]
        public void EventRoomsAreAddedEditedAndDeletedWithConfirmation(string page, int tipo)
        {
            // Hotels get category 1; cabins get a null category.
            int entry = Entry(tipo, tipo == 8 ? 1 : null);
            var b = Browser.SignedIn();
            b.Get(page + "?id=" + entry);
            var norte = Values("txtSalon", "Salon Norte", "txtm2", "100", "txtAuditorio", "80", "txtEscuela", "40", "txtHerradura", "30",
                               "txtBanquete", "60", "txtCoctail", "90");
            // Saving a room clears the form and lists the room with its id and figures in the
            // order posted.
            b.Post(norte, button: P + "btnGuardarSalon");
            Assert.Equal("", Value(b, "txtSalon"));
            var row = Row(b, "Salon Norte");
            int salon = Convert.ToInt32(Db.Scalar("SELECT id FROM salones WHERE servTurId = @p0", entry));
            Assert.Contains("<td>" + salon + "</td><td>Salon Norte</td><td>100</td><td>80</td><td>40</td><td>30</td><td>60</td><td>90</td>", row);

            // Opens the room through the link whose href has a salon parameter; the form is filled
            // with the saved figures.
            b.Get(Browser.Attr(Regex.Match(row, "<a [^>]*salon=[^>]*>").Value, "href"));
            Assert.Equal("Salon Norte", Value(b, "txtSalon"));
            Assert.Equal("90", Value(b, "txtCoctail"));
            // Saving from the edit form updates the same room id instead of adding a room.
            b.Post(Values("txtSalon", "Salon Sur", "txtm2", "120"), button: P + "btnGuardarSalon");
            Assert.Null(Row(b, "Salon Norte"));
            Assert.Contains("<td>" + salon + "</td><td>Salon Sur</td><td>120</td>", Row(b, "Salon Sur"));

            // A non-numeric area shows the number-format message, adds no room and leaves the
            // typed values in the form.
            b.Post(Values("txtSalon", "Salon Este", "txtm2", "grande"), button: P + "btnGuardarSalon");
            Assert.Equal(BadNumber, b.Text(C + "lblMensaje"));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM salones WHERE servTurId = @p0", entry));
            Assert.Equal(("Salon Este", "grande"), (Value(b, "txtSalon"), Value(b, "txtm2")));

            var borrar = Regex.Match(Row(b, "Salon Sur"), "<a [^>]*lkbBorrar[^>]*>").Value;
            // Delete asks for confirmation with the room id; the postback target is taken from the
            // encoded __doPostBack call in the link.
            Assert.Equal("javascript:return confirm('¿Desea borrar el Salón " + salon + "?')", Browser.Attr(borrar, "onclick"));
            b.Post(eventTarget: Regex.Match(borrar, "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value);
            Assert.Equal("Salón " + salon + " borrado.", b.Text(C + "lblMensaje"));
            Assert.Null(Row(b, "Salon Sur"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM salones WHERE servTurId = @p0", entry));
            // After the delete the room can be added again without an error message.
            b.Post(norte, button: P + "btnGuardarSalon");
            Assert.Equal("", b.Text(C + "lblMensaje"));
        }

        [Theory]
        [InlineData("adminHoteles.aspx", 8, "txtCuartosTotales", "hotelesEstadisticas")]
        [InlineData("adminCabanas.aspx", 3, "txtUnidadesTotales", "cabanasEstadisticas")]
        public void NonNumericFigureShowsTheErrorAndSavesNothing(string page, int tipo, string figure, string table)
        {
            // Posts a sheet with a non-numeric figure, a checked card and the M badge; none of
            // those writes may be found afterwards.
            int entry = Entry(tipo, tipo == 8 ? 1 : null), tarjeta = Card();
            var b = Browser.SignedIn();
            b.Get(page + "?id=" + entry);
            // The figure field changes per page, as given by the theory data.
            var values = Values("txtDia", "1", "txtMes", "1", "txtAno", "2020", figure, "diez", "txtRazonSocial", "No se guarda", "chkDistintivoM", "on");
            values[Box(b, "cblTarjetasCredito", tarjeta)] = tarjeta.ToString();
            b.Post(values, button: P + "btnRegistrar");
            Assert.Equal(BadNumber, b.Text(C + "lblResultado"));
            foreach (var t in new[] { table, "serviciosTuristicosDatosEspecificos", "serviciosTuristicosTarjetasCredito" })
                Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM " + t + " WHERE servicioTuristicoId = @p0", entry));
            // The badge on the entry row must still be 0, so the failed save changed nothing there
            // either.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT distintivoM FROM serviciosTuristicos WHERE id = @p0", entry)));
        }
    }
}
