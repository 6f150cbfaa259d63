/*
 * Runs SQL Server stored procedures for cabanas and their event halls (salones) from static
 * methods of the partial ATDAL class. Each method builds its own connection from the "cadcon"
 * connection string and a StoredProcedure command with named parameters, and SqlDataAdapter.Fill
 * loads the first result set into a new DataTable that is returned. The methods share no state and
 * need no call order. Failures go to AgregarError with a label. AgregarCabanaSalones,
 * GuardarCabanaSalones and GuardarCabanaDatosEstadisticos then rethrow; every other method
 * swallows the error and returns the table as Fill left it, usually empty.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

public static partial class ATDAL
{
    // Funciones para salones de fiestas
    public static DataTable AgregarCabanaSalones(Int32 ServicioTuristicoId, string nombre, Int32 m2, Int32 auditorio, Int32 escuela, Int32 herradura, Int32 banquete, Int32 coctail)
    {
        // The connection starts as an empty object rather than null, so the finally block can read
        // conn.State even when the lookup below throws. For example, if the "cadcon" entry is
        // missing, ConnectionStrings returns null, ToString throws NullReferenceException, the
        // general catch logs it, and finally sees a Closed connection.
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            // ToString on a ConnectionStringSettings entry yields its connection string. The
            // connection is never opened here: Fill opens a closed connection, runs the command
            // and closes it again, so finally normally finds it Closed already.
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            // With CommandType.StoredProcedure, CommandText is read as a procedure name and
            // parameters bind by name. The names below must match the procedure's declared
            // parameters, but their order does not matter.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddCabanaSalones";
            // AddWithValue infers the SQL type from the value: Int32 goes as int and string as
            // nvarchar.
            cmd.Parameters.AddWithValue("@servTurId", ServicioTuristicoId);
            // If nombre is null, the parameter's Value is null, which SqlClient treats as not
            // supplied. Unless the procedure gives @nombre a default, that raises a SqlException,
            // which is logged and rethrown.
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@m2", m2);
            cmd.Parameters.AddWithValue("@auditorio", auditorio);
            cmd.Parameters.AddWithValue("@escuela", escuela);
            cmd.Parameters.AddWithValue("@herradura", herradura);
            cmd.Parameters.AddWithValue("@banquete", banquete);
            cmd.Parameters.AddWithValue("@coctail", coctail);

            // When the procedure returns no rows, the table has no rows. When it returns no result
            // set at all, the table also has no columns. Either way the method returns normally.
            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            // SQL errors are labelled with the procedure name and other errors with the method
            // name. The bare throw rethrows the same exception with its stack trace, and it
            // reaches the caller after finally has run.
            AgregarError("procAddCabanaSalones", ex);
            throw;
        }
        catch (Exception ex)
        {
            AgregarError("AgregarCabanaSalones", ex);
            throw;
        }
        finally
        {
            // Fill closes what it opened, so this branch only runs if the connection was left open
            // some other way.
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        // Reached only on success, because both catch blocks rethrow.
        return dt;
    }

    public static DataTable GuardarCabanaSalones(Int32 salonId, string nombre, Int32 m2, Int32 auditorio, Int32 escuela, Int32 herradura, Int32 banquete, Int32 coctail)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModCabanaSalones";
            cmd.Parameters.AddWithValue("@id", salonId);
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@m2", m2);
            cmd.Parameters.AddWithValue("@auditorio", auditorio);
            cmd.Parameters.AddWithValue("@escuela", escuela);
            cmd.Parameters.AddWithValue("@herradura", herradura);
            cmd.Parameters.AddWithValue("@banquete", banquete);
            cmd.Parameters.AddWithValue("@coctail", coctail);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            // Rethrown like the add method, so a failed update reaches the caller rather than
            // returning a table.
            AgregarError("procModCabanaSalones", ex);
            throw;
        }
        catch (Exception ex)
        {
            AgregarError("GuardarCabanaSalones", ex);
            throw;
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Reads the halls for one servicio turístico id. Errors are logged but not rethrown, so the
    /// caller gets an empty table both for a failure and for an id with no halls.
    /// </summary>
    public static DataTable ObtenerCabanaSalones(Int32 ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaSalones";
            cmd.Parameters.AddWithValue("@servTurId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            // No throw here: control goes on to finally and the return, handing back dt as Fill
            // left it.
            AgregarError("procGetCabanaSalones", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaSalones", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaSalonesPorId(Int32 salonId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaSalonesPorId";
            cmd.Parameters.AddWithValue("@id", salonId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaSalonesPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaSalonesPorId", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanas(string TipoServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanas";
            cmd.Parameters.AddWithValue("@servTurId", TipoServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanas", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanas", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaEstadisticaPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaEstadisticaPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Cabana Estadistica", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Cabana Estadistica", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaServiciosAdicionales(string TipoServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaServiciosAdicionales";
            cmd.Parameters.AddWithValue("@servTurTipoId", TipoServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("ObtenerCabanaServiciosAdicionales", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaServiciosAdicionales", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaServiciosEnCabana(string TipoServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaServiciosEnCabana";
            cmd.Parameters.AddWithValue("@servTurTipoId", TipoServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("ObtenerCabanaServiciosEnCabana", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaServiciosEnCabana", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaMaterial(string TipoServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaMaterial";
            cmd.Parameters.AddWithValue("@servTurTipoId", TipoServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaMaterial", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaMaterial", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// The only method here with no parameters. The procedure runs with an empty Parameters
    /// collection, so its result depends on no id.
    /// </summary>
    public static DataTable ObtenerCabanaTarjetasCredito()
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaTarjetasCredito";

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("ObtenerCabanaTarjetasCredito", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaTarjetasCredito", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaServiciosAdicionalesPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaServicioAdicionalesPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            // The label "Cabana Servicios Cuarto" matches neither the method nor the procedure
            // name, so a log search by either name does not find this failure.
            AgregarError("Cabana Servicios Cuarto", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Cabana Servicios Cuarto", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaServiciosEnCabanaPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaServicioEnCabanaPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Cabana Servicios Cabana", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Cabana Servicios Cabana", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable ObtenerCabanaMaterialPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaMaterialPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaMaterialPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaMaterialPorId", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Sends the same key as the other PorId readers. The log label is free text that includes an
    /// accented character.
    /// </summary>
    public static DataTable ObtenerCabanaTarjetasCreditoPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaTarjetasCreditoPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Cabana Tarjetas de Crédito", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Cabana Tarjetas de Crédito", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Same single-key read. A SqlException is logged under the procedure name and any other error
    /// under the method name.
    /// </summary>
    public static DataTable ObtenerCabanaInformacionAdicionalPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaInformacionAdicionalPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaInformacionAdicionalPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaInformacionAdicionalPorId", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Same single-key read against procGetCabanaDatosEspecificosPorId. An empty table can mean no
    /// data or a logged failure.
    /// </summary>
    public static DataTable ObtenerCabanaDatosEspecificosPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaDatosEspecificosPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaDatosEspecificosPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaDatosEspecificosPorId", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Same single-key read for contacts. The id is sent as text, so SQL Server does any conversion
    /// to the procedure's type.
    /// </summary>
    public static DataTable ObtenerCabanaContactosPorId(string ServicioTuristicoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetCabanaContactosPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procGetCabanaContactosPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerCabanaContactosPorId", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable GuardarCabanaDatosEstadisticos(Int32 Cabana, DateTime dtFechaInicio,
        Int32 iCuartosTotales, Int32 iCuartos24, Int32 iCuartos46, Int32 iCuartos68, Int32 iCuartos8,
        Int32 iEmpleadosTotales, Int32 iEmpleadosAdministracion, Int32 iEmpleadosAlimentos,
        Int32 iEmpleadosUnidades, Int32 iEmpleadosOtros, Int32 usuarioId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModCabanaDatosEstadisticosPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            // A DateTime goes as SQL datetime. Values before 1753-01-01, such as
            // DateTime.MinValue, are out of range and raise an error that is logged and passed on
            // to the caller.
            cmd.Parameters.AddWithValue("@fechaInicio", dtFechaInicio);

            // Counts are passed as given. Nothing here checks that the four room bands add up to
            // @cuartosTotales; for example, a total of 10 with bands 3, 3, 2 and 1 (sum 9) is sent
            // unchanged.
            cmd.Parameters.AddWithValue("@cuartosTotales", iCuartosTotales);
            // Room bands by occupancy: 2 to 4, 4 to 6, 6 to 8, and 8 or more people.
            cmd.Parameters.AddWithValue("@cuartos24Personas", iCuartos24);
            cmd.Parameters.AddWithValue("@cuartos46Personas", iCuartos46);
            cmd.Parameters.AddWithValue("@cuartos68Personas", iCuartos68);
            cmd.Parameters.AddWithValue("@cuartos8Personas", iCuartos8);

            // Likewise, the four department counts are not compared with @empleadosTotales before
            // sending.
            cmd.Parameters.AddWithValue("@empleadosTotales", iEmpleadosTotales);
            cmd.Parameters.AddWithValue("@empleadosAdministracion", iEmpleadosAdministracion);
            cmd.Parameters.AddWithValue("@empleadosAlimentosYBebidas", iEmpleadosAlimentos);
            cmd.Parameters.AddWithValue("@empleadosUnidades", iEmpleadosUnidades);
            cmd.Parameters.AddWithValue("@empleadosOtrosdepartamentos", iEmpleadosOtros);

            // The user id is sent to the procedure with the other values; this method does nothing
            // else with it.
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            // Like the hall add and update methods, this save rethrows, so callers see SQL
            // failures.
            AgregarError("procModCabanaDatosEstadisticosPorId", ex);
            throw;
        }
        catch (Exception ex)
        {
            // A DateTime outside the SQL datetime range fails in SqlClient as a SqlTypeException,
            // not a SqlException, so it is logged under the method name here.
            AgregarError("GuardarCabanaDatosEstadisticos", ex);
            throw;
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable GuardarCabanaServiciosAdicionales(Int32 Cabana, Int32 iServicio)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddCabanaServiciosAdicionalesPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            cmd.Parameters.AddWithValue("@servicioId", iServicio);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procAddCabanaServiciosAdicionalesPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("GuardarCabanaServiciosAdicionales", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable BorrarCabanaServiciosAdicionales(Int32 Cabana)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelCabanaServiciosAdicionalesPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procDelCabanaServiciosAdicionalesPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("BorrarCabanaServiciosAdicionales", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable BorrarCabanaServiciosEnCabana(Int32 Cabana)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelCabanaServiciosEnCabanaPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procDelCabanaServiciosEnCabanaPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("BorrarCabanaServiciosEnCabana", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    /// <summary>
    /// Sends only the cabana id to procDelCabanaMaterialPorId. A failure still returns a table, so
    /// the caller cannot tell it from success by the result.
    /// </summary>
    public static DataTable BorrarCabanaMaterial(Int32 Cabana)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelCabanaMaterialPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procDelCabanaMaterialPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("BorrarCabanaMaterial", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable GuardarCabanaServiciosEnCabana(Int32 Cabana, Int32 iServicio)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddCabanaServiciosEnCabanaPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            cmd.Parameters.AddWithValue("@equipamientoId", iServicio);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procAddCabanaServiciosEnCabanaPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("GuardarCabanaServiciosEnCabana", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        return dt;
    }

    public static DataTable GuardarCabanaMaterial(Int32 Cabana, Int32 iServicio)
    {
        SqlConnection conn = new SqlConnection();
        DataTable dt = new DataTable();

        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddCabanaMaterialPorId";
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", Cabana);
            cmd.Parameters.AddWithValue("@equipamientoId", iServicio);

            SqlDataAdapter adaptador = new SqlDataAdapter(cmd);
            adaptador.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("procAddCabanaMaterialPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("GuardarCabanaMaterial", ex);
        }
        finally
        {
            if (conn.State == ConnectionState.Open)
            {
                conn.Close();
            }
        }

        // Returned even after a swallowed error, so an empty table here does not prove the link
        // was stored.
        return dt;
    }

}
