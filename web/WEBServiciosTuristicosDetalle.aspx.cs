/*
 * Shows the detail page of one tourist service, chosen by the "id" and "idioma" query values. The
 * first request keeps both values in labels, looks up the service type, saves it in ViewState and
 * fills the page from ATDAL tables. Hotels, hostals and cabins each load their own set of
 * sections, and the hotel and cabin paths share the same caption labels. On every request,
 * postbacks included, EstablecerIdioma then sets those captions from the "idioma" resource files
 * in App_Data. The type must already be in iTipoServicio before either step runs, because both
 * steps branch on it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Resources;

public partial class WEBServiciosTuristicosDetalle : System.Web.UI.Page
{
    /// <summary>
    /// Enumeración con los diferentes tipos de categorías de hotel. 
    /// </summary>
    public enum HotelCategoria : int
    {
        UnaEstrella = 1,
        DosEstrellas = 2,
        TresEstrellas = 3,
        CuatroEstrellas = 4,
        CincoEstrellas = 5,
        GranTurismo = 6,
        Hostal = 98      
    }
   
    /// <summary>
    /// Service type id: read from the database on the first request and from ViewState on
    /// postbacks, and 0 when no type row exists. It decides which captions and which sections are
    /// loaded.
    /// </summary>
    private Int32 iTipoServicio;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // Both labels double as page state: every later ATDAL call reads the id and language
            // from them, so those calls receive the HTML-encoded form of the query values.
            this.lblServTurId.Text = Request.Params["id"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["id"]);
            this.lblIdioma.Text = Request.Params["idioma"] == null ? string.Empty : HttpUtility.HtmlEncode(Request.Params["idioma"]);

            // A missing id becomes "0" before the lookup. An id that is not numeric makes
            // Convert.ToInt32 throw a FormatException before any data is loaded.
            DataTable dtTipoServicio = ATDAL.WEBGetTipoServicio(Convert.ToInt32(this.lblServTurId.Text == string.Empty ? "0" : this.lblServTurId.Text));
            // With no row, iTipoServicio stays 0 and nothing is written to ViewState, so neither
            // the hotel path nor the cabin path runs.
            if (dtTipoServicio.Rows.Count > 0)
            {
                this.iTipoServicio = Convert.ToInt32(dtTipoServicio.Rows[0]["servTurTipoId"]);
                // Se almacena el valor de la variable 'TipoServicio' en el ViewState. 
                this.ViewState["iTipoServicio"] = this.iTipoServicio;
            }

            // Runs after the type is known, because the section loaders inside it branch on
            // iTipoServicio.
            CargarDatosServicioTuristico();
        }
        else
        {
            // The "iTipoServicio" entry that the first request saved; without it the type is 0.
            this.iTipoServicio = Convert.ToInt32(this.ViewState["iTipoServicio"]);
        }

        //Establecer el idioma seleccionado
        EstablecerIdioma();
    }

    /// <summary>
    /// Obtiene el código de identificación del idioma preestablecido.
    /// </summary>
    /// <returns>Regresa el identificador del idioma o un valor nulo.</returns>
    private String ObtenerIdioma()
    {
        // Maps the short language code kept in lblIdioma to a culture name. For example, "ING"
        // becomes "en-US". An empty label gives string.Empty, which CultureInfo treats as the
        // invariant culture. Any other code is returned unchanged, so it must itself be a culture
        // name that CultureInfo accepts.
        string sIdioma = this.lblIdioma.Text;
        if (sIdioma == null || sIdioma.Length == 0) return string.Empty;

        // Identifica el idioma.
        switch (sIdioma) 
        {
            case "ESP":
                sIdioma = "es-MX";
                break;
            case "ING":
                sIdioma = "en-US";
                break;
        }
        return sIdioma;
    }

    /// <summary>
    /// Determina el idioma parametro.
    /// </summary>
    private void EstablecerIdioma()
    {
        // A file-based manager reads the "idioma" resources directly from the App_Data folder, and
        // ReleaseAllResources at the end closes them once the captions are set.
        CultureInfo cult = new CultureInfo(ObtenerIdioma());
        ResourceManager res = ResourceManager.CreateFileBasedResourceManager("idioma", Server.MapPath("App_Data"), null);

        // The hotel path uses lbl0, lbl1 and lbl2 as the captions for hostal, hotel and room
        // services.
        if (iTipoServicio == Convert.ToInt32(ATDAL.Categorias.HOTEL))
        {
            lbl0.Text = res.GetString("stlServHostal", cult);
            lbl1.Text = res.GetString("stdServiciosHotel", cult);
            lbl2.Text = res.GetString("stdServiciosHabitacion", cult);
        }

        // The cabin path reuses lbl1 and lbl2 for cabin equipment and additional services, while
        // lbl0 keeps its markup text.
        if (iTipoServicio == Convert.ToInt32(ATDAL.Categorias.CABANA))
        {
            lbl1.Text = res.GetString("stdServiciosCabana", cult);
            lbl2.Text = res.GetString("stdServiciosAdicionales", cult);
        }

        // These four captions are set whatever the type is. Their visibility is decided separately
        // by the section loaders.
        lblUnidadesCabanas.Text = res.GetString("stdCabanas", cult);
        lblDatosE.Text = res.GetString("stdHabitaciones", cult);
        lblTarjetas.Text = res.GetString("stdTarjetas", cult);
        lblSalones.Text = res.GetString("stdSalones", cult);
        res.ReleaseAllResources();

    }
        
    /// <summary>
    /// Cargar los datos correspondientes al servicio Turistico indicado
    /// </summary>
    private void CargarDatosServicioTuristico()
    {
        DataTable dtServicioTuristico;
        // Only the first row is used. When no row comes back, no field, photo or section is
        // loaded.
        dtServicioTuristico = ATDAL.WEBGetServicioTuristicoDetalle(this.lblServTurId.Text, this.lblIdioma.Text);

        // Mostrar datos
        if (dtServicioTuristico.Rows.Count > 0)
        {
            this.lblServicioTuristicoNombre.Text = dtServicioTuristico.Rows[0]["Nombre"].ToString();
            this.imgCategoria.ImageUrl = dtServicioTuristico.Rows[0]["IconoCategoria"].ToString();
            this.imgFoto.ImageUrl = dtServicioTuristico.Rows[0]["Foto"].ToString();
            this.lblAsentamiento.Text = dtServicioTuristico.Rows[0]["Asentamiento"].ToString();
            this.lblDireccion.Text = dtServicioTuristico.Rows[0]["Direccion"].ToString();
            this.lblMunicipioEstado.Text = dtServicioTuristico.Rows[0]["MunicipioEstado"].ToString();
            this.lblTelefonos.Text = dtServicioTuristico.Rows[0]["Telefonos"].ToString() != string.Empty ? dtServicioTuristico.Rows[0]["Telefonos"].ToString() : string.Empty;
            this.lblDescripcion.Text = dtServicioTuristico.Rows[0]["Descripcion"].ToString();
            this.lnkWeb.Target = "_blank";

            if (dtServicioTuristico.Rows[0]["Web"].ToString() != string.Empty)
            {
                string liga = dtServicioTuristico.Rows[0]["Web"].ToString();
                if (liga.IndexOf(".mx") > 0)
                {
                    liga = liga.Substring(0, liga.IndexOf(".mx") + 3);
                }
                else if (liga.IndexOf(".com") > 0)
                {
                    liga = liga.Substring(0, liga.IndexOf(".com") + 4);
                }
                else if (liga.IndexOf(".org") > 0)
                {
                    liga = liga.Substring(0, liga.IndexOf(".org") + 4);
                }
                else if (liga.IndexOf(".net") > 0)
                {
                    liga = liga.Substring(0, liga.IndexOf(".net") + 4);
                }

                this.lnkWeb.Text = HttpUtility.HtmlEncode("http://" + liga.Replace("http://", string.Empty));
                this.lnkWeb.NavigateUrl = "http://" + dtServicioTuristico.Rows[0]["Web"].ToString().Replace("http://", string.Empty);
            }
            else
            {
                this.lnkWeb.Text = "";
                this.lnkWeb.NavigateUrl = "";
            }


            this.imgLogo.ImageUrl = dtServicioTuristico.Rows[0]["Logotipo"].ToString();
            // The text is HTML-encoded for display, while the href is built as a mailto: link.
            // Both stay empty when the email is blank.
            this.lnkEmail.Text = dtServicioTuristico.Rows[0]["Email"].ToString() != string.Empty ? HttpUtility.HtmlEncode(dtServicioTuristico.Rows[0]["Email"].ToString()) : string.Empty;
            this.lnkEmail.NavigateUrl = dtServicioTuristico.Rows[0]["Email"].ToString() != string.Empty ? "mailto:" + dtServicioTuristico.Rows[0]["Email"].ToString() : string.Empty;

            DataTable dtFotos = ATDAL.WEBGetServiciosTuristicosFotosPorST(this.lblServTurId.Text);
            this.dlFotos.DataSource = dtFotos;
            // Binding raises dlFotos_ItemDataBound once for each photo item, which wires up the
            // thumbnail click.
            this.dlFotos.DataBind();

            if (iTipoServicio == Convert.ToInt32(ATDAL.Categorias.HOTEL))
            {
                Int32 iCatId = ATDAL.ObtenerCategoriaIdPorServicioTuristico(this.lblServTurId.Text);
                // Category 98 (HotelCategoria.Hostal) swaps the room and hotel lists for the
                // single hostal list under lbl0. The cards, statistics and salons sections load on
                // both hotel paths.
                if (iCatId == (Int32)HotelCategoria.Hostal)
                {
                    CargarServiciosEnHostal();
                    CargarServiciosTarjetasCredito();
                    CargarServiciosEstadisticasHotel();
                    CargarServiciosSalones();
                }
                else
                {
                    CargarServiciosEnCuartos();
                    CargarServiciosEnHotel();
                    CargarServiciosTarjetasCredito();
                    CargarServiciosEstadisticasHotel();
                    CargarServiciosSalones();
                }
            }

            // A cabin gets its equipment and additional lists under lbl1 and lbl2, cabin
            // statistics instead of room statistics, plus the shared cards and salons sections. A
            // type that is neither hotel nor cabin loads none of these sections.
            if (iTipoServicio == Convert.ToInt32(ATDAL.Categorias.CABANA))
            {
                CargarServiciosEnCabana();
                CargarServiciosAdicionales();
                CargarServiciosTarjetasCredito();
                CargarServiciosEstadisticasCabana();
                CargarServiciosSalones();
            }
        }

    }

    /// <summary>
    /// Actualiza la tabla de equipamiento de un Hotel/Motel (Equipamiento) 
    /// </summary>
    private void CargarServiciosEnCuartos()
    {
        // Uses the same ATDAL query as CargarServiciosEnCabana but binds to dlEquipamiento.
        // Caption lbl2 is shown or hidden together with that list.
        DataTable dtServiciosEnCuartos = ATDAL.WEBGetServiciosTuristicosEquipamientoPorST(this.lblServTurId.Text, this.lblIdioma.Text);

        if (dtServiciosEnCuartos.Rows.Count > 0)
        {
            this.lbl2.Visible = true;
            this.dlEquipamiento.Visible = true;
            this.dlEquipamiento.DataSource = dtServiciosEnCuartos;
            this.dlEquipamiento.DataBind();
        }
        else
        {
            this.lbl2.Visible = false;
            this.dlEquipamiento.Visible = false;
        }
    }

    /// <summary>
    /// Actualiza el servicios en un Hotel
    /// </summary>
    private void CargarServiciosEnHotel()
    {
        // Uses the same services query as CargarServiciosAdicionales but fills dlServicios under
        // caption lbl1.
        DataTable dtServiciosEnHotel = ATDAL.WEBGetServiciosTuristicosServiciosPorST(this.lblServTurId.Text, this.lblIdioma.Text);

        if (dtServiciosEnHotel.Rows.Count > 0)
        {
            this.lbl1.Visible = true;
            this.dlServicios.Visible = true;
            this.dlServicios.DataSource = dtServiciosEnHotel;
            this.dlServicios.DataBind();
        }
        else
        {
            this.lbl1.Visible = false;
            this.dlServicios.Visible = false;
        }
    }

    /// <summary>
    /// Actualiza el servicios del Hostal
    /// </summary>
    private void CargarServiciosEnHostal()
    {

        // Hostal-only list, called instead of the room and hotel lists. Its caption lbl0 is hidden
        // when no rows exist.
        DataTable dtServiciosEnHostal = ATDAL.WEBGetServiciosEnHostalPorST(this.lblServTurId.Text, this.lblIdioma.Text);

        if (dtServiciosEnHostal.Rows.Count > 0)
        {
            this.lbl0.Visible = true;
            this.dlHostales.Visible = true;
            this.dlHostales.DataSource = dtServiciosEnHostal;
            this.dlHostales.DataBind();
        }
        else
        {
            this.lbl0.Visible = false;
            this.dlHostales.Visible = false;
        }
    }

    /// <summary>
    /// Actualiza las estadisticas de un Hotel/Motel. 
    /// </summary>
    private void CargarServiciosEstadisticasHotel()
    {
        DataTable dtServiciosEstadisticasHotel = ATDAL.WEBGetServiciosTuristicosEstadisticasHotelPorST(this.lblServTurId.Text);
        if (dtServiciosEstadisticasHotel.Rows.Count > 0)
        {
            // Assigns the culture to ATDAL.cult and reads the resource strings with it.
            // EstablecerIdioma builds its own culture and does not use this field.
            ATDAL.cult = new CultureInfo(ObtenerIdioma());
            ResourceManager res = ResourceManager.CreateFileBasedResourceManager("idioma", Server.MapPath("App_Data"), null);
            lblDatosE.Visible = true;
            this.phHabitaciones.Visible = true;

            // Cuartos totales
            Label lblCuartosTotales = new Label();
            lblCuartosTotales.ID = "lblCuartosTotales";
            lblCuartosTotales.Width = Unit.Parse("240px");
            lblCuartosTotales.Font.Name = "Arial";
            lblCuartosTotales.Font.Size = FontUnit.Parse("1em");
            lblCuartosTotales.Text = res.GetString("stdTotales", ATDAL.cult) + ": " + dtServiciosEstadisticasHotel.Rows[0]["CuartosTotales"].ToString();
            // Display:block stacks the labels vertically without separator controls.
            lblCuartosTotales.Style.Add(HtmlTextWriterStyle.Display, "block");
            this.phHabitaciones.Controls.Add(lblCuartosTotales);

            //Cuartos sencillos
            if (dtServiciosEstadisticasHotel.Rows[0]["CuartosSencillos"].ToString() != "0")
            {
                Label lblCuartosSencillos = new Label();
                lblCuartosSencillos.ID = "lblCuartosSencillos";
                lblCuartosSencillos.Width = Unit.Parse("240px");
                lblCuartosSencillos.Font.Name = "Arial";
                lblCuartosSencillos.Font.Size = FontUnit.Parse("1em");
                lblCuartosSencillos.Text = " " + res.GetString("stdSencillas", ATDAL.cult) + ": " + dtServiciosEstadisticasHotel.Rows[0]["CuartosSencillos"].ToString();
                lblCuartosSencillos.Style.Add(HtmlTextWriterStyle.Display, "block");
                this.phHabitaciones.Controls.Add(lblCuartosSencillos);
            }

            //Cuartos Dobles
            if (dtServiciosEstadisticasHotel.Rows[0]["CuartosDobles"].ToString() != "0")
            {
                Label lblCuartosDobles = new Label();
                lblCuartosDobles.ID = "lblCuartosDobles";
                lblCuartosDobles.Width = Unit.Parse("240px");
                lblCuartosDobles.Font.Name = "Arial";
                lblCuartosDobles.Font.Size = FontUnit.Parse("1em");
                lblCuartosDobles.Text = " " + res.GetString("stdDobles", ATDAL.cult) + ": " + dtServiciosEstadisticasHotel.Rows[0]["CuartosDobles"].ToString();
                lblCuartosDobles.Style.Add(HtmlTextWriterStyle.Display, "block");
                this.phHabitaciones.Controls.Add(lblCuartosDobles);
            }

            //Cuartos suites
            if (dtServiciosEstadisticasHotel.Rows[0]["CuartosSuites"].ToString() != "0")
            {
                Label lblCuartosSuites = new Label();
                lblCuartosSuites.ID = "lblCuartosSuites";
                lblCuartosSuites.Width = Unit.Parse("240px");
                lblCuartosSuites.Font.Name = "Arial";
                lblCuartosSuites.Font.Size = FontUnit.Parse("1em");
                lblCuartosSuites.Text = " " + res.GetString("stdSuites", ATDAL.cult) + ": " + dtServiciosEstadisticasHotel.Rows[0]["CuartosSuites"].ToString();
                lblCuartosSuites.Style.Add(HtmlTextWriterStyle.Display, "block");
                this.phHabitaciones.Controls.Add(lblCuartosSuites);
            }

            //Cuartos Otros
            if (dtServiciosEstadisticasHotel.Rows[0]["CuartosOtros"].ToString() != "0")
            {
                Label lblCuartosOtros = new Label();
                lblCuartosOtros.ID = "lblCuartosOtros";
                lblCuartosOtros.Width = Unit.Parse("240px");
                lblCuartosOtros.Font.Name = "Arial";
                lblCuartosOtros.Font.Size = FontUnit.Parse("1em");
                lblCuartosOtros.Text = " " + res.GetString("stdOtros", ATDAL.cult) + ": " + dtServiciosEstadisticasHotel.Rows[0]["CuartosOtros"].ToString();
                lblCuartosOtros.Style.Add(HtmlTextWriterStyle.Display, "block");
                this.phHabitaciones.Controls.Add(lblCuartosOtros);
            }
            // The manager is created only when rows exist, so it is released only on that branch.
            res.ReleaseAllResources();
        }
        else
        {
            // With no statistics row, both the caption and the placeholder are hidden instead of
            // showing an empty block.
            lblDatosE.Visible = false;
            this.phHabitaciones.Visible = false;
        }
    }

    #region Cabañas

    /// <summary>
    /// Actualiza la tabla de equipamiento de una cabaña (Equipamiento) 
    /// </summary>
    private void CargarServiciosEnCabana()
    {
        // Chained assignment keeps caption lbl1 and dlCabana in the same visibility state.
        DataTable dtServiciosEnCabana = ATDAL.WEBGetServiciosTuristicosEquipamientoPorST(this.lblServTurId.Text, this.lblIdioma.Text);

        if (dtServiciosEnCabana.Rows.Count > 0)
        {
            this.lbl1.Visible = this.dlCabana.Visible = true;
            this.dlCabana.DataSource = dtServiciosEnCabana;
            this.dlCabana.DataBind();
        }
        else
        {
            this.lbl1.Visible = this.dlCabana.Visible = false;
        }
    }

    /// <summary>
    /// Carga los otros servicios de las cabañas 
    /// </summary>
    private void CargarServiciosAdicionales()
    {
        // Same query as the hotel services list, shown under lbl2 in dlCabanaAdicionales.
        DataTable dtServiciosAdicionales = ATDAL.WEBGetServiciosTuristicosServiciosPorST(this.lblServTurId.Text, this.lblIdioma.Text);

        if (dtServiciosAdicionales.Rows.Count > 0)
        {
            this.lbl2.Visible = this.dlCabanaAdicionales.Visible = true;
            this.dlCabanaAdicionales.DataSource = dtServiciosAdicionales;
            this.dlCabanaAdicionales.DataBind();
        }
        else
        {
            this.lbl2.Visible = this.dlCabanaAdicionales.Visible = false;
        }
    }

    /// <summary>
    /// Carga las estadistica del seeicio de las cabañas 
    /// </summary>
    private void CargarServiciosEstadisticasCabana()
    {
        DataTable dtServiciosEstadisticasCabana = ATDAL.WEBGetServiciosTuristicosEstadisticasCabanaPorST(this.lblServTurId.Text);
        if (dtServiciosEstadisticasCabana.Rows.Count > 0)
        {
            ATDAL.cult = new CultureInfo(ObtenerIdioma());
            ResourceManager res = ResourceManager.CreateFileBasedResourceManager("idioma", Server.MapPath("App_Data"), null);
            // Unlike the hotel statistics, these labels do not set a display style. A "<br />"
            // literal after each label provides the line breaks.
            this.lblUnidadesCabanas.Visible = this.phCabanas.Visible = true;

            Literal litSeparador = new Literal();
            litSeparador.Text = "<br />";

            // Unidades totales
            Label lbl = new Label();
            lbl.ID = "lblTotalCabanas";
            lbl.Width = Unit.Parse("240px");
            lbl.Font.Name = "Arial";
            lbl.Font.Size = FontUnit.Parse("1em");
            lbl.Text = res.GetString("stdTotalCabanas", ATDAL.cult) + ": " + dtServiciosEstadisticasCabana.Rows[0]["UnidadesTotales"].ToString();

            // Only the total line is always added. Each capacity range below is added only when
            // its count is not "0".
            this.phCabanas.Controls.Add(lbl);
            this.phCabanas.Controls.Add(new LiteralControl(litSeparador.Text));

            // 2 a 4 personas
            if (dtServiciosEstadisticasCabana.Rows[0]["Unidades2a4"].ToString() != "0")
            {
                // The lbl variable is reused for each range, but every new Label gets its own ID,
                // so the controls stay distinct in phCabanas.
                lbl = new Label();
                lbl.ID = "lbl2a4";
                lbl.Width = Unit.Parse("240px");
                lbl.Font.Name = "Arial";
                lbl.Font.Size = FontUnit.Parse("1em");
                lbl.Text = res.GetString("std2a4", ATDAL.cult) + ": " + dtServiciosEstadisticasCabana.Rows[0]["Unidades2a4"].ToString();

                this.phCabanas.Controls.Add(lbl);
                this.phCabanas.Controls.Add(new LiteralControl(litSeparador.Text));
            }

            // 4 a 6 personas 
            if (dtServiciosEstadisticasCabana.Rows[0]["Unidades4a6"].ToString() != "0")
            {
                lbl = new Label();
                lbl.ID = "lbl4a6";
                lbl.Width = Unit.Parse("240px");
                lbl.Font.Name = "Arial";
                lbl.Font.Size = FontUnit.Parse("1em");
                lbl.Text = res.GetString("std4a6", ATDAL.cult) + ": " + dtServiciosEstadisticasCabana.Rows[0]["Unidades4a6"].ToString();

                this.phCabanas.Controls.Add(lbl);
                this.phCabanas.Controls.Add(new LiteralControl(litSeparador.Text));
            }

            // 6 a 8 personas 
            if (dtServiciosEstadisticasCabana.Rows[0]["Unidades6a8"].ToString() != "0")
            {
                lbl = new Label();
                lbl.ID = "lbl6a8";
                lbl.Width = Unit.Parse("240px");
                lbl.Font.Name = "Arial";
                lbl.Font.Size = FontUnit.Parse("1em");
                lbl.Text = res.GetString("std6a8", ATDAL.cult) + ": " + dtServiciosEstadisticasCabana.Rows[0]["Unidades6a8"].ToString();

                this.phCabanas.Controls.Add(lbl);
                this.phCabanas.Controls.Add(new LiteralControl(litSeparador.Text));
            }

            // 8 o más personas 
            if (dtServiciosEstadisticasCabana.Rows[0]["Unidades8omas"].ToString() != "0")
            {
                lbl = new Label();
                lbl.ID = "lbl8oMas";
                lbl.Width = Unit.Parse("240px");
                lbl.Font.Name = "Arial";
                lbl.Font.Size = FontUnit.Parse("1em");
                lbl.Text = res.GetString("std8", ATDAL.cult) + ": " + dtServiciosEstadisticasCabana.Rows[0]["Unidades8omas"].ToString();

                this.phCabanas.Controls.Add(lbl);
                this.phCabanas.Controls.Add(new LiteralControl(litSeparador.Text));
            }
            // Released only on the branch that created the manager.
            res.ReleaseAllResources();
        }
        else
        {
            // With no statistics row, the cabin units caption and placeholder are both hidden.
            this.lblUnidadesCabanas.Visible = this.phCabanas.Visible = false;
        }
    }

    #endregion

    /// <summary>
    /// Actualiza la tabla de téjetas (Tarjetas de crédito) 
    /// </summary>
    private void CargarServiciosTarjetasCredito()
    {
        // Shared by the hotel, hostal and cabin paths. The caption and the list are shown or
        // hidden together.
        DataTable dtServiciosTarjetasCredito = ATDAL.WEBGetServiciosTuristicosTarjetasCreditoPorST(this.lblServTurId.Text);

        if (dtServiciosTarjetasCredito.Rows.Count > 0)
        {
            this.lblTarjetas.Visible = this.dlTarjetas.Visible = true;
            this.dlTarjetas.DataSource = dtServiciosTarjetasCredito;
            this.dlTarjetas.DataBind();
        }
        else
        {
            this.lblTarjetas.Visible = this.dlTarjetas.Visible = false;
        }
    }

    /// <summary>
    /// Actualiza la tabla de Salones (Salones)
    /// </summary>
    private void CargarServiciosSalones()
    {
        // Shared by every path that loads sections. Salons are bound to a grid rather than a data
        // list.
        DataTable dtServiciosSalones = ATDAL.WEBGetServiciosTuristicosSalonesHotelPorST(this.lblServTurId.Text);

        if (dtServiciosSalones.Rows.Count > 0)
        {
            this.lblSalones.Visible = this.grdSalones.Visible = true;
            this.grdSalones.DataSource = dtServiciosSalones;
            this.grdSalones.DataBind();
        }
        else
        {
            this.lblSalones.Visible = this.grdSalones.Visible = false;
        }
    }

    protected void dlFotos_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Runs for each bound photo item and expects an "imgFotoTN" image in its template.
        Image img = (Image)e.Item.FindControl("imgFotoTN");
        // Clicking a thumbnail shows its URL in the client element imgFoto. JavaScriptStringEncode
        // escapes quotes in the URL so the quoted script literal is not broken.
        img.Attributes.Add("OnClick", "javascript:imgFoto.src='" + HttpUtility.JavaScriptStringEncode(img.ImageUrl) + "'");
    }

}     
