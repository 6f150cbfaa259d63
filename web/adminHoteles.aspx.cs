/*
 * Code-behind for an admin page that shows one tourist lodging (a hotel or a hostal) and saves its
 * sheet. A login guard runs first. On the first request the page binds the lodging drop-down and
 * the service and credit-card catalogs, then fills each section from ATDAL. Choosing another
 * lodging refills the same sections. The catalog DataTables are kept in ViewState so the
 * tick-matching methods can use them on postbacks. btnRegistrar_Click replaces the saved service
 * lists and writes the other sections, while the Salones handlers add, update or delete meeting
 * rooms and rebind their grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class adminHoteles : System.Web.UI.Page
{
    /// <summary>
    /// Category ids as stored for a lodging; the page compares them with
    /// ATDAL.ObtenerCategoriaIdPorServicioTuristico to choose between the hotel layout and the
    /// hostal layout.
    /// </summary>
    public enum HotelCategoria
    {
        UnaEstrella = 1,
        DosEstrellas = 2,
        TresEstrellas = 3,
        CuatroEstrellas = 4,
        CincoEstrellas = 5,
        GranTurismo = 6,
        /// <summary>
        /// Hostal sits apart from the 1–6 star ratings; only this value switches the page to the
        /// hostal service list.
        /// </summary>
        Hostal = 98
    }

    /// <summary>
    /// Catalog tables behind the four checkbox lists. On the first request they are bound and
    /// copied into ViewState, and Page_Load reads them back on later postbacks, so the Carga*
    /// matching loops always have the full catalog to walk.
    /// </summary>
    private DataTable dtServiciosCuarto;
    private DataTable dtServiciosHotel;
    private DataTable dtServiciosHostal;
    private DataTable dtTarjetasCredito;

    #region Eventos

    /// <summary>
    /// Guards the session, then on the first request binds every list and fills each section for
    /// the lodging from the query string, or for the first one in the drop-down. On postbacks it
    /// only restores the catalog tables, and the event handlers do the rest.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["regID"] == null || Session["regID"].ToString().Equals(string.Empty))
        {
            // No existe una sesion activa, redirecciona a Conexion.
            Server.Transfer("Conexion.aspx");
        }

        // Label Text is kept in view state, so lblHotelId and lblSalonId carry the selected ids
        // across postbacks for the other handlers.
        if (!this.Page.IsPostBack)
        {
            // The query values are HTML-encoded before they are stored, and the hotel id later
            // becomes the drop-down's SelectedValue, so it must match one of the bound "id"
            // values.
            this.lblHotelId.Text = (Request.Params["id"] == null) ? string.Empty : HttpUtility.HtmlEncode(Request.Params["id"]);
            this.lblSalonId.Text = (Request.Params["salon"] == null) ? string.Empty : HttpUtility.HtmlEncode(Request.Params["salon"]);

            // Fills the drop-down with lodgings of the HOTEL category; its selected value is the
            // id that every Carga* method reads.
            DataTable dtHoteles = ATDAL.ObtenerHoteles(Convert.ToInt32(ATDAL.Categorias.HOTEL).ToString());

            ddlHotel.DataValueField = "id";
            ddlHotel.DataTextField = "servicioturistico";
            ddlHotel.DataSource = dtHoteles;
            ddlHotel.DataBind();

            // With no id in the query, the first bound lodging becomes the current one; if the
            // drop-down is empty too, the label stays empty and the sheet is not loaded further
            // down.
            if (lblHotelId.Text != "")
            {
                ddlHotel.SelectedValue = lblHotelId.Text;
            }
            else
            {
                lblHotelId.Text = ddlHotel.SelectedValue;
            }

            // -1 stands for "no lodging", which is not Hostal, so with no lodging the hotel and
            // room lists are shown.
            int categoria = -1;

            if (lblHotelId.Text != "")
            {
                categoria = ATDAL.ObtenerCategoriaIdPorServicioTuristico(lblHotelId.Text);
            }

            // Binds the hostal catalog for a hostal, or the hotel and room catalogs otherwise;
            // each of these calls also sets which lists are visible.
            if (categoria == (int)HotelCategoria.Hostal)
                ObtenerListadoHostalesServicios();
            else
            {
                ObtenerListadoHotelesServicios();
                ObtenerListadoCuartoServicios();
            }

            // The credit-card catalog is the same for every lodging type, so it is bound in both
            // cases and saved for postbacks.
            dtTarjetasCredito = ATDAL.ObtenerHotelTarjetasCredito();

            cblTarjetasCredito.DataTextField = "TarjetasCredito";
            cblTarjetasCredito.DataValueField = "id";
            cblTarjetasCredito.DataSource = dtTarjetasCredito;
            cblTarjetasCredito.DataBind();
            ViewState["dtTarjetasCredito"] = dtTarjetasCredito;

            // Without any hotel there is no sheet to load.
            if (lblHotelId.Text == "")
                return;

            // Each Carga* call clears its controls before filling them, so a lodging with no
            // stored row shows blank fields instead of the previous lodging's values.
            this.CargaDatosGenerales();
            this.CargaDatosEstadisticos();

            if (categoria == (int)HotelCategoria.Hostal)
                this.CargaServiciosEnHostal();
            else
            {
                this.CargaServiciosEnHotel();
                this.CargaServiciosEnCuarto();
            }
            // CargaServiciosEnHostal checks the category itself, so for a hotel this call changes
            // nothing, and for a hostal it loads the same ticks again.
            this.CargaServiciosEnHostal();
            this.CargaTarjetasCredito();
            this.CargaInformacionAdicional();
            this.CargaDatosEspecificos();
            this.CargaContactos();
            this.CargaSalones();
        }
        else
        {
            // These casts give null for any table that was never stored, for example the hostal
            // catalog while a hotel is shown; only the tables of the visible lists are read later
            // in the request.
            dtServiciosCuarto = (DataTable)ViewState["dtServiciosCuarto"];
            dtServiciosHotel = (DataTable)ViewState["dtServiciosHotel"];
            dtServiciosHostal = (DataTable)ViewState["dtServiciosHostal"];
            dtTarjetasCredito = (DataTable)ViewState["dtTarjetasCredito"];
        }
    }

    /// <summary>
    /// Runs on a postback after Page_Load has restored the catalogs from ViewState. The salon id is
    /// cleared because a room picked for the old lodging must not be edited under the new one.
    /// </summary>
    protected void ddlHotel_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.lblHotelId.Text = ddlHotel.SelectedValue;
        this.lblSalonId.Text = "";
        // The category is read again here because the new lodging may be of the other type than
        // the one whose lists were bound before.
        int categoria = ATDAL.ObtenerCategoriaIdPorServicioTuristico(lblHotelId.Text);
        this.CargaDatosGenerales();
        this.CargaDatosEstadisticos();
        
        if (categoria == (int)HotelCategoria.Hostal)
        {
            this.ObtenerListadoHostalesServicios();
            this.CargaServiciosEnHostal();
            // The hidden lists of the other kind lose their ticks, since Registrar saves every list.
            LimpiarControles(3);
            LimpiarControles(4);
        }
        else
        {
            // Going from a hostal to a hotel, the hostal ticks are cleared for the same reason as
            // the opposite case above.
            LimpiarControles(9);
            this.ObtenerListadoHotelesServicios();
            this.CargaServiciosEnHotel();
            this.ObtenerListadoCuartoServicios();
            this.CargaServiciosEnCuarto();
        }
        this.CargaTarjetasCredito();
        this.CargaInformacionAdicional();
        this.CargaDatosEspecificos();
        this.CargaContactos();
        this.CargaSalones();
    }

    #endregion

    #region Carga de datos

    /// <summary>
    /// Resets one section of the form by code: 1 general labels, 2 statistics, 3 room services, 4
    /// hotel services, 5 credit cards, 6 additional information, 7 specific data, 8 contacts, 9
    /// hostal services. Any other code leaves the form unchanged.
    /// </summary>
    private void LimpiarControles(int tipo)
    {
        switch (tipo)
        {
            case 1:
                {
                    lblNombre.Text = "";
                    lblTelefonos.Text = "";
                    lblAsentamiento.Text = "";
                    lblWeb.Text = "";
                    lblCP.Text = "";
                    lblFax.Text = "";
                    lblLada800.Text = "";
                    lblWeb.Text = "";
                    lblCategoria.Text = "";
                    lblDireccion.Text = "";
                    lblMunicipio.Text = "";
                }
                break;
            case 2:
                {
                    txtAno.Text = "";
                    txtMes.Text = "";
                    txtDia.Text = "";
                    txtCuartosTotales.Text = "";
                    txtSencillos.Text = "";
                    txtDormitorios.Text = "";
                    txtDobles.Text = "";
                    txtSuites.Text = "";
                    txtOtros.Text = "";
                    txtEmpleadosTotales.Text = "";
                    txtAdministracion.Text = "";
                    txtAlimentos.Text = "";
                    txtCuartos.Text = "";
                    txtOtrosDepartamentos.Text = "";
                }
                break;
            case 3:
                {
                    foreach (ListItem li in cblServiciosCuarto.Items)
                    {
                        li.Selected = false;
                    }
                }
                break;
            case 4:
                {
                    foreach (ListItem li in cblServiciosHotel.Items)
                    {
                        li.Selected = false;
                    }
                }
                break;
            case 5:
                {
                    foreach (ListItem li in cblTarjetasCredito.Items)
                    {
                        li.Selected = false;
                    }
                }
                break;
            case 6:
                {
                    txtInformacionAdicional.Text = "";
                }
                break;
            case 7:
                {
                    txtRazonSocial.Text = "";
                    txtOperadora.Text = "";
                    txtRFC.Text = "";
                    txtCadena.Text = "";
                }
                break;
            case 8:
                {
                    txtGerenteGeneral.Text = "";
                    txtGGCorreoElectronico.Text = "";
                    txtGGTelefono.Text = "";
                    txtPropietario.Text = "";
                    txtPCorreoElectronico.Text = "";
                    txtPTelefono.Text = "";
                }
                break;
            case 9:
                {
                    foreach (ListItem li in cblServiciosHostal.Items)
                    {
                        li.Selected = false;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Shows the read-only general data of the selected lodging from ATDAL.ObtenerSTPorId with
    /// language "ESP", using the first row only; with no row, the cleared labels stay empty.
    /// </summary>
    private void CargaDatosGenerales()
    {
        LimpiarControles(1);
        DataTable dt = ATDAL.ObtenerSTPorId(ddlHotel.SelectedValue, "ESP");

        if (dt.Rows.Count > 0)
        {
            lblNombre.Text = dt.Rows[0]["Nombre"].ToString();
            lblAsentamiento.Text = dt.Rows[0]["Asentamiento"].ToString();
            lblCP.Text = dt.Rows[0]["CP"].ToString();

            string tel = string.Empty;
            string lada1 = dt.Rows[0]["Tel1Area"].ToString();
            string tel1 = dt.Rows[0]["Telefono1"].ToString();

            // A phone is shown only when both the area code and the number are present. For
            // example, area "55" and number "1234" give "(55) 1234 ".
            if (lada1.Length > 0 && tel1.Length > 0)
            {
                lada1 = "(" + lada1 + ") ";
                tel = tel + lada1 + tel1 + " ";
            }

            string lada2 = dt.Rows[0]["Tel2Area"].ToString();
            string tel2 = dt.Rows[0]["Telefono2"].ToString();

            // The second phone is joined with "/ " after the first. With the first as above and
            // area "81", number "5678", the label reads "(55) 1234 / (81) 5678 ". If the first
            // phone is absent, the text starts with "/ ".
            if (lada2.Length > 0 && tel2.Length > 0)
            {
                tel += "/ ";
                lada2 = "(" + lada2 + ") ";
                tel = tel + lada2 + tel2 + " ";
            }

            lblTelefonos.Text = tel;

            string fax = string.Empty;
            string fax_area = dt.Rows[0]["FaxArea"].ToString();
            string fax_telefono = dt.Rows[0]["Fax"].ToString();

            // The fax follows the same both-parts rule; a missing part leaves the label empty.
            if (fax_area.Length > 0 && fax_telefono.Length > 0)
            {
                fax_area = "(" + fax_area + ") ";
                lblFax.Text = fax_area + fax_telefono + " ";
            }
            else
            {
                lblFax.Text = "";
            }

            lblLada800.Text = dt.Rows[0]["Tel800"].ToString();
            lblWeb.Text = dt.Rows[0]["Web"].ToString();
            lblCategoria.Text = CategoriaPorId(dt.Rows[0]["Categoria"].ToString());
            lblDireccion.Text = dt.Rows[0]["Direccion"].ToString();
            lblMunicipio.Text = dt.Rows[0]["MunicipioNombre"].ToString();
            
            // The two distinctive checkboxes are not reset by LimpiarControles, so they change
            // only when a row is found.
            chkDistintivoM.Checked = Convert.ToBoolean(dt.Rows[0]["distintivoM"]);
            chkDistintivoH.Checked = Convert.ToBoolean(dt.Rows[0]["distintivoH"]);
        }
    }

    /// <summary>
    /// Turns a stored category id into its display text; ids 1–6 and 98 are mapped and any other
    /// number gives an empty string. The id arrives as text and is parsed with Convert.ToInt32.
    /// </summary>
    private string CategoriaPorId(string id)
    {
        switch (Convert.ToInt32(id))
        {
            case (int)HotelCategoria.UnaEstrella:
                {
                    return "1 Estrella";
                }
            case (int)HotelCategoria.DosEstrellas:
                {
                    return "2 Estrellas";
                }
            case (int)HotelCategoria.TresEstrellas:
                {
                    return "Tres Estrellas";
                }
            case (int)HotelCategoria.CuatroEstrellas:
                {
                    return "Cuatro Estrellas";
                }
            case (int)HotelCategoria.CincoEstrellas:
                {
                    return "Cinco Estrellas";
                }
            case (int)HotelCategoria.GranTurismo:
                {
                    return "Gran Turismo";
                }
            case (int)HotelCategoria.Hostal:
                {
                    return "Hostal";
                }
            default:
                {
                    return "";
                }
        }
    }

    /// <summary>
    /// Switches the page to the hotel layout: it shows the hotel and room lists, hides the hostal
    /// list, and binds the hotel-service catalog. The table is put into ViewState for later
    /// postbacks.
    /// </summary>
    private void ObtenerListadoHotelesServicios()
    {
        lblEtServHotel.Visible = true;
        cblServiciosHotel.Visible = true;
        lblEtServCuarto.Visible = true;
        cblServiciosCuarto.Visible = true;

        lblEtServHostal.Visible = false;
        cblServiciosHostal.Visible = false;

        // The catalog is filtered by the HOTEL category id passed as text, the same key used for
        // the drop-down.
        dtServiciosHotel = ATDAL.ObtenerHotelServiciosEnHotel(Convert.ToInt32(ATDAL.Categorias.HOTEL).ToString());
        cblServiciosHotel.DataTextField = "ServicioHotel";
        cblServiciosHotel.DataValueField = "id";
        cblServiciosHotel.DataSource = dtServiciosHotel;
        cblServiciosHotel.DataBind();
        ViewState["dtServiciosHotel"] = dtServiciosHotel;
    }

    /// <summary>
    /// Mirror of the hotel method: it shows only the hostal list, binds the hostal catalog and
    /// stores it in ViewState.
    /// </summary>
    private void ObtenerListadoHostalesServicios()
    {
        lblEtServHostal.Visible = true;
        cblServiciosHostal.Visible = true;

        lblEtServHotel.Visible = false;
        cblServiciosHotel.Visible = false;
        lblEtServCuarto.Visible = false;
        cblServiciosCuarto.Visible = false;

        dtServiciosHostal = ATDAL.ObtenerServiciosEnHostal();
        cblServiciosHostal.DataTextField = "ServicioHostal";
        cblServiciosHostal.DataValueField = "id";
        cblServiciosHostal.DataSource = dtServiciosHostal;
        cblServiciosHostal.DataBind();
        ViewState["dtServiciosHostal"] = dtServiciosHostal;
    }

    /// <summary>
    /// Binds the room-service catalog without changing any visibility; it is only called next to
    /// ObtenerListadoHotelesServicios, which shows this list.
    /// </summary>
    private void ObtenerListadoCuartoServicios()
    {
        dtServiciosCuarto = ATDAL.ObtenerHotelServiciosEnCuarto(Convert.ToInt32(ATDAL.Categorias.HOTEL).ToString());
        cblServiciosCuarto.DataTextField = "ServicioCuarto";
        cblServiciosCuarto.DataValueField = "id";
        cblServiciosCuarto.DataSource = dtServiciosCuarto;
        cblServiciosCuarto.DataBind();
        ViewState["dtServiciosCuarto"] = dtServiciosCuarto;
    }

    /// <summary>
    /// Fills the statistics fields from the first stored row. Empty counts become "0", so
    /// btnRegistrar_Click can parse them with Convert.ToInt32 without any edit. Day, month and year
    /// get no default and stay empty when not stored.
    /// </summary>
    private void CargaDatosEstadisticos()
    {
        LimpiarControles(2);
        DataTable dt = ATDAL.ObtenerHotelEstadisticaPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            txtDia.Text = dt.Rows[0]["dia"].ToString();
            txtMes.Text = dt.Rows[0]["mes"].ToString();
            txtAno.Text = dt.Rows[0]["ano"].ToString();
            txtCuartosTotales.Text = dt.Rows[0]["cuartosTotales"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosTotales"].ToString();
            txtSencillos.Text = dt.Rows[0]["cuartosSencillos"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosSencillos"].ToString();
            txtDobles.Text = dt.Rows[0]["cuartosDobles"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosDobles"].ToString();
            txtSuites.Text = dt.Rows[0]["cuartosSuites"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosSuites"].ToString();
            txtDormitorios.Text = dt.Rows[0]["cuartosDormitorios"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosDormitorios"].ToString();
            txtOtros.Text = dt.Rows[0]["cuartosOtros"].ToString() == string.Empty ? "0" : dt.Rows[0]["cuartosOtros"].ToString();
            txtEmpleadosTotales.Text = dt.Rows[0]["empleadosTotales"].ToString() == string.Empty ? "0" : dt.Rows[0]["empleadosTotales"].ToString();
            txtAdministracion.Text = dt.Rows[0]["empleadosAdministracion"].ToString() == string.Empty ? "0" : dt.Rows[0]["empleadosAdministracion"].ToString();
            txtAlimentos.Text = dt.Rows[0]["empleadosAlimentosYBebidas"].ToString() == string.Empty ? "0" : dt.Rows[0]["empleadosAlimentosYBebidas"].ToString();
            txtCuartos.Text = dt.Rows[0]["empleadosCuartos"].ToString() == string.Empty ? "0" : dt.Rows[0]["empleadosCuartos"].ToString();
            txtOtrosDepartamentos.Text = dt.Rows[0]["empleadosOtrosdepartamentos"].ToString() == string.Empty ? "0" : dt.Rows[0]["empleadosOtrosdepartamentos"].ToString();
        }
    }

    /// <summary>
    /// Ticks the room services the lodging has. It walks the catalog table and, for each entry,
    /// scans the lodging's rows for the same id.
    /// </summary>
    private void CargaServiciosEnCuarto()
    {
        LimpiarControles(3);
        DataTable dt = ATDAL.ObtenerHotelServiciosEnCuartoPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            // For example, with catalog ids 1, 2, 3 and stored ids 3 and 1, entry 1 matches the
            // second stored row and entry 3 the first, so those two boxes are ticked and entry 2
            // stays clear. The match on string ids works because the list values were bound from
            // this same "id" column.
            foreach (DataRow srow1 in dtServiciosCuarto.Rows)
            {
                int j = 0;
                string id1 = srow1["id"].ToString();

                foreach (DataRow srow2 in dt.Rows)
                {
                    string id2 = srow2["id"].ToString();

                    if (id1 == id2)
                    {
                        ListItem item = cblServiciosCuarto.Items.FindByValue(id2);
                        j = cblServiciosCuarto.Items.IndexOf(item);
                        cblServiciosCuarto.Items[j].Selected = true;
                    }
                    if (id1 == id2)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same matching as the room services, applied to the hotel-service list; it only runs when the
    /// current lodging is not a hostal.
    /// </summary>
    private void CargaServiciosEnHotel()
    {
        // The category is looked up from lblHotelId rather than passed in, so every call does its
        // own ATDAL query.
        int categoria = ATDAL.ObtenerCategoriaIdPorServicioTuristico(lblHotelId.Text);
        if (categoria != (int)HotelCategoria.Hostal)
        {
            LimpiarControles(4);
            DataTable dt = ATDAL.ObtenerHotelServiciosEnHotelPorId(ddlHotel.SelectedValue);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow srow1 in dtServiciosHotel.Rows)
                {
                    int j = 0;
                    string id1 = srow1["id"].ToString();

                    foreach (DataRow srow2 in dt.Rows)
                    {
                        string id2 = srow2["id"].ToString();

                        if (id1 == id2)
                        {
                            ListItem item = cblServiciosHotel.Items.FindByValue(id2);
                            j = cblServiciosHotel.Items.IndexOf(item);
                            cblServiciosHotel.Items[j].Selected = true;
                        }
                        if (id1 == id2)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ticks the hostal services. Unlike the hotel lists, it finds each stored id directly in the
    /// checkbox items instead of walking the catalog table.
    /// </summary>
    private void CargaServiciosEnHostal()
    {
        int categoria = ATDAL.ObtenerCategoriaIdPorServicioTuristico(lblHotelId.Text);
        if (categoria == (int)HotelCategoria.Hostal)
        {
            LimpiarControles(9);
            DataTable dt = ATDAL.ObtenerHostalServiciosEnHostalPorId(ddlHotel.SelectedValue);

            if (dt.Rows.Count > 0)
            {
                // Each stored id is parsed as an integer and turned back into text, so a value
                // such as "07" would be looked up as "7".
                foreach (DataRow srow in dt.Rows)
                {
                    int hostalId = Convert.ToInt32(srow["id"]);
                    ListItem item = cblServiciosHostal.Items.FindByValue(hostalId.ToString());
                    int j = cblServiciosHostal.Items.IndexOf(item);
                    cblServiciosHostal.Items[j].Selected = true;
                }
            }
        }
    }

    /// <summary>
    /// Ticks the lodging's accepted cards, using the same catalog-against-stored matching as the
    /// room services, on the card catalog restored from ViewState.
    /// </summary>
    private void CargaTarjetasCredito()
    {
        LimpiarControles(5);
        DataTable dt = ATDAL.ObtenerHotelTarjetasCreditoPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            foreach (DataRow srow1 in dtTarjetasCredito.Rows)
            {
                int j = 0;
                string id1 = srow1["id"].ToString();

                foreach (DataRow srow2 in dt.Rows)
                {
                    string id2 = srow2["id"].ToString();

                    if (id1 == id2)
                    {
                        ListItem item = cblTarjetasCredito.Items.FindByValue(id2);
                        j = cblTarjetasCredito.Items.IndexOf(item);
                        cblTarjetasCredito.Items[j].Selected = true;
                    }
                    if (id1 == id2)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebinds the meeting-room grid for the selected lodging. When lblSalonId holds a room id, it
    /// also fills the edit fields with that room so btnGuardarSalon_Click updates it.
    /// </summary>
    private void CargaSalones()
    {
        // The selected value is parsed as an integer here, unlike the other loaders, which pass it
        // on as text.
        int id = Convert.ToInt32(ddlHotel.SelectedValue);
        DataTable dt = ATDAL.ObtenerHotelSalones(id);
        grdSalones.AutoGenerateColumns = false;
        grdSalones.DataSource = dt;
        grdSalones.DataBind();

        // Habilitar la zona de modificacion

        if (lblSalonId.Text != "")
        {
            // When the room id finds no row, the edit fields keep whatever text they already had.
            DataTable dtSalon = ATDAL.ObtenerHotelSalonesPorId(Convert.ToInt32(lblSalonId.Text));

            if (dtSalon.Rows.Count > 0)
            {
                txtSalon.Text = dtSalon.Rows[0]["nombre"].ToString();
                txtm2.Text = dtSalon.Rows[0]["m2"].ToString();
                txtAuditorio.Text = dtSalon.Rows[0]["auditorio"].ToString();
                txtBanquete.Text = dtSalon.Rows[0]["banquete"].ToString();
                txtCoctail.Text = dtSalon.Rows[0]["coctail"].ToString();
                txtEscuela.Text = dtSalon.Rows[0]["escuela"].ToString();
                txtHerradura.Text = dtSalon.Rows[0]["herradura"].ToString();
            }
        }
    }

    /// <summary>
    /// Loads the Spanish description text from its first row; without a row the box stays cleared.
    /// </summary>
    private void CargaInformacionAdicional()
    {
        LimpiarControles(6);
        DataTable dt = ATDAL.ObtenerHotelInformacionAdicionalPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            txtInformacionAdicional.Text = dt.Rows[0]["descripcionEsp"].ToString();
        }
    }

    /// <summary>
    /// Fills the legal and chain fields (company name, operator, RFC, chain) from the first row,
    /// after clearing them.
    /// </summary>
    private void CargaDatosEspecificos()
    {
        LimpiarControles(7);
        DataTable dt = ATDAL.ObtenerHotelDatosEspecificosPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            txtRazonSocial.Text = dt.Rows[0]["razonSocial"].ToString();
            txtOperadora.Text = dt.Rows[0]["operadora"].ToString();
            txtRFC.Text = dt.Rows[0]["rfc"].ToString();
            txtCadena.Text = dt.Rows[0]["cadena"].ToString();
        }
    }

    /// <summary>
    /// Fills the general manager and owner names, emails and phones from the first row, after
    /// clearing them.
    /// </summary>
    private void CargaContactos()
    {
        LimpiarControles(8);
        DataTable dt = ATDAL.ObtenerHotelContactosPorId(ddlHotel.SelectedValue);

        if (dt.Rows.Count > 0)
        {
            txtGerenteGeneral.Text = dt.Rows[0]["gerenteGeneral"].ToString();
            txtGGCorreoElectronico.Text = dt.Rows[0]["ggEmail"].ToString();
            txtGGTelefono.Text = dt.Rows[0]["ggTelefono"].ToString();
            txtPropietario.Text = dt.Rows[0]["propietario"].ToString();
            txtPCorreoElectronico.Text = dt.Rows[0]["pEmail"].ToString();
            txtPTelefono.Text = dt.Rows[0]["pTelefono"].ToString();
        }
    }

    #endregion

    #region Guardar datos

    /// <summary>
    /// Saves the whole sheet for the selected lodging in this order: statistics, the four checkbox
    /// lists, additional information, distinctives, specific data and contacts. Any exception stops
    /// the rest, and its message is shown in lblResultado. Calls that ran before the exception are
    /// not undone here.
    /// </summary>
    protected void btnRegistrar_Click(object sender, EventArgs e)
    {
        lblResultado.Text = string.Empty;

        try
        {
            // The drop-down value is the lodging id for every save below.
            int hotelId = Convert.ToInt32(ddlHotel.SelectedValue);
            // The date text is built day first, then month, then year, and parsed with the es-MX
            // culture, which reads numbers in that day-month-year order. Empty or non-numeric
            // fields throw, and the catch below reports the error.
            DateTime date = Convert.ToDateTime(txtDia.Text + '/' + txtMes.Text + '/' + txtAno.Text, new System.Globalization.CultureInfo("es-MX"));
            ATDAL.GuardarHotelDatosEstadisticos(hotelId, date, Convert.ToInt32(txtCuartosTotales.Text),
            Convert.ToInt32(txtSencillos.Text), Convert.ToInt32(txtDobles.Text), Convert.ToInt32(txtSuites.Text),
            Convert.ToInt32(txtDormitorios.Text), Convert.ToInt32(txtOtros.Text), Convert.ToInt32(txtEmpleadosTotales.Text),
            Convert.ToInt32(txtAdministracion.Text), Convert.ToInt32(txtAlimentos.Text), Convert.ToInt32(txtCuartos.Text),
            Convert.ToInt32(txtOtrosDepartamentos.Text), 0);

            // Each list is saved by deleting all of the lodging's rows and inserting one row for
            // each ticked box, so unticking a box removes it from storage.
            ATDAL.BorrarHotelServiciosEnCuarto(hotelId);

            foreach (ListItem li in cblServiciosCuarto.Items)
            {
                if (li.Selected)
                {
                    ATDAL.GuardarHotelServiciosEnCuarto(hotelId, Convert.ToInt32(li.Value));
                }
            }

            ATDAL.BorrarHotelServiciosEnHotel(hotelId);

            foreach (ListItem li in cblServiciosHotel.Items)
            {
                if (li.Selected)
                {
                    ATDAL.GuardarHotelServiciosEnHotel(hotelId, Convert.ToInt32(li.Value));
                }
            }

            // The hostal list is saved for every lodging, hotel or not, which is why the drop-down
            // handler clears the lists of the type that is hidden.
            ATDAL.BorrarHostalServiciosEnHostal(hotelId);

            foreach (ListItem li in cblServiciosHostal.Items)
            {
                if (li.Selected)
                {
                    ATDAL.GuardarHostalServiciosEnHostal(hotelId, Convert.ToInt32(li.Value));
                }
            }

            ATDAL.BorrarHotelTarjetasCredito(hotelId);

            foreach (ListItem li in cblTarjetasCredito.Items)
            {
                if (li.Selected)
                {
                    ATDAL.GuardarHotelTarjetasCredito(hotelId, Convert.ToInt32(li.Value));
                }
            }

            // The remaining sections are written whole from the current field values, whether or
            // not they were edited.
            ATDAL.GuardarHotelInformacionAdicional(hotelId, txtInformacionAdicional.Text);

            ATDAL.GuardarServTurDistintivos(hotelId, chkDistintivoM.Checked, chkDistintivoH.Checked);

            ATDAL.GuardarHotelDatosEspecificos(hotelId, txtRazonSocial.Text, txtOperadora.Text,
            txtRFC.Text, txtCadena.Text);

            ATDAL.GuardarHotelContactos(hotelId, txtGerenteGeneral.Text, txtGGCorreoElectronico.Text,
            txtGGTelefono.Text, txtPropietario.Text, txtPCorreoElectronico.Text, txtPTelefono.Text, 0);
        }
        catch (Exception ex)
        {
            // Only the exception message is shown; the fields keep what the user typed.
            lblResultado.Text = ex.Message;
        }
    }

    #endregion

    #region Salones

    /// <summary>
    /// Adds a browser confirm to each row's delete link that names the room id; when the user
    /// declines, the script returns false and no postback is sent.
    /// </summary>
    protected void grdSalones_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lnk = (LinkButton)e.Row.FindControl("lkbBorrar");
            lnk.Attributes.Add("onclick", "javascript:return " +
            "confirm('¿Desea borrar el Salón " +
            DataBinder.Eval(e.Row.DataItem, "id") + "?')");
        }
    }

    /// <summary>
    /// Deletes the room shown in the clicked row through ATDAL and reports the result in
    /// lblMensaje.
    /// </summary>
    protected void grdSalones_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The room id is read from the text of the second cell of the row, so the grid's column
        // order must keep the id there.
        int salonId = Convert.ToInt32(grdSalones.Rows[e.RowIndex].Cells[1].Text);

        if (ATDAL.BorrarSalon(salonId))
        {
            lblMensaje.Text = "Salón " + salonId.ToString() + " borrado.";
        }
        else
        {
            lblMensaje.Text = "Falla al borrar el Salón.";
        }

        // The grid's own delete is cancelled because the room was already removed above.
        e.Cancel = true;

        // The grid is rebound so the deleted room disappears; if lblSalonId still holds that id,
        // the edit fields keep their current text because no row is found.
        this.CargaSalones();
    }

    /// <summary>
    /// Saves the room in the edit fields. It updates when lblSalonId holds a room id, and otherwise
    /// adds a new room to the selected lodging. All numeric fields must parse as integers, or
    /// nothing is saved.
    /// </summary>
    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = string.Empty;
        try
        {
            if (lblSalonId.Text.Length > 0)
            {
                int salonId = Convert.ToInt32(lblSalonId.Text);
                ATDAL.GuardarHotelSalones(salonId, txtSalon.Text, Convert.ToInt32(txtm2.Text),
                Convert.ToInt32(txtAuditorio.Text), Convert.ToInt32(txtEscuela.Text),
                Convert.ToInt32(txtHerradura.Text), Convert.ToInt32(txtBanquete.Text),
                Convert.ToInt32(txtCoctail.Text));
                // Clearing the id ends edit mode, so the next save adds a new room.
                lblSalonId.Text = "";
            }
            else
            {
                // A new room is tied to the lodging in the drop-down, not to lblHotelId.
                ATDAL.AgregarHotelSalones(Convert.ToInt32(ddlHotel.SelectedValue), txtSalon.Text,
                Convert.ToInt32(txtm2.Text), Convert.ToInt32(txtAuditorio.Text),
                Convert.ToInt32(txtEscuela.Text), Convert.ToInt32(txtHerradura.Text),
                Convert.ToInt32(txtBanquete.Text), Convert.ToInt32(txtCoctail.Text));
            }
        }
        catch (Exception ex)
        {
            // The early return keeps the typed values, so the user can correct them and try again.
            lblMensaje.Text = ex.Message;
            return;
        }

        // After a successful save the edit fields are emptied and the grid is rebound to show the
        // change.
        txtSalon.Text = "";
        txtm2.Text = "";
        txtAuditorio.Text = "";
        txtBanquete.Text = "";
        txtCoctail.Text = "";
        txtEscuela.Text = "";
        txtHerradura.Text = "";

        this.CargaSalones();
    }

    #endregion
}
