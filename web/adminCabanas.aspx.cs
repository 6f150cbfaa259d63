/*
 * Admin page that shows and edits one cabin's record, picked from a dropdown. On the first request
 * it binds four checkbox catalogs and the cabin list from ATDAL and keeps the four catalog tables
 * in ViewState. It then fills every section of the form for the selected cabin through the Carga
 * methods. On a postback it reads those tables back from ViewState into the fields, which the
 * checklist loaders walk. Changing the dropdown reloads all sections, btnRegistrar_Click writes
 * the sections back, and the salon grid lists, deletes, adds and updates salons through
 * lblSalonId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Data.SqlClient;

public partial class adminCabanas : System.Web.UI.Page
{
    /// <summary>
    /// Catalog tables bound to the four checkbox lists. A new page object is built for every
    /// request, so these fields hold data only because Page_Load fills them each time: from ATDAL
    /// on the first request and from ViewState on postbacks. The Carga checklist methods depend on
    /// that.
    /// </summary>
    DataTable dtServiciosAdicionales;
    DataTable dtServiciosCabana;
    DataTable dtMaterial;
    DataTable dtTarjetasCredito;

    /// <summary>
    /// Runs before any event handler. Every request first passes the session check. The first
    /// request then binds the lists and loads the sheet, while a postback only restores the catalog
    /// fields for the handlers that run after it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing or empty regID in session sends the request to Conexion.aspx. Server.Transfer
        // ends processing of this page, so none of the loading below runs for such a request.
        if (Session["regID"] == null || Session["regID"].ToString() == String.Empty)
        {
            Server.Transfer("Conexion.aspx");
        }

        if (!Page.IsPostBack)
        {
            // Request.Params reads the query string, form, cookies and server variables. The
            // HTML-encoded values are stored in labels, which keep them across postbacks through
            // view state. lblCabanaId picks the cabin, and a non-empty lblSalonId opens that salon
            // for editing.
            lblCabanaId.Text = Request.Params["id"] == null ? String.Empty : HttpUtility.HtmlEncode(Request.Params["id"]);
            lblSalonId.Text = Request.Params["salon"] == null ? String.Empty : HttpUtility.HtmlEncode(Request.Params["salon"]);
            // CARGAR CHECKBOX_SERVICIOS EN CABANA
            dtServiciosCabana = ATDAL.ObtenerCabanaServiciosEnCabana(Convert.ToInt32(ATDAL.Categorias.CABANA).ToString());
            // The text and value column names must match the columns returned by ATDAL. The value
            // column "id" is what the checklist loaders later match against each cabin's own rows.
            cblServiciosCabana.DataTextField = "ServicioCabana";
            cblServiciosCabana.DataValueField = "id";
            cblServiciosCabana.DataSource = dtServiciosCabana;
            cblServiciosCabana.DataBind();
            ViewState["dtServiciosCabana"] = dtServiciosCabana;

            // CARGAR CHECKBOX_SERVICIOS ADICIONALES
            dtServiciosAdicionales = ATDAL.ObtenerCabanaServiciosAdicionales(Convert.ToInt32(ATDAL.Categorias.CABANA).ToString());
            cblServiciosAdicionales.DataTextField = "ServicioAdicionales";
            cblServiciosAdicionales.DataValueField = "id";
            cblServiciosAdicionales.DataSource = dtServiciosAdicionales;
            cblServiciosAdicionales.DataBind();
            ViewState["dtServiciosAdicionales"] = dtServiciosAdicionales;

            // CARGAR CHECKBOX_MATERIAL
            dtMaterial = ATDAL.ObtenerCabanaMaterial(Convert.ToInt32(ATDAL.Categorias.CABANA).ToString());
            cblMaterial.DataValueField = "id";
            cblMaterial.DataTextField = "Material";
            cblMaterial.DataSource = dtMaterial;
            cblMaterial.DataBind();
            ViewState["dtMaterial"] = dtMaterial;

            // CARGAR CHECKBOX_TARJETAS CREDITO
            dtTarjetasCredito = ATDAL.ObtenerCabanaTarjetasCredito();
            cblTarjetasCredito.DataTextField = "TarjetasCredito";
            cblTarjetasCredito.DataValueField = "id";
            cblTarjetasCredito.DataSource = dtTarjetasCredito;
            cblTarjetasCredito.DataBind();
            ViewState["dtTarjetasCredito"] = dtTarjetasCredito;

            // Every cabin of the CABANA category becomes one dropdown entry. Its value is the id
            // that all the loaders and save calls use.
            DataTable dtCabanas = ATDAL.ObtenerCabanas(Convert.ToInt32(ATDAL.Categorias.CABANA).ToString());
            ddlCabana.DataValueField = "id";
            ddlCabana.DataTextField = "servicioturistico";
            ddlCabana.DataSource = dtCabanas;
            ddlCabana.DataBind();

            // A cabin id from the request selects that entry. Setting DropDownList.SelectedValue
            // to a value not in the list throws, so the id must belong to a listed cabin.
            if (lblCabanaId.Text != "")
            {
                ddlCabana.SelectedValue = lblCabanaId.Text;
            }
            else
            {
                // Without a requested id, the first cabin in the list becomes current. When the
                // list is empty the label stays empty and the early return below skips the
                // loaders, which would otherwise fail converting an empty value.
                lblCabanaId.Text = ddlCabana.SelectedValue;
            }

            // Without any cabin there is no sheet to load.
            if (lblCabanaId.Text == "")
                return;

            // Cargar Datos Generales
            CargaDatosGenerales();
            // Cargar Datos Estadisticos
            CargaDatosEstadisticos();
            // Cargar Servicios Adicionales
            CargaServiciosAdicionales();
            // Cargar Servicios en Cabana
            CargaServiciosEnCabana();
            // Cargar Material
            CargaMaterial();
            // Cargar Tarjetas Credito
            CargaTarjetasCredito();
            // Cargar Información adicional
            CargaInformacionAdicional();
            // Cargar Información Específica
            CargaDatosEspecificos();
            // Cargar Contactos
            CargaContactos();
            // Cargar Salones
            CargaSalones();
        }
        else
        {
            // Postback path: the checkbox selections themselves come back through the controls'
            // view state. Only the catalog tables must be restored here, before any event handler
            // calls a Carga method that loops over them.
            dtServiciosAdicionales = (DataTable)ViewState["dtServiciosAdicionales"];
            dtServiciosCabana = (DataTable)ViewState["dtServiciosCabana"];
            dtMaterial = (DataTable)ViewState["dtMaterial"];
            dtTarjetasCredito = (DataTable)ViewState["dtTarjetasCredito"];
        }
    }
    /// <summary>
    /// Switching cabins empties lblSalonId, so CargaSalones does not open a salon of the previous
    /// cabin. The next salon save then adds a new salon instead of updating one. Each loader reads
    /// ddlCabana.SelectedValue, which already holds the new choice.
    /// </summary>
    protected void ddlCabana_SelectedIndexChanged(object sender, EventArgs e)
    {
        lblCabanaId.Text = ddlCabana.SelectedValue;
        lblSalonId.Text = "";

        // Cargar Datos Generales
        CargaDatosGenerales();

        // Cargar Datos Estadisticos
        CargaDatosEstadisticos();

        // Cargar Servicios Adicionales
        CargaServiciosAdicionales();

        // Cargar Servicios En Cabana
        CargaServiciosEnCabana();

        // Cargar Material
        CargaMaterial();

        // Cargar Tarjetas Credito
        CargaTarjetasCredito();

        // Cargar Información adicional
        CargaInformacionAdicional();

        // Cargar Información Específica
        CargaDatosEspecificos();

        // Cargar Contactos
        CargaContactos();

        // Cargar Salones
        CargaSalones();
    }

    /// <summary>
    /// Blanks one form section, chosen by tipo: 1 general data, 2 statistics, 3 to 6 the four
    /// checkbox lists, 7 additional information, 8 specific data, 9 contacts. Any other value
    /// changes nothing. Each loader calls it first, so a cabin with no row for a section shows
    /// empty fields rather than the previous cabin's values.
    /// </summary>
    private void LimpiarControles(int tipo)
    {
        switch (tipo)
        {
            // Datos Generales
            case 1:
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

                break;

            // Datos Estadisticos
            case 2:

                txtAno.Text = "";
                txtMes.Text = "";
                txtDia.Text = "";
                txtUnidadesTotales.Text = "";
                txt24Personas.Text = "";
                txt46Personas.Text = "";
                txt68Personas.Text = "";
                txt8Personas.Text = "";
                txtEmpleadosTotales.Text = "";
                txtAdministracion.Text = "";
                txtAlimentos.Text = "";
                txtUnidades.Text = "";
                txtOtrosDepartamentos.Text = "";
                
                break;

            // Servicios Adcionales
            case 3:
                // Only the checks are cleared. The items stay, because the catalog is bound once
                // and shared by every cabin.
                foreach (System.Web.UI.WebControls.ListItem item in cblServiciosAdicionales.Items)
                {
                    item.Selected = false;
                }

                break;

            // Servicios en Cabana
            case 4:

                foreach (System.Web.UI.WebControls.ListItem item in cblServiciosCabana.Items)
                {
                    item.Selected = false;
                }

                break;

            // Material
            case 5:
                foreach (System.Web.UI.WebControls.ListItem item in cblMaterial.Items)
                {
                    item.Selected = false;
                }

                break;

            // Tarjetas Credito
            case 6:
                foreach (System.Web.UI.WebControls.ListItem item in cblTarjetasCredito.Items)
                {
                    item.Selected = false;
                }
                break;

            // Cargar Información adicional
            case 7:
                txtInformacionAdicional.Text = "";
                break;

            // Cargar Información Específica
            case 8:
                txtRazonSocial.Text = "";
                txtRFC.Text = "";
                break;

            // Cargar Contactos
            case 9:
                txtGerenteGeneral.Text = "";
                txtGGCorreoElectronico.Text = "";
                txtGGTelefono.Text = "";
                txtPropietario.Text = "";
                txtPCorreoElectronico.Text = "";
                txtPTelefono.Text = "";
                break;
        }
    }

    /// <summary>
    /// Fills the read-only general labels from the first row that ATDAL.ObtenerSTPorId returns for
    /// the selected cabin, with "ESP" passed as given. When no row comes back, the labels stay as
    /// LimpiarControles(1) left them.
    /// </summary>
    private void CargaDatosGenerales()
    {
        LimpiarControles(1);

        DataTable dtDatosGenerales = ATDAL.ObtenerSTPorId(ddlCabana.SelectedValue, "ESP");
        if (dtDatosGenerales.Rows.Count > 0)
        {
            lblNombre.Text = dtDatosGenerales.Rows[0]["Nombre"].ToString();
            lblAsentamiento.Text = dtDatosGenerales.Rows[0]["Asentamiento"].ToString();
            lblCP.Text = dtDatosGenerales.Rows[0]["CP"].ToString();

            //Concatenar los Teléfonos
            string telefonos = string.Empty;
            // A phone is shown only when both its area code and its number are non-empty. For
            // example, Tel1Area 55 with Telefono1 1234 and Tel2Area 81 with Telefono2 5678 give
            // "(55) 1234 / (81) 5678 ". If only the second pair is complete, the text starts with
            // "/ ".
            string area = dtDatosGenerales.Rows[0]["Tel1Area"].ToString();
            string telefono = dtDatosGenerales.Rows[0]["Telefono1"].ToString();
            if (area.Length > 0 && telefono.Length > 0)
            {
                area = "(" + area + ") ";
                telefonos = telefonos + area + telefono + " ";
            }

            area = dtDatosGenerales.Rows[0]["Tel2Area"].ToString();
            telefono = dtDatosGenerales.Rows[0]["Telefono2"].ToString();
            if (area.Length > 0 && telefono.Length > 0)
            {
                telefonos = telefonos + "/ ";
                area = "(" + area + ") ";
                telefonos = telefonos + area + telefono + " ";
            }
            lblTelefonos.Text = telefonos;

            string areaFax = dtDatosGenerales.Rows[0]["FaxArea"].ToString();
            string fax = dtDatosGenerales.Rows[0]["Fax"].ToString();
            // The fax follows the same rule as the phones: area code and number must both be
            // present, or the label is blanked.
            if (areaFax.Length > 0 && fax.Length > 0)
            {
                areaFax = "(" + areaFax + ") ";
                lblFax.Text = areaFax + fax + " ";
            }
            else
            {
                lblFax.Text = "";
            }

            lblLada800.Text = dtDatosGenerales.Rows[0]["Tel800"].ToString();
            lblWeb.Text = dtDatosGenerales.Rows[0]["Web"].ToString();
            lblCategoria.Text = dtDatosGenerales.Rows[0]["Categoria"].ToString();
            lblDireccion.Text = dtDatosGenerales.Rows[0]["Direccion"].ToString();
            lblMunicipio.Text = dtDatosGenerales.Rows[0]["MunicipioNombre"].ToString();

            // Distintivos
            chkDistintivoM.Checked = Convert.ToBoolean(dtDatosGenerales.Rows[0]["distintivoM"]);
            // Convert.ToBoolean needs a bit, boolean or convertible value in distintivoM and
            // distintivoH. A database null in either column would throw here.
            chkDistintivoH.Checked = Convert.ToBoolean(dtDatosGenerales.Rows[0]["distintivoH"]);
        }
    }
    /// <summary>
    /// Copies the first statistics row into editable boxes. The update date arrives as separate
    /// dia, mes and ano values, which btnRegistrar_Click joins back into one date.
    /// </summary>
    private void CargaDatosEstadisticos()
    {
        LimpiarControles(2);

        DataTable dtDatoEstadistico = ATDAL.ObtenerCabanaEstadisticaPorId(ddlCabana.SelectedValue);
        if (dtDatoEstadistico.Rows.Count > 0)
        {
            txtDia.Text = dtDatoEstadistico.Rows[0]["dia"].ToString();
            txtMes.Text = dtDatoEstadistico.Rows[0]["mes"].ToString();
            txtAno.Text = dtDatoEstadistico.Rows[0]["ano"].ToString();
            txtUnidadesTotales.Text = dtDatoEstadistico.Rows[0]["unidadesTotales"].ToString();
            txt24Personas.Text = dtDatoEstadistico.Rows[0]["unidades2a4"].ToString();
            txt46Personas.Text = dtDatoEstadistico.Rows[0]["unidades4a6"].ToString();
            txt68Personas.Text = dtDatoEstadistico.Rows[0]["unidades6a8"].ToString();
            txt8Personas.Text = dtDatoEstadistico.Rows[0]["unidades8omas"].ToString();
            txtEmpleadosTotales.Text = dtDatoEstadistico.Rows[0]["empleadosTotales"].ToString();
            txtAdministracion.Text = dtDatoEstadistico.Rows[0]["empleadosAdministracion"].ToString();
            txtAlimentos.Text = dtDatoEstadistico.Rows[0]["empleadosAlimentosYBebidas"].ToString();
            txtUnidades.Text = dtDatoEstadistico.Rows[0]["empleadosUnidades"].ToString();
            txtOtrosDepartamentos.Text = dtDatoEstadistico.Rows[0]["empleadosOtrosdepartamentos"].ToString();

        }
    }
    /// <summary>
    /// Checks the additional services the cabin has. The outer loop walks the catalog table, the
    /// same data bound to the list, so FindByValue finds an item for each matching id. For each
    /// catalog id, the inner loop scans the cabin's rows until the first equal id, checks that item
    /// and stops. With catalog ids 1, 2 and 3 and cabin rows 3 and 1, items 1 and 3 end up checked.
    /// </summary>
    private void CargaServiciosAdicionales()
    {
        LimpiarControles(3);

        DataTable dtServiciosAd = ATDAL.ObtenerCabanaServiciosAdicionalesPorId(ddlCabana.SelectedValue);
        if (dtServiciosAd.Rows.Count > 0)
        {
            int i = 0;
            string id;
            string serviciosId;
            foreach (DataRow dr in dtServiciosAdicionales.Rows)
            {
                i = 0;
                id = dr["id"].ToString();
                foreach (DataRow row in dtServiciosAd.Rows)
                {
                    serviciosId = row["id"].ToString();
                    if (id.Equals(serviciosId))
                    {
                        ListItem item = cblServiciosAdicionales.Items.FindByValue(serviciosId);
                        i = cblServiciosAdicionales.Items.IndexOf(item);                        
                        cblServiciosAdicionales.Items[i].Selected = true;
                    }

                    // Once the current catalog id has been found among the cabin's rows, scanning
                    // them further cannot change anything, so the inner loop ends.
                    if (id.Equals(serviciosId))
                    {
                        break;
                    }

                }
            }           
        }
    }
    /// <summary>
    /// Same matching as CargaServiciosAdicionales, applied to the in-cabin services list. It needs
    /// dtServiciosCabana to be filled first, which Page_Load does on both first load and postback.
    /// </summary>
    private void CargaServiciosEnCabana()
    {
        LimpiarControles(4);

        DataTable dtServiciosCab = ATDAL.ObtenerCabanaServiciosEnCabanaPorId(ddlCabana.SelectedValue);
        if (dtServiciosCab.Rows.Count > 0)
        {
            int i = 0;
            string id;
            string serviciosCabanaId;
            foreach (DataRow dr in dtServiciosCabana.Rows)
            {
                i = 0;
                id = dr["id"].ToString();
                foreach (DataRow row in dtServiciosCab.Rows)
                {
                    serviciosCabanaId = row["id"].ToString();
                    if (id.Equals(serviciosCabanaId))
                    {
                        ListItem item = cblServiciosCabana.Items.FindByValue(serviciosCabanaId);
                        i = cblServiciosCabana.Items.IndexOf(item);
                        cblServiciosCabana.Items[i].Selected = true;
                    }

                    if (id.Equals(serviciosCabanaId))
                    {
                        break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Same matching as CargaServiciosAdicionales, applied to the material list and dtMaterial. An
    /// empty result from ATDAL leaves every material unchecked after the clear.
    /// </summary>
    private void CargaMaterial()
    {
        LimpiarControles(5);

        DataTable dtCabanaMaterial = ATDAL.ObtenerCabanaMaterialPorId(ddlCabana.SelectedValue);
        if (dtCabanaMaterial.Rows.Count > 0)
        {
            int i = 0;
            string id;
            string materialId;
            foreach (DataRow dr in dtMaterial.Rows)
            {
                i = 0;
                id = dr["id"].ToString();
                foreach (DataRow row in dtCabanaMaterial.Rows)
                {
                    materialId = row["id"].ToString();
                    if (id.Equals(materialId))
                    {
                        ListItem item = cblMaterial.Items.FindByValue(materialId);
                        i = cblMaterial.Items.IndexOf(item);
                        cblMaterial.Items[i].Selected = true;
                    }

                    if (id.Equals(materialId))
                    {
                        break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Same matching as CargaServiciosAdicionales, applied to the accepted credit cards. It walks
    /// dtTarjetasCredito and checks each card that also appears in the cabin's rows.
    /// </summary>
    private void CargaTarjetasCredito()
    {
        LimpiarControles(6);

        DataTable dtCabanaTarjetasCredito = ATDAL.ObtenerCabanaTarjetasCreditoPorId(ddlCabana.SelectedValue);
        if (dtCabanaTarjetasCredito.Rows.Count > 0)
        {
            int i = 0;
            string id;
            string tarjetaId;
            foreach (DataRow dr in dtTarjetasCredito.Rows)
            {
                i = 0;
                id = dr["id"].ToString();
                foreach (DataRow row in dtCabanaTarjetasCredito.Rows)
                {
                    tarjetaId = row["id"].ToString();
                    if (id.Equals(tarjetaId))
                    {
                        ListItem item = cblTarjetasCredito.Items.FindByValue(tarjetaId);
                        i = cblTarjetasCredito.Items.IndexOf(item);
                        cblTarjetasCredito.Items[i].Selected = true;
                    }

                    if (id.Equals(tarjetaId))
                    {
                        break;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Rebinds the salon grid for the selected cabin. The Convert.ToInt32 call needs a numeric
    /// SelectedValue, so it runs only after a cabin exists. The salon edit boxes are not cleared
    /// here, and with no row for lblSalonId they keep their earlier text.
    /// </summary>
    private void CargaSalones()
    {
        int cabanaId = Convert.ToInt32(ddlCabana.SelectedValue);
        DataTable dtSalones = ATDAL.ObtenerCabanaSalones(cabanaId);

        grdSalones.AutoGenerateColumns = false;
        grdSalones.DataSource = dtSalones;
        grdSalones.DataBind();

        // A non-empty lblSalonId means edit mode. The salon's row is loaded into the boxes, and
        // btnGuardarSalon_Click will update that salon rather than add one.
        if (lblSalonId.Text != "")
        {
            int salonId = Convert.ToInt32(lblSalonId.Text);
            DataTable dtCabanaSalones = ATDAL.ObtenerCabanaSalonesPorId(salonId);

            if (dtCabanaSalones.Rows.Count > 0)
            {
                txtSalon.Text = dtCabanaSalones.Rows[0]["nombre"].ToString();
                txtm2.Text = dtCabanaSalones.Rows[0]["m2"].ToString();
                txtAuditorio.Text = dtCabanaSalones.Rows[0]["auditorio"].ToString();
                txtBanquete.Text = dtCabanaSalones.Rows[0]["banquete"].ToString();
                txtCoctail.Text = dtCabanaSalones.Rows[0]["coctail"].ToString();
                txtEscuela.Text = dtCabanaSalones.Rows[0]["escuela"].ToString();
                txtHerradura.Text = dtCabanaSalones.Rows[0]["herradura"].ToString();
            }
        }
    }
    /// <summary>
    /// Loads the first row's descripcionEsp into the additional-information box, after clearing it
    /// so a cabin without a row shows it empty.
    /// </summary>
    private void CargaInformacionAdicional()
    {
        LimpiarControles(7);

        DataTable dtCabanaInformacionAdicional = ATDAL.ObtenerCabanaInformacionAdicionalPorId(ddlCabana.SelectedValue);
        if (dtCabanaInformacionAdicional.Rows.Count > 0)
        {
            txtInformacionAdicional.Text = dtCabanaInformacionAdicional.Rows[0]["descripcionEsp"].ToString();
        }
    }
    /// <summary>
    /// Loads the razón social and RFC boxes from the first row. Both are cleared first, so they
    /// stay empty when ATDAL returns nothing.
    /// </summary>
    private void CargaDatosEspecificos()
    {
        LimpiarControles(8);

        DataTable dtCabanaDatosEspecificos = ATDAL.ObtenerCabanaDatosEspecificosPorId(ddlCabana.SelectedValue);
        if (dtCabanaDatosEspecificos.Rows.Count > 0)
        {
            txtRazonSocial.Text = dtCabanaDatosEspecificos.Rows[0]["razonSocial"].ToString();
            txtRFC.Text = dtCabanaDatosEspecificos.Rows[0]["rfc"].ToString();
        }
    }
    /// <summary>
    /// Loads the general manager and owner contact boxes from the first row. A cabin without a
    /// contacts row leaves all six empty.
    /// </summary>
    private void CargaContactos()
    {
        LimpiarControles(9);

        DataTable dtCabanaContactos = ATDAL.ObtenerCabanaContactosPorId(ddlCabana.SelectedValue);
        if (dtCabanaContactos.Rows.Count > 0)
        {
            txtGerenteGeneral.Text = dtCabanaContactos.Rows[0]["gerenteGeneral"].ToString();
            txtGGCorreoElectronico.Text = dtCabanaContactos.Rows[0]["ggEmail"].ToString();
            txtGGTelefono.Text = dtCabanaContactos.Rows[0]["ggTelefono"].ToString();
            txtPropietario.Text = dtCabanaContactos.Rows[0]["propietario"].ToString();
            txtPCorreoElectronico.Text = dtCabanaContactos.Rows[0]["pEmail"].ToString();
            txtPTelefono.Text = dtCabanaContactos.Rows[0]["pTelefono"].ToString();
        }
    }

    /// <summary>
    /// Saves every editable section of the selected cabin, in the order written. Each ATDAL call
    /// runs on its own, so if one throws, the writes already made are not undone here. The
    /// exception message is shown in lblResultado.
    /// </summary>
    protected void btnRegistrar_Click(object sender, EventArgs e)
    {
        lblResultado.Text = string.Empty;
        try
        {
            int cabanaId = Convert.ToInt32(ddlCabana.SelectedValue);

            // Datos Estadisticos
            DateTime fechaActualizacion = Convert.ToDateTime(txtMes.Text + '/' + txtDia.Text + '/' + txtAno.Text, System.Globalization.CultureInfo.InvariantCulture);
            // The date string is read month first with the invariant culture: txtMes 3 and txtDia
            // 15 give "3/15/" followed by the year. All arguments, including each count box, are
            // converted before the call runs. An empty or non-numeric box therefore throws before
            // anything is written.
            ATDAL.GuardarCabanaDatosEstadisticos(cabanaId, fechaActualizacion, Convert.ToInt32(txtUnidadesTotales.Text), Convert.ToInt32(txt24Personas.Text), Convert.ToInt32(txt46Personas.Text), Convert.ToInt32(txt68Personas.Text), Convert.ToInt32(txt8Personas.Text), Convert.ToInt32(txtEmpleadosTotales.Text), Convert.ToInt32(txtAdministracion.Text), Convert.ToInt32(txtAlimentos.Text), Convert.ToInt32(txtUnidades.Text), Convert.ToInt32(txtOtrosDepartamentos.Text), 0);

            // Servicios Adicionales
            ATDAL.BorrarCabanaServiciosAdicionales(cabanaId);
            // Delete-then-insert: the cabin's rows for this list were removed just above, and one
            // row is added per checked item. Unchecking an item removes it. With items 2 and 5
            // checked, the cabin keeps exactly rows 2 and 5.
            foreach (System.Web.UI.WebControls.ListItem item in cblServiciosAdicionales.Items)
            {
                if (item.Selected == true)
                {
                    // Graba Servicios Adicionales
                    ATDAL.GuardarCabanaServiciosAdicionales(cabanaId, Convert.ToInt32(item.Value));
                }
            }

            // Servicios en Cabana
            ATDAL.BorrarCabanaServiciosEnCabana(cabanaId);
            // Same delete-then-insert replacement as the additional services, for the in-cabin
            // services list.
            foreach (System.Web.UI.WebControls.ListItem item in cblServiciosCabana.Items)
            {
                if (item.Selected == true)
                {
                    // Graba Servicios en Cabana
                    ATDAL.GuardarCabanaServiciosEnCabana(cabanaId, Convert.ToInt32(item.Value));
                }
            }

            // Material
            ATDAL.BorrarCabanaMaterial(cabanaId);
            // Same replacement for materials. Item values are the catalog ids bound at first load,
            // so Convert.ToInt32 expects them to be numeric.
            foreach (System.Web.UI.WebControls.ListItem item in cblMaterial.Items)
            {
                if (item.Selected == true)
                {
                    // Graba Material
                    ATDAL.GuardarCabanaMaterial(cabanaId, Convert.ToInt32(item.Value));
                }
            }

            // Tarjetas Credito
            ATDAL.BorrarCabanaTarjetasCredito(cabanaId);
            // Same replacement for credit cards. If nothing is checked, the cabin ends with no
            // card rows.
            foreach (System.Web.UI.WebControls.ListItem item in cblTarjetasCredito.Items)
            {
                if (item.Selected == true)
                {
                    // Graba Tarjeta de Credito
                    ATDAL.GuardarCabanaTarjetasCredito(cabanaId, Convert.ToInt32(item.Value));
                }
            }

            // Información Adiciona
            ATDAL.GuardarCabanaInformacionAdicional(cabanaId, txtInformacionAdicional.Text);
            // Actualiza Distintivos
            ATDAL.GuardarServTurDistintivos(cabanaId, chkDistintivoM.Checked, chkDistintivoH.Checked);

            // Datos Especificos
            ATDAL.GuardarCabanaDatosEspecificos(cabanaId, txtRazonSocial.Text, txtRFC.Text);
            // The contacts are saved last. The six boxes are passed as typed, with the trailing 0
            // passed as given.
            ATDAL.GuardarCabanaContactos(cabanaId, txtGerenteGeneral.Text, txtGGCorreoElectronico.Text, txtGGTelefono.Text, txtPropietario.Text, txtPCorreoElectronico.Text, txtPTelefono.Text, 0);
        }
        catch (Exception ex)
        {
            lblResultado.Text = ex.Message;
        }
    }

    /// <summary>
    /// Adds a browser confirm to each data row's delete link. When the user declines, the onclick
    /// returns false and no postback happens. Header and footer rows are skipped because only data
    /// rows hold lkbBorrar and a DataItem.
    /// </summary>
    protected void grdSalones_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton lb = (LinkButton)e.Row.FindControl("lkbBorrar");
            lb.Attributes.Add("onclick", "javascript:return confirm('¿Desea borrar el Salón " + DataBinder.Eval(e.Row.DataItem, "id") + "?')");
        }
    }
    protected void grdSalones_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The salon id is read from the text of the second grid cell. That column must show the id
        // as plain text, or the conversion throws.
        int salonId = Convert.ToInt32(grdSalones.Rows[e.RowIndex].Cells[1].Text);

        if (ATDAL.BorrarSalon(salonId) == true)
        {
            lblMensaje.Text = "Salón " + salonId+ " borrado.";
        }
        else
        {
            lblMensaje.Text = "Falla al borrar el Salón.";
        }
        // The row has already been deleted through ATDAL.BorrarSalon. Cancelling keeps the
        // GridView from running its own delete handling, and CargaSalones then rebinds so the
        // removed row disappears.
        e.Cancel = true;

        CargaSalones();
    }
    /// <summary>
    /// Saves the salon boxes. A non-empty lblSalonId updates that salon and then empties the label,
    /// so the next save adds a new one. Otherwise a new salon is added to the selected cabin. Any
    /// conversion or ATDAL error shows its message and returns early, keeping the entered values
    /// for correction.
    /// </summary>
    protected void btnGuardarSalon_Click(object sender, EventArgs e)
    {
        lblMensaje.Text = string.Empty;
        try
        {
            if (lblSalonId.Text.Length > 0)
            {
                int salonId = Convert.ToInt32(lblSalonId.Text);
                // Actualiza Salon
                ATDAL.GuardarCabanaSalones(salonId, txtSalon.Text, Convert.ToInt32(txtm2.Text), Convert.ToInt32(txtAuditorio.Text), Convert.ToInt32(txtEscuela.Text), Convert.ToInt32(txtHerradura.Text), Convert.ToInt32(txtBanquete.Text), Convert.ToInt32(txtCoctail.Text));
                lblSalonId.Text = "";
            }
            else
            {
                // Agrega Salon
                ATDAL.AgregarCabanaSalones(Convert.ToInt32(ddlCabana.SelectedValue), txtSalon.Text, Convert.ToInt32(txtm2.Text), Convert.ToInt32(txtAuditorio.Text), Convert.ToInt32(txtEscuela.Text), Convert.ToInt32(txtHerradura.Text), Convert.ToInt32(txtBanquete.Text), Convert.ToInt32(txtCoctail.Text));
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = ex.Message;
            return;
        }

        // Reached only after a successful save. The boxes are emptied for the next entry, and the
        // grid is rebound to show the change.
        txtSalon.Text = "";
        txtm2.Text = "";
        txtAuditorio.Text = "";
        txtBanquete.Text = "";
        txtCoctail.Text = "";
        txtEscuela.Text = "";
        txtHerradura.Text = "";

        CargaSalones();
    }
}
