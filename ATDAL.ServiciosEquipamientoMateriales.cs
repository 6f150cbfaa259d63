using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices; // DllImport

public static partial class ATDAL
{


    /// <summary>
    /// Metodo que ejecuta el borrado de las tarjetas de credito aceptadas por las cabaña
    /// </summary>
    /// <param name="Cabana">int Cabana Id</param>
    /// <returns>DataTable DataTable que viene vacia</returns>
    public static DataTable BorrarCabanaTarjetasCredito(int Cabana)
    {
        // This empty connection lets the finally block read State even when the configuration
        // lookup or the constructor below throws. Without it, cn would be unassigned there.
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            // If no "cadcon" entry exists, ToString throws NullReferenceException. The general
            // catch logs it, and the method returns the empty table.
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelCabanaTarjetasCreditoPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            // Fill opens the closed connection itself and closes it again when done, so no
            // explicit Open is needed. The returned table is empty when the procedure produces no
            // result set.
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            // Errors are logged and swallowed. The caller gets the same empty table for a failure
            // as for a success, so the return value cannot signal whether the delete ran.
            ATDAL.AgregarError("procDelCabanaTarjetasCreditoPorId", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("BorrarCabanaTarjetasCredito", ex);
        }
        finally
        {

            // This only matters when an exception leaves the connection open. On the normal path,
            // Fill has already closed it.
            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        // This is never null. On any error it is the empty table created above.
        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el almacenado de las tarjetas de credito aceptadas por las cabaña
    /// </summary>
    /// <param name="Cabana">int Cabana Id</param>
    /// <returns>DataTable DataTable que viene vacia</returns>
    public static DataTable GuardarCabanaTarjetasCredito(int Cabana, int iTarjetaCredito)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddCabanaTarjetasCreditoPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            // Each call sends one card for one cabin. Several cards need one call per card.
            cmd.Parameters.AddWithValue("@tarjetaCreditoId", iTarjetaCredito);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            // The SQL error is logged under this procedure label. Other failures are logged under
            // the method name below.
            ATDAL.AgregarError("procAddCabanaTarjetasCreditolPorId", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarCabanaTarjetasCredito", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de la información adicional de las cabañas
    /// </summary>
    /// <param name="Cabana">int Servicio Turistico Id</param>
    /// <param name="strInfoAdicional">string Información Adicional</param>
    /// <returns>DataTable DataTable resulto de error</returns>
    public static DataTable GuardarCabanaInformacionAdicional(int Cabana, string strInfoAdicional)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModServiciosTuristicosInfoAdicional";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            // If strInfoAdicional is null, AddWithValue leaves the parameter without a value. SQL
            // Server then rejects the call as a missing parameter instead of storing NULL. That
            // error is logged and an empty table is returned.
            cmd.Parameters.AddWithValue("@descripcionEsp", strInfoAdicional);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModServiciosTuristicosInfoAdicional", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarCabanaInformacionAdicional", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de los datos especificos de las cabañas
    /// </summary>
    /// <param name="Cabana">int Servicio Turistico Id</param>
    /// <param name="strRazonSocial">string Razon Social</param>
    /// <param name="strRFC">string RFC</param>
    /// <returns>DataTable DataTable resulto de error</returns>
    public static DataTable GuardarCabanaDatosEspecificos(int Cabana, string strRazonSocial, string strRFC)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModCabanaDatosEspecificos";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            // Null strings behave like the note on the additional information: the parameter
            // counts as not supplied and the call fails into the log.
            cmd.Parameters.AddWithValue("@razonsocial", strRazonSocial);
            cmd.Parameters.AddWithValue("@rfc", strRFC);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModCabanaDatosEspecificos", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarCabanaDatosEspecificos", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de los contactos de las cabañas
    /// </summary>
    /// <param name="Cabana">int Servicio Turistico Id</param>
    /// <param name="strGerenteGeneral">string Información de Gerente General</param>
    /// <param name="strGGEmail">string Gerente Email</param>
    /// <param name="strGGTelefono">string Gerente Telefono</param>
    /// <param name="strPropietario">string Información de Propietario</param>
    /// <param name="strPEmail">string Propietario Email</param>
    /// <param name="strPTelefono">string Propietario Telefono</param>
    /// <returns>DataTable DataTable resulto de error</returns>
    public static DataTable GuardarCabanaContactos(int Cabana, string strGerenteGeneral, string strGGEmail, string strGGTelefono, string strPropietario, string strPEmail, string strPTelefono, int usuarioId)
    {
        // This works like the other save methods. Each string is sent as is, and any failure comes
        // back as an empty table with the error only in the log.
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModCabanaContactos";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            cmd.Parameters.AddWithValue("@gerenteGeneral", strGerenteGeneral);
            cmd.Parameters.AddWithValue("@ggEmail", strGGEmail);
            cmd.Parameters.AddWithValue("@ggTelefono", strGGTelefono);
            cmd.Parameters.AddWithValue("@propietario", strPropietario);
            cmd.Parameters.AddWithValue("@pEmail", strPEmail);
            cmd.Parameters.AddWithValue("@pTelefono", strPTelefono);
            // usuarioId is the only non-text value besides the cabin id. An int is inferred as an
            // int SQL parameter.
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModCabanaContactos", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarCabanaContactos", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    #region Manejo de Administracion

    #region Servicios

    /// <summary>
    /// Metodo que ejecuta el guardado de servicios
    /// </summary>
    /// <param name="servicioId">int servicioId</param>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable GuardarServicios(int servicioId, string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModServicios";
            // servicioId selects the row to modify. The Agregar variant omits it so the procedure
            // creates a new row.
            cmd.Parameters.AddWithValue("@id", servicioId);
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            // icono is sent like the names. A null here fails the same way as a null name.
            cmd.Parameters.AddWithValue("@icono", icono);
            // servTurTipoId is passed on every catalog call. Services, equipment and materials are
            // all scoped by this type.
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModServicios", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarServicios", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de servicios
    /// </summary>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable AgregarServicios(string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // The table holds whatever the add procedure selects back. If it selects nothing, the
            // caller gets an empty table that looks the same as a failure.
            cmd.CommandText = "procAddServicios";
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procAddServicios", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("AgregarServicios", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta la obtención de los servicios
    /// </summary>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerServicios(int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServicios";
            // servTurTipoId filters the list. An unknown type yields an empty table, and so does
            // an error.
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetServicios", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerServicios", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }




    /// <summary>
    /// Metodo que ejecuta la obtención de la información por Id del servicio
    /// </summary>
    /// <param name="servicioId">int Servicio Id</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerServiciosPorId(int servicioId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosPorId";
            // When no service has this id, the table has no rows, so callers must check Rows.Count
            // before reading row 0.
            cmd.Parameters.AddWithValue("@id", servicioId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetServiciosPorId", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerServiciosPorId", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }





    /// <summary>
    /// Metodo que ejecuta el borrado del servicio por Id
    /// </summary>
    /// <param name="servicioId">int Servicio Id</param>
    /// <returns>bool Si se borro o no</returns>
    public static bool BorrarServicios(int servicioId)
    {
        // This method opens the connection explicitly because ExecuteNonQuery, unlike Fill, does
        // not open it.
        SqlConnection cn = new SqlConnection();
        Boolean afectados = false;

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelServicios";
            cmd.Parameters.AddWithValue("@id", servicioId);

            cn.Open();
            // Only exactly one affected row counts as deleted. Zero rows, several rows, or the -1
            // returned when the procedure turns row counts off all give false. Any exception also
            // leaves false.
            afectados = cmd.ExecuteNonQuery() == 1;
            // On success the connection closes here. The finally check covers an exception thrown
            // between Open and this line.
            cn.Close();
        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procDelServicios", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("BorrarServicios", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        // False means not deleted or failed. The two cases cannot be told apart from here.
        return afectados;
    }





    /// <summary>
    /// Metodo que verifica si el servicio esta asignado a alguna cabaña
    /// </summary>
    /// <param name="servicioId">int servicioId</param>
    /// <returns>bool Si se usa o no</returns>
    public static bool SeUsaServicio(int servicioId)
    {
        // This is the usage check for a service. Callers can run it before BorrarServicios to
        // avoid deleting a service still linked to cabins.
        SqlConnection cn = new SqlConnection();
        // Stays true when the check fails, so a failed check never reads as not in use.
        Boolean conDato = true;

        try
        {
            // This defaults to zero so an empty result set counts as not in use.
            int CantidadCabanas = 0;
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procVerificarServiciosTuristicosServicios";
            cmd.Parameters.AddWithValue("@id", servicioId);

            cn.Open();
            SqlDataReader rd = cmd.ExecuteReader();
            // Only the first column of the first row is read, as a count. Any further rows or
            // columns are ignored.
            if (rd.HasRows)
            {
                rd.Read();
                // A NULL here makes Convert.ToInt32 throw InvalidCastException. The general catch
                // logs it and the method reports in use.
                CantidadCabanas = Convert.ToInt32(rd[0]);
            }
            // Any positive count means in use. For example, 3 gives true and 0 gives false.
            conDato = CantidadCabanas > 0;
            // Closing the connection also ends the reader that is still open on it.
            cn.Close();

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procVerificarServiciosTuristicosServicios", Sqlex);
        }
        catch (Exception ex)
        {

            // The error is logged under this label rather than the method name.
            ATDAL.AgregarError("VerificarServicios", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        // False means the check ran and found no use, so a caller that deletes on false never
        // acts on a failed check.
        return conDato;
    }



    #endregion

    #region Equipamiento


    /// <summary>
    /// Metodo que ejecuta el guardado de equipamiento
    /// </summary>
    /// <param name="servicioId">int servicioId</param>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable GuardarServiciosEq(int servicioId, string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // This mirrors GuardarServicios with the same parameter names, but it targets the
            // equipment procedure. The servicio* parameter names here stand for an equipment item.
            cmd.CommandText = "procModEquipamiento";
            cmd.Parameters.AddWithValue("@id", servicioId);
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModEquipamiento", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarServiciosEq", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de equipamiento
    /// </summary>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable AgregarServiciosEq(string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // Without an id, the procedure creates the equipment item. Any result set it selects
            // back is returned as is.
            cmd.CommandText = "procAddEquipamiento";
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procAddEquipamiento", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("AgregarServiciosEq", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta la obtención de los equipamiento
    /// </summary>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerServiciosEq(int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetEquipamiento";
            // This lists equipment for the given type. The result is empty both when nothing
            // matches and when an error occurred.
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetEquipamiento", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerServiciosEq", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }




    /// <summary>
    /// Metodo que ejecuta la obtención de la información por Id del equipamiento
    /// </summary>
    /// <param name="servicioId">int Equipamiento Id</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerServiciosEqPorId(int servicioId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetEquipamientoPorId";
            // Zero rows means the id was not found or the call failed.
            cmd.Parameters.AddWithValue("@id", servicioId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetEquipamientoPorId", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerServiciosEqPorId", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }




    /// <summary>
    /// Metodo que ejecuta el borrado del equipamiento por Id
    /// </summary>
    /// <param name="servicioId">int Equipamiento Id</param>
    /// <returns>bool Si se borro o no</returns>
    public static bool BorrarServiciosEq(int servicioId)
    {
        SqlConnection cn = new SqlConnection();
        Boolean afectados = false;

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelEquipamiento";
            cmd.Parameters.AddWithValue("@id", servicioId);

            cn.Open();
            // The same one-row rule as BorrarServicios applies. Anything other than exactly 1
            // affected row gives false.
            afectados = cmd.ExecuteNonQuery() == 1;
            cn.Close();
        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procDelEquipamiento", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("BorrarServiciosEq", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return afectados;
    }





    /// <summary>
    /// Metodo que verifica si el equipamiento esta asignado a alguna cabaña
    /// </summary>
    /// <param name="equipamientoId">int equipamientoId</param>
    /// <returns>bool Si se usa o no</returns>
    public static bool SeUsaEquipamiento(int equipamientoId)
    {
        SqlConnection cn = new SqlConnection();
        // Stays true when the check fails, so a failed check never reads as not in use.
        Boolean conDato = true;

        try
        {
            int CantidadCabanas = 0;
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // This follows the same count rule as SeUsaServicio. The first cell is read as a
            // count, no rows means zero, and NULL or an error means true.
            cmd.CommandText = "procVerificarServiciosTuristicosEquipamiento";
            cmd.Parameters.AddWithValue("@id", equipamientoId);

            cn.Open();
            SqlDataReader rd = cmd.ExecuteReader();
            if (rd.HasRows)
            {
                rd.Read();
                // A NULL count throws InvalidCastException, which is caught and reported as in use.
                CantidadCabanas = Convert.ToInt32(rd[0]);
            }
            conDato = CantidadCabanas > 0;
            cn.Close();

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procVerificarServiciosTuristicosEquipamiento", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("VerificarEquipamiento", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return conDato;
    }




    #endregion

    #region Materiales

    /// <summary>
    /// Metodo que ejecuta el guardado de materiales
    /// </summary>
    /// <param name="servicioId">int servicioId</param>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable GuardarMateriales(int servicioId, string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // This is the materials counterpart of GuardarServicios. servicioId holds the material
            // id.
            cmd.CommandText = "procModMateriales";
            cmd.Parameters.AddWithValue("@id", servicioId);
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModMateriales", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarMateriales", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta el guardado de materiales
    /// </summary>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable AgregarMateriales(string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // A new material is created without an id. The returned table is whatever the
            // procedure selects.
            cmd.CommandText = "procAddMateriales";
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procAddMateriales", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("AgregarMateriales", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    /// <summary>
    /// Metodo que ejecuta la obtención de los materiales
    /// </summary>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerMateriales(int servTurTipoId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMateriales";
            // The result is empty for an unknown type or any error.
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetMateriales", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerMateriales", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }




    /// <summary>
    /// Metodo que ejecuta la obtención de la información por Id del material
    /// </summary>
    /// <param name="servicioId">int Material Id</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable ObtenerMaterialesPorId(int servicioId)
    {
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMaterialesPorId";
            // Check Rows.Count first. A missing material and a failed call both return an empty
            // table.
            cmd.Parameters.AddWithValue("@id", servicioId);

            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procGetMaterialesPorId", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("ObtenerMaterialesPorId", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }




    /// <summary>
    /// Metodo que ejecuta el borrado de material por Id
    /// </summary>
    /// <param name="servicioId">int Material Id</param>
    /// <returns>bool Si se borro o no</returns>
    public static bool BorrarMateriales(int servicioId)
    {
        SqlConnection cn = new SqlConnection();
        Boolean afectados = false;

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelMateriales";
            cmd.Parameters.AddWithValue("@id", servicioId);

            cn.Open();
            // Only exactly 1 affected row counts as deleted. A row count of -1, 0, or more than 1
            // gives false.
            afectados = cmd.ExecuteNonQuery() == 1;
            cn.Close();
        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procDelMateriales", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("BorrarMateriales", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return afectados;
    }





    /// <summary>
    /// Metodo que verifica si el material esta asignado a alguna cabaña
    /// </summary>
    /// <param name="materialId">int materialId</param>
    /// <returns>bool Si se usa o no</returns>
    public static bool SeUsaMaterial(int materialId)
    {
        SqlConnection cn = new SqlConnection();
        // Stays true when the check fails, so a failed check never reads as not in use.
        Boolean conDato = true;

        try
        {
            int CantidadCabanas = 0;
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // The first cell is read as a count of uses. No rows means 0 and not in use.
            cmd.CommandText = "procVerificarServiciosTuristicosMateriales";
            cmd.Parameters.AddWithValue("@id", materialId);

            cn.Open();
            SqlDataReader rd = cmd.ExecuteReader();
            if (rd.HasRows)
            {
                rd.Read();
                // A NULL here is caught by the general catch, and the method reports in use.
                CantidadCabanas = Convert.ToInt32(rd[0]);
            }
            conDato = CantidadCabanas > 0;
            cn.Close();

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procVerificarServiciosTuristicosMateriales", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("VerificarMaterial", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return conDato;
    }



    #endregion


    #region Categorias

    /// <summary>
    /// Metodo que ejecuta el guardado de categorias
    /// </summary>
    /// <param name="servicioId">int servicioId</param>
    /// <param name="servicioEsp">string servicioEsp</param>
    /// <param name="servicioIng">string servicioIng</param>
    /// <param name="servicioFra">string servicioFra</param>
    /// <param name="servTurTipoId">int servTurTipoId</param>
    /// <returns>DataTable DataTable resulto de consulta</returns>
    public static DataTable GuardarCategorias(int servicioId, string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId, short orden)
    {
        // Categories add an orden value on top of the common catalog fields. Their add, list and
        // delete are in ATDAL.Catalogos.cs.
        SqlConnection cn = new SqlConnection();
        DataTable dtbl = new DataTable();

        try
        {
            cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModServiciosTuristicosCategorias";
            cmd.Parameters.AddWithValue("@id", servicioId);
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);
            // orden is a short, so AddWithValue infers a smallint parameter. A value outside the
            // range of short cannot reach this call.
            cmd.Parameters.AddWithValue("@orden", orden);




            SqlDataAdapter SDA = new SqlDataAdapter(cmd);
            // Like the other saves, any failure is logged and the caller receives an empty table.
            SDA.Fill(dtbl);

        }
        catch (SqlException Sqlex)
        {
            ATDAL.AgregarError("procModServiciosTuristicosCategorias", Sqlex);
        }
        catch (Exception ex)
        {

            ATDAL.AgregarError("GuardarCategorias", ex);
        }
        finally
        {

            if (cn.State == ConnectionState.Open)
            {
                cn.Close();
            }
        }


        return dtbl;
    }



    #endregion


    #endregion





}
