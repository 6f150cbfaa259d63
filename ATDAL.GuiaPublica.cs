/*
 * Exposes stored procedures of the SQL Server database named by the "cadcon" connection string as
 * static methods of the partial class ATDAL. Each database method builds a fresh SqlConnection and
 * a stored-procedure SqlCommand, binds its arguments with AddWithValue, then either turns
 * ExecuteNonQuery's affected-row count into a bool or lets a SqlDataAdapter fill a new DataTable
 * for the caller. Exceptions are caught, passed with a label to AgregarError and replaced by false
 * or by the DataTable as it stood, instead of being rethrown. The methods keep no shared fields,
 * so they can be called in any order; SplitIntoDataTable only reshapes a delimited string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

public static partial class ATDAL
{
    /// <summary>
    /// Runs procModMunicipiosFotos with a photo id and a municipality id and reports success only
    /// when the procedure says exactly one row changed. Both ids travel as strings, so AddWithValue
    /// sends them as NVarChar, and any conversion to the procedure's declared parameter types
    /// happens on the server.
    /// </summary>
    public static bool HacerFotoMunicipioPredeterminada(
           string fotoId, string municipioId)
    {
        // This placeholder connection has no connection string and is never opened; it exists so
        // that con is not null in the finally block if building the real connection below throws.
        SqlConnection con = new SqlConnection();

        bool ret = false;
        try
        {
            // The connection string is read from configuration on every call; if the "cadcon"
            // entry is missing, the indexer yields null and ToString throws a
            // NullReferenceException, which the general catch turns into a false result.
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procModMunicipiosFotos";
            com.Parameters.AddWithValue("@id", fotoId);
            com.Parameters.AddWithValue("@municipioId", municipioId);
            // ExecuteNonQuery needs an open connection, so the connection is opened here, after
            // all parameters are bound and just before execution.
            con.Open();
            // ExecuteNonQuery returns the rows the procedure reports as affected: 1 gives true,
            // while 0, 2 or -1 (the value seen when the procedure suppresses row counts) all give
            // false.
            ret = com.ExecuteNonQuery() == 1;
            // Closing here releases the connection on the success path; the finally block covers
            // paths where an exception skipped this line.
            con.Close();
        }
        catch (SqlException sqlEx)
        {
            // The SqlException clause must come before the general Exception clause, which would
            // otherwise catch it first; both log under the same label and leave ret at false.
            AgregarError("Foto predeterminada Municipio", sqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("Foto predeterminada Municipio", ex);
        }
        finally
        {
            // Checking State avoids acting on the placeholder connection or on one already closed
            // at the end of the try block.
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        // A false result merges two cases, a caught error and a row count other than one, so
        // callers cannot tell which happened from the value alone.
        return ret;
    }

    /// <summary>
    /// Deletes one municipality photo through procDelMunicipiosFotos, following the same open,
    /// execute, compare-to-one and close sequence as the method above.
    /// </summary>
    public static bool BorrarFotoMunicipio(
            string fotoId)
    {
        SqlConnection con = new SqlConnection();

        bool ret = false;
        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procDelMunicipiosFotos";
            com.Parameters.AddWithValue("@id", fotoId);
            con.Open();
            // Deleting an id that matches no row reports 0 and returns false, just like a failed
            // call; true means exactly one row went away.
            ret = com.ExecuteNonQuery() == 1;
            con.Close();
        }
        catch (SqlException sqlEx)
        {
            // The label passed here is what identifies this operation in whatever AgregarError
            // records.
            AgregarError("Borrar Foto Municipio", sqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Foto Municipio", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return ret;
    }


    /// <summary>
    /// Obtiene los detalles de un tipo de servicio turístico
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosTiposPorId(string id, string idioma)
    {
        // Same placeholder pattern as in the write methods: con must be non-null when the finally
        // block checks its State.
        SqlConnection con = new SqlConnection();

        // The table is created before the try so the caller always receives a non-null DataTable;
        // on failure it is returned as it stood, so callers should test Rows.Count rather than
        // null.
        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosTiposPorId";
            com.Parameters.AddWithValue("@id", id);
            com.Parameters.AddWithValue("@idioma", idioma);
            // Fill opens a closed connection itself and closes it again when done, which is why
            // this method never calls Open; the finally check therefore usually finds the
            // connection already closed.
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            // The same label string appears in several unrelated methods here, so log entries
            // cannot be traced to a single method by label alone.
            AgregarError("WEBLugaresLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBLugaresLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }

    /// <summary>
    ///Obtiene todos los tipos de servicios turisticos
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosTiposTodos(string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosTiposTodos";
            // The language value is passed through unchanged; which codes yield rows is decided by
            // the procedure, and an unknown code most likely just fills no rows rather than
            // failing.
            com.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            // Fill creates the table's columns from the procedure's result set, so the column
            // names and types callers read come from the database, not from this code.
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBLugaresLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBLugaresLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }

    /// <summary>
    /// Obtiene todas las regiones
    /// </summary>
    public static DataTable WEBGetRegionesTodas(string idioma, int servTurTipoId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetRegionesTodas";
            // Only the language code is bound; the result depends on nothing else passed to this
            // method.
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            // An empty label is passed here and in most methods below, so AgregarError receives
            // only the exception to describe the failure.
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene todos los municipios de una region
    /// </summary>
    public static DataTable WEBGetMunicipiosPorRegion(string regionId, int servTurTipoId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            // The parameter is added before CommandType and CommandText are set; the order does
            // not matter because nothing is sent to the server until Fill runs.
            com.Parameters.AddWithValue("@regionId", regionId);
            com.CommandType = CommandType.StoredProcedure;
            // No language parameter is bound for this procedure, unlike the other list methods
            // here.
            com.CommandText = "procWEBGetMunicipiosPorRegion";

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBLugaresLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBLugaresLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene todas las zonas de una region
    /// </summary>
    public static DataTable WEBGetZonasPorRegion(string regionId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetZonasPorRegion";
            // Region and language are both bound by name, so the procedure matches them to its own
            // parameters regardless of the order they are added in.
            com.Parameters.AddWithValue("@regionId", regionId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene todas las categorias de acuerdo al tipo de servicio
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosCategoriasPorTipoServicio(string servTurTipoId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosCategoriasPorTipoServicio";
            // The service type id is a string here, while WEBGetTipoServicio takes an int id; the
            // text is sent as NVarChar, and if the procedure declares an integer, a non-numeric
            // value fails on the server, the SqlException is caught and an empty table is
            // returned.
            com.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
   /// Obtiene todos los listados por tipo
   /// </summary>
    public static DataTable WEBGetServiciosTuristicos(string tipoServicio,
              string regionId, string municipioId,
              string zonaId, string categoriaId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicos";
            // All six filters are strings passed as given; with AddWithValue, a null argument
            // leaves the parameter without a value, so SqlClient omits it and the procedure either
            // uses its default for it or raises an error that ends up caught below.
            com.Parameters.AddWithValue("@servTurTipoId", tipoServicio);
            com.Parameters.AddWithValue("@regionId", regionId);
            com.Parameters.AddWithValue("@municipioId", municipioId);
            com.Parameters.AddWithValue("@zonaId", zonaId);
            com.Parameters.AddWithValue("@categoriaId", categoriaId);
            // Language is bound last, but position is irrelevant because stored-procedure
            // parameters are matched by name.
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }



    /// <summary>
    /// Obtiene el tipo de servicio
    /// </summary>
    public static DataTable WEBGetTipoServicio(int servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetTipoServicioTuristicoPorST";
            // Because servTurId is an int, AddWithValue infers SqlDbType.Int here instead of
            // NVarChar.
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }



    /// <summary>
    /// Obtiene los detalles del servicio turistico
    /// </summary>
    public static DataTable WEBGetServicioTuristicoDetalle(string servTurId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServicioTuristicoDetallePorST";
            // The service id and language are passed as strings; the procedure decides how many
            // rows describe one service.
            com.Parameters.AddWithValue("@servTurId", servTurId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            // Callers reading Rows[0] must check Rows.Count first, since a failed call and an
            // unknown id both leave the table empty.
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene las fotos de un servicio turistico
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosFotosPorST(string servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosFotosPorST";
            // Only the service id is bound; this photo list takes no language code.
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene los servicios
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosServiciosPorST(string servTurId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // The procedure name differs in wording from the method name, which matters when
            // searching the database for the procedure this method calls.
            com.CommandText = "procWEBGetServicioTuristicoServiciosPorST";
            com.Parameters.AddWithValue("@servTurId", servTurId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            // The returned table holds whatever rows the procedure produced for this service id
            // and language, or no rows if the call failed.
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene el equipamiento de un servicio turístico por su id
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosEquipamientoPorST(string servTurId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // Follows the same shape as the other per-service lookups: service id plus language
            // code, filled into a fresh table.
            com.CommandText = "procWEBGetServiciosTuristicosEquipamientoPorST";
            com.Parameters.AddWithValue("@servTurId", servTurId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Devuelve los Servicios por Servicio turistico
    /// </summary>
    public static DataTable WEBGetServiciosEnHostalPorST(string servTurId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // Same service-id and language binding as the equipment lookup above, pointed at a
            // different procedure.
            com.CommandText = "procWEBGetServiciosEnHostalPorST";
            com.Parameters.AddWithValue("@servTurId", servTurId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene una tabla con las tarjetas de credito de un servicio turistico
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosTarjetasCreditoPorST(string servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosTarjetasCreditoPorST";
            // No language parameter is sent; the card list depends only on the service id.
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene un registro con el estadistico del servicio hotel
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosEstadisticasHotelPorST(string servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosEstadisticasHotelPorST";
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            // Any number of rows the procedure returns is kept as is; nothing here limits the
            // table to one row.
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene la información estadística de un servicio cabaña
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosEstadisticasCabanaPorST(string servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetServiciosTuristicosEstadisticasCabanaPorST";
            // Matches the hotel statistics method in shape, differing only in the procedure name
            // it calls.
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene la información de los Salones del servicio hotel por el ID del servicio turistico
    /// </summary>
    public static DataTable WEBGetServiciosTuristicosSalonesHotelPorST(string servTurId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // The procedure name lacks the word Hotel that the method name carries; the method
            // passes only the service id.
            com.CommandText = "procWEBGetServiciosTuristicosSalonesPorST";
            com.Parameters.AddWithValue("@servTurId", servTurId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            // Unlike most methods here, the two catch clauses log different labels: the procedure
            // name for SQL errors and the method name for any other exception.
            AgregarError("procWEBGetServiciosTuristicosSalonesPorST", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBGetServiciosTuristicosSalonesHotelPorST", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Obtiene todos los lugares de acuerdo a sus opciones de diversion
    /// </summary>
    public static DataTable WEBGetLugaresOpcionesDiversionPorOD(string opcionDiversionId, 
                                                 string idioma, string municipioId, 
                                                 string regionId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetLugaresOpcionesDiversionPorOD";
            // Four filters are bound by name; each string goes through as NVarChar, and a null one
            // leaves its parameter unsupplied as described for WEBGetServiciosTuristicos.
            com.Parameters.AddWithValue("@opcionDiversionId", opcionDiversionId);
            com.Parameters.AddWithValue("@idioma", idioma);
            com.Parameters.AddWithValue("@municipioId", municipioId);
            com.Parameters.AddWithValue("@regionId", regionId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);

        }
        catch (SqlException SqlEx)
        {
            // The label shown here is shared with the other entertainment-option list methods that
            // follow.
            AgregarError("WEBOpcionesDiversionLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Devuelve una opcion de diversion por su id
    /// </summary>

    public static DataTable WEBGetOpcionesDiversionPorId(string opcionDiversionId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetOpcionesDiversionPorId";
            // The procedure's parameter is named @id, not @opcionDiversionId, so the C# argument
            // name and the bound name differ.
            com.Parameters.AddWithValue("@id", opcionDiversionId);
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBOpcionesDiversionLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Devuelve todas opciones de diversion
    /// </summary>

    public static DataTable WEBGetOpcionesDiversionTodas(string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetOpcionesDiversionTodas";
            // Only the language code is sent, so every call with the same code asks the procedure
            // for the same full list.
            com.Parameters.AddWithValue("@idioma", idioma);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBOpcionesDiversionLista", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }


    /// <summary>
    /// Split a string by a character to a datatable
    /// </summary>
    public static DataTable SplitIntoDataTable(String cadena, char caracter)
    {
        // There is no try block here: a null cadena throws a NullReferenceException straight to
        // the caller. Split keeps empty pieces, so consecutive separators produce empty elements
        // that the length check below drops.
        String[] elementos = cadena.Split(caracter);
        // The table is named "Items" and gets a single string column "item";
        // Type.GetType("System.String") resolves to the same type as typeof(string).
        DataTable dt = new DataTable("Items");
        dt.Columns.Add("item", Type.GetType("System.String"));
        DataRow row;
        foreach (String elemento in elementos)
        {
            // Pieces of length 0 or 1 are skipped, and no trimming is done: splitting "a;bc;;de"
            // on ';' gives "a", "bc", "" and "de", and only "bc" and "de" become rows.
            if (elemento.Length > 1)
            {
                row = dt.NewRow();
                // Each kept piece gets a bullet and a space prepended, so "bc" is stored as "•
                // bc"; a piece with leading spaces keeps them after the bullet.
                row[0] = "• " + elemento;
                dt.Rows.Add(row);
            }
        }
        return dt;
    }


    /// <summary>
    /// Obtiene los tipos de opciones de diversion por el lugar_Diversion id
    /// </summary>
    public static DataTable WEBGetLugaresOpcionesDiversionPorId(string lugarOpcionDiversionId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetLugaresOpcionesDiversionPorId";
            // Language is added before the place id, unlike the parameter order of the method
            // signature; binding is by name, so this has no effect on the call.
            com.Parameters.AddWithValue("@idioma", idioma);
            com.Parameters.AddWithValue("@lugarOpcionDiversionId", lugarOpcionDiversionId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBOpcionesDiversionDetalle", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionDetalle", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }

    /// <summary>
    /// Obtiene ADICIONAL los tipos de opciones de diversion por el lugar_Diversion id
    /// </summary>
    public static DataTable WEBGetAdicionalOpcionesDiversionPorId(string lugarOpcionDiversionId, string idioma)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // Differs from the method above only in the procedure it calls; the same two
            // parameters are bound by name.
            com.CommandText = "procWEBGetAdicionalOpcionesDiversionPorId";
            com.Parameters.AddWithValue("@idioma", idioma);
            com.Parameters.AddWithValue("@lugarOpcionDiversionId", lugarOpcionDiversionId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBOpcionesDiversionDetalle", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionDetalle", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }

    /// <summary>
    /// Obtiene las fotos de acuerdo a las opciones de diversion
    /// </summary>
    public static DataTable WEBGetLugaresOpcionesDiversionFotosPorLODid(string lugarOpcionDiversionId)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            com.CommandText = "procWEBGetLugaresOpcionesDiversionFotosPorLODid";
            // Only the place-option id is bound; photos are not filtered by language.
            com.Parameters.AddWithValue("@lugarOpcionDiversionId", lugarOpcionDiversionId);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            adapter.Fill(dt);
        }
        catch (SqlException SqlEx)
        {
            AgregarError("WEBOpcionesDiversionDetalle", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("WEBOpcionesDiversionDetalle", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }



    /// <summary>
    /// Valida si un usuario es valido
    /// </summary>
    public static DataTable ObtenerPorUsuarioContrasena(string usuario, string contraseña)
    {
        SqlConnection con = new SqlConnection();

        DataTable dt = new DataTable();

        try
        {
            con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand com = con.CreateCommand();
            com.CommandType = CommandType.StoredProcedure;
            // Both credentials are passed to the stored procedure as given; nothing in this method
            // checks or changes them.
            com.CommandText = "procUsuariosObtenerPorUsuarioContrasena";
            com.Parameters.AddWithValue("@usuario", usuario);
            // The parameter name is written without the ñ that the C# argument uses; it must match
            // the procedure's own parameter name exactly.
            com.Parameters.AddWithValue("@contrasena", contraseña);

            SqlDataAdapter adapter = new SqlDataAdapter(com);
            // Whether the credentials match is decided entirely by the rows the procedure returns;
            // a failed call also yields an empty table, so callers that treat an empty result as a
            // rejected login will treat database errors the same way.
            adapter.Fill(dt);

        }
        catch (SqlException SqlEx)
        {
            AgregarError("Obtener Usuario Conexion", SqlEx);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener Usuario Conexion", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open)
                con.Close();
        }
        return dt;
    }
}
