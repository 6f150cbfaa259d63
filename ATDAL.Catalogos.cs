/*
 * Static data-access methods for the admin catalogs of tourist-service categories, credit cards,
 * regions, municipalities and municipality photos, each calling one stored procedure through the
 * connection string named "cadcon". Every method has the same shape. It builds an unconnected
 * SqlConnection before the try and replaces it with a configured one. It then sets up a
 * StoredProcedure command and either fills a DataTable through SqlDataAdapter or opens the
 * connection and runs ExecuteNonQuery or ExecuteReader. Exceptions raised inside a try go to
 * AgregarError with a label, and the method returns its starting value; the finally block closes
 * any connection still open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

public static partial class ATDAL
{

    #region "Clase ServiciosTuristicosCategorias"


    /// <summary>
    /// Inserts a category with Spanish, English and French names, an icon and an order value under
    /// a service type, and returns whatever rows the insert procedure selects back. If an error is
    /// caught, the table comes back empty with no columns, so callers see the same result for a
    /// failure and for an insert that selected nothing.
    /// </summary>
    public static DataTable AgregarCategorias(string servicioEsp, string servicioIng, string servicioFra, string icono, int servTurTipoId, short orden)
    {
        // Created unconnected before the try so that the finally block can always read State. If
        // reading the "cadcon" entry fails, ConnectionStrings returns null for a missing name and
        // ToString then throws NullReferenceException, which the general catch handles.
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddServiciosTuristicosCategorias";
            cmd.Parameters.AddWithValue("@nombreEsp", servicioEsp);
            cmd.Parameters.AddWithValue("@nombreIng", servicioIng);
            cmd.Parameters.AddWithValue("@nombreFra", servicioFra);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);
            // orden is a short, so AddWithValue types this parameter as SmallInt; the other ints
            // go as Int and the strings as NVarChar.
            cmd.Parameters.AddWithValue("@orden", orden);

            // The connection is never opened explicitly here: Fill opens a closed connection,
            // reads every result row into cat and closes it again, so the finally check normally
            // finds it already closed.
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            // SqlException is caught before Exception, so database errors are reported under the
            // procedure name and anything else, such as a configuration failure, under the method
            // name.
            AgregarError("procAddServiciosTuristicosCategorias", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("AgregarCategorias", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }



    public static DataTable ObtenerTiposCategorias()
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosTiposAdminCat";
            cmd.Parameters.AddWithValue("@idioma", "ESP");

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetServiciosTuristicosTiposAdminCat", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerCategorias", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Returns the categories the procedure selects for one service type id. On a caught error the
    /// table is empty with no columns rather than null, so callers can bind it without a null
    /// check.
    /// </summary>
    public static DataTable ObtenerCategorias(int servTurTipoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosCategoriasTodos";
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetServiciosTuristicosCategoriasTodos", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerCategorias", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    public static DataTable ObtenerCategoriasPorId(int servicioId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosCategoriasPorId";
            cmd.Parameters.AddWithValue("@id", servicioId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetServiciosTuristicosCategoriasPorId", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerCategoriasPorId", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }


    /// <summary>
    /// Returns a category id for a tourist service. The value comes back through an output
    /// parameter rather than a result set, and the method returns 0 when any step inside the try
    /// fails.
    /// </summary>
    public static int ObtenerCategoriaIdPorServicioTuristico(string Id)
    {
        SqlConnection conn = new SqlConnection();
        // This conversion runs before the try, so its exceptions go straight to the caller. For
        // example, "42" gives 42 and null gives 0, but "abc" throws FormatException out of this
        // method.
        int servicioId = System.Convert.ToInt32(Id);
        int catId = 0;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = new SqlCommand("procGetCategoriaIdPorServTuristico", conn);

            cmd.CommandType = CommandType.StoredProcedure;

            // The 4-byte Int input carries the service id that was converted above.
            cmd.Parameters.Add(new SqlParameter("@id", SqlDbType.Int, 4));
            cmd.Parameters["@id"].Value = servicioId;

            // Declared as a 4-byte Int output parameter with direction Output; the procedure
            // writes the category id into it, and that id can only be read after ExecuteNonQuery
            // has returned.
            cmd.Parameters.Add(new SqlParameter("@categoriaId", SqlDbType.Int, 4, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "CategoriaId", DataRowVersion.Default, null));
            cmd.Parameters["@categoriaId"].Value = 0;

            cmd.UpdatedRowSource = UpdateRowSource.OutputParameters;

            // Unlike the adapter-based methods, ExecuteNonQuery needs an open connection, so it is
            // opened here; the State check avoids opening a connection twice.
            if (conn.State == ConnectionState.Closed) conn.Open();

            cmd.ExecuteNonQuery();

            // The cast unboxes an Int32. If the procedure leaves the output NULL, the value is
            // DBNull, the cast throws InvalidCastException and the general catch leaves catId at
            // 0.
            catId = (int)cmd.Parameters["@categoriaId"].Value;

            // Returning from inside the try still runs the finally block, which closes the
            // connection opened above.
            return catId;

        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetCategoriaIdPorServTuristico", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("procGetCategoriaIdPorServTuristico", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        // Reached only after one of the catches has run, so this returns the starting value of 0.
        return catId;
    }

    /// <summary>
    /// Deletes a category and reports success only when exactly one row is affected. A count of 1
    /// gives true; 0 (no matching id) or 2 give false, and so does a caught exception, because res
    /// starts false.
    /// </summary>
    public static bool BorrarCategorias(int servicioId)
    {
        SqlConnection conn = new SqlConnection();
        bool res = false;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelServiciosTuristicosCategorias";
            cmd.Parameters.AddWithValue("@id", servicioId);

            conn.Open();
            // If the procedure turns off row counts with SET NOCOUNT ON, ExecuteNonQuery returns
            // -1 and this comparison gives false even though the delete ran.
            res = (cmd.ExecuteNonQuery() == 1);
            // On success the connection is closed here. The finally check still covers the case
            // where ExecuteNonQuery throws after Open.
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procDelServiciosTuristicosCategorias", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("BorrarCategorias", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return res;
    }

    /// <summary>
    /// True when the check procedure's first column in the first row is above zero; an empty
    /// result or a zero count gives false, and any error gives true, so a failed check reads as
    /// "in use".
    /// </summary>
    public static bool SeUsaCategoria(int categoriaId)
    {
        SqlConnection conn = new SqlConnection();
        // Every catch leaves res untouched, so only the assignment after the reader has been read
        // can turn it false.
        bool res = true;
        try
        {
            int resultado = 0;
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procVerificarServiciosTuristicosCategorias";
            cmd.Parameters.AddWithValue("@id", categoriaId);
            conn.Open();
            // Only the first column of the first row is looked at; any further rows, columns or
            // result sets are ignored.
            SqlDataReader drResult = cmd.ExecuteReader();
            if (drResult.HasRows)
            {
                drResult.Read();
                // Convert.ToInt32 throws on DBNull, which lands in the general catch and leaves
                // the result true.
                resultado = System.Convert.ToInt32(drResult[0]);
            }
            // With no rows, resultado stays 0. For example, a count of 3 gives true and a count of
            // 0 gives false.
            res = (resultado > 0);
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procDelServiciosTuristicosCategorias", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("VerificarCategorias", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return res;
    }

    #endregion




    #region "Clase TarjetasCredito"

    /// <summary>
    /// Sends the card id and a new name to the modify procedure and returns any rows it selects. An
    /// empty table means either that the procedure selected nothing or that an error was caught.
    /// </summary>
    public static DataTable GuardarTarjetasCredito(int tarjetaCreditoId, string nombre)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = conn.CreateCommand();

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModTarjetasCredito";
            cmd.Parameters.AddWithValue("@id", tarjetaCreditoId);
            cmd.Parameters.AddWithValue("@nombre", nombre);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);

        }

        catch (SqlException sqlExc)
        {
            AgregarError("procModTarjetasCredito", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("GuardarTarjetasCredito", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        return cat;
    }

    /// <summary>
    /// Inserts a card by name alone and returns any rows the insert procedure selects; a caught
    /// error yields an empty table.
    /// </summary>
    public static DataTable AgregarTarjetasCredito(string nombre)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddTarjetasCredito";
            cmd.Parameters.AddWithValue("@nombre", nombre);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);

        }

        catch (SqlException sqlExc)
        {
            AgregarError("procAddTarjetasCredito", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("AgregarTarjetasCredito", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }


    /// <summary>
    /// Fetches the full card list with no parameters; the single Fill call both opens and closes
    /// the connection.
    /// </summary>
    public static DataTable ObtenerTarjetasCredito()
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetTarjetasCredito";

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetTarjetasCredito", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerTarjetasCredito", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Reads the rows matching one card id; an id with no match and a caught error both yield a
    /// table with no rows.
    /// </summary>
    public static DataTable ObtenerTarjetasCreditoPorId(int tarjetaCreditoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetTarjetasCreditoPorId";
            cmd.Parameters.AddWithValue("@id", tarjetaCreditoId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetTarjetasCreditoPorId", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerTarjetasCreditoPorId", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Follows the same exactly-one-row rule as BorrarCategorias: true only when ExecuteNonQuery
    /// reports 1, and false on any other count or any caught exception.
    /// </summary>
    public static bool BorrarTarjetasCredito(int tarjetaCreditoId)
    {
        SqlConnection conn = new SqlConnection();
        bool res = false;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelTarjetasCredito";
            cmd.Parameters.AddWithValue("@id", tarjetaCreditoId);

            conn.Open();
            res = (cmd.ExecuteNonQuery() == 1);
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procDelTarjetasCredito", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("BorrarTarjetasCredito", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return res;
    }

    /// <summary>
    /// True when any tourist service still references this card, judged from the first column of
    /// the first row being above zero; a failed query returns true.
    /// </summary>
    public static bool SeUsaTarjetaCredito(int tarjetaCreditoId)
    {
        SqlConnection conn = new SqlConnection();
        // Starting at true, and never being reset by the catches, is what turns a failed check
        // into "in use".
        bool res = true;
        try
        {
            int resultado = 0;
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procVerificarServiciosTuristicosTarjetasCredito";
            cmd.Parameters.AddWithValue("@id", tarjetaCreditoId);
            conn.Open();
            SqlDataReader drResult = cmd.ExecuteReader();
            // When the reader has no rows, resultado stays 0 and the card counts as unused.
            if (drResult.HasRows)
            {
                drResult.Read();
                // For example, a first column of 2 gives true and 0 gives false. A NULL makes
                // Convert.ToInt32 throw, and the general catch then leaves the result at true.
                resultado = System.Convert.ToInt32(drResult[0]);
            }
            res = (resultado > 0);
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procVerificarServiciosTuristicosTarjetasCredito", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("VerificarTarjetaCredito", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        return res;
    }

    #endregion



    #region "Clase Regiones"

    public static DataTable GuardarRegiones(int regionId, string regionEsp, string regionIng, string regionFra, string cuadro, string mapa)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = conn.CreateCommand();

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModRegiones";
            cmd.Parameters.AddWithValue("@id", regionId);
            cmd.Parameters.AddWithValue("@nombreEsp", regionEsp);
            cmd.Parameters.AddWithValue("@nombreIng", regionIng);
            cmd.Parameters.AddWithValue("@nombreFra", regionFra);
            // The cuadro argument is passed under the name @imgcuadro, here and in
            // AgregarRegiones.
            cmd.Parameters.AddWithValue("@imgcuadro", cuadro);
            cmd.Parameters.AddWithValue("@mapa", mapa);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procModRegiones", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("GuardarRegiones", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        return cat;
    }

    /// <summary>
    /// Takes the same values as GuardarRegiones except the id and passes them to the insert
    /// procedure; any rows it selects come back in the table.
    /// </summary>
    public static DataTable AgregarRegiones(string regionEsp, string regionIng, string regionFra, string cuadro, string mapa)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddRegiones";
            cmd.Parameters.AddWithValue("@nombreEsp", regionEsp);
            cmd.Parameters.AddWithValue("@nombreIng", regionIng);
            cmd.Parameters.AddWithValue("@nombreFra", regionFra);
            cmd.Parameters.AddWithValue("@imgcuadro", cuadro);
            cmd.Parameters.AddWithValue("@mapa", mapa);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);

        }

        catch (SqlException sqlExc)
        {
            AgregarError("procAddRegiones", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("AgregarRegiones", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        return cat;
    }


    /// <summary>
    /// Lists regions through the admin-catalog procedure with no parameters; on error the table is
    /// empty.
    /// </summary>
    public static DataTable ObtenerRegiones()
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetRegionesAdminCat";

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetRegionesAdminCat", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerRegiones", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Reads the rows matching one region id into a table, which is empty on no match or on a
    /// caught error.
    /// </summary>
    public static DataTable ObtenerRegionesPorId(int regionId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetRegionesPorId";
            cmd.Parameters.AddWithValue("@id", regionId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetRegionesPorId", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerRegionesPorId", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Returns false both when the affected count is not exactly 1 and when the delete throws,
    /// because the catches leave res at false. Callers cannot tell these cases apart from the
    /// return value.
    /// </summary>
    public static bool BorrarRegiones(int regionId)
    {
        SqlConnection conn = new SqlConnection();
        bool res = false;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelRegiones";
            cmd.Parameters.AddWithValue("@id", regionId);

            conn.Open();
            res = (cmd.ExecuteNonQuery() == 1);
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procDelRegiones", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("BorrarRegiones", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return res;
    }

    #endregion





    #region "Clase Municipios"


    /// <summary>
    /// Sends the municipality id, name, owning regionId and two map values to the modify procedure,
    /// and returns the rows it selects.
    /// </summary>
    public static DataTable GuardarMunicipios(int municipioId, string municipio, int regionId, string mapa1, string mapa2)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = conn.CreateCommand();

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModMunicipios";
            cmd.Parameters.AddWithValue("@id", municipioId);
            cmd.Parameters.AddWithValue("@nombre", municipio);
            cmd.Parameters.AddWithValue("@regionId", regionId);
            cmd.Parameters.AddWithValue("@mapa1", mapa1);
            cmd.Parameters.AddWithValue("@mapa2", mapa2);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procModMunicipios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("GuardarMunicipios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        return cat;
    }

    /// <summary>
    /// Inserts a municipality under regionId with its name and two map values; it has the same
    /// parameters as GuardarMunicipios except the id.
    /// </summary>
    public static DataTable AgregarMunicipios(string municipio, int regionId, string mapa1, string mapa2)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddMunicipios";
            cmd.Parameters.AddWithValue("@nombre", municipio);
            cmd.Parameters.AddWithValue("@regionId", regionId);
            cmd.Parameters.AddWithValue("@mapa1", mapa1);
            cmd.Parameters.AddWithValue("@mapa2", mapa2);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);

        }

        catch (SqlException sqlExc)
        {
            AgregarError("procAddMunicipios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("AgregarMunicipios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }


    /// <summary>
    /// Lists the municipalities the procedure selects for one region id.
    /// </summary>
    public static DataTable ObtenerMunicipios(int regionId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMunicipios";
            cmd.Parameters.AddWithValue("@regionid", regionId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetMunicipios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerMunicipios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Reads the rows matching one municipality id into a table, which is empty on no match or on a
    /// caught error.
    /// </summary>
    public static DataTable ObtenerMunicipiosPorId(int municipioId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable cat = new DataTable();
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMunicipiosPorId";
            cmd.Parameters.AddWithValue("@id", municipioId);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(cat);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procGetMunicipiosPorId", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("ObtenerMunicipiosPorId", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return cat;
    }

    /// <summary>
    /// Deletes a municipality; the result is true only for an affected count of exactly 1.
    /// </summary>
    public static bool BorrarMunicipios(int municipioId)
    {
        SqlConnection conn = new SqlConnection();
        bool res = false;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelMunicipios";
            cmd.Parameters.AddWithValue("@id", municipioId);

            conn.Open();
            res = (cmd.ExecuteNonQuery() == 1);
            conn.Close();
        }

        catch (SqlException sqlExc)
        {
            AgregarError("procDelMunicipios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("BorrarMunicipios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return res;
    }


    #endregion


    #region CatFotos
    /// <summary>
    /// Takes the municipality id as a string. AddWithValue therefore sends it as NVarChar text, and
    /// any conversion to the procedure's declared type happens on the server.
    /// </summary>
    public static DataTable ObtenerFotosPorMunicipioId(string municipioId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable fotos = new DataTable();
        try
        {
            conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMunicipiosFotos";
            cmd.Parameters.AddWithValue("@municipioId", municipioId);


            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(fotos);
        }

        catch (SqlException sqlExc)
        {
            // Both catches in this method report under the same label, which
            // ObtenerMunicipioFotosPorFotoId also uses.
            AgregarError("Obtener Foto Directorios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("Obtener Foto Directorios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return fotos;
    }


    /// <summary>
    /// Reads the rows for one photo id, which is also passed as a string; on error the table is
    /// empty.
    /// </summary>
    public static DataTable ObtenerMunicipioFotosPorFotoId(string fotoId)
    {
        SqlConnection conn = new SqlConnection();
        DataTable fotos = new DataTable();
        try
        {
            conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetMunicipiosFotosPorId";
            cmd.Parameters.AddWithValue("@id", fotoId);


            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(fotos);
        }

        catch (SqlException sqlExc)
        {
            AgregarError("Obtener Foto Directorios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("Obtener Foto Directorios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }
        return fotos;
    }

    /// <summary>
    /// Adds a photo for a municipality with a default flag and descriptions in three languages.
    /// Unlike the other insert methods it returns a bool rather than a table, so any rows the
    /// procedure selects are not returned.
    /// </summary>
    public static bool AgregarFotoMunicipio(string municipioId, string foto, bool predeterminada, string descEsp, string descIng, string descFra)
    {
        SqlConnection conn = new SqlConnection();
        bool res = false;
        try
        {
            conn = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());

            SqlCommand cmd;
            cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddMunicipiosFotos";
            cmd.Parameters.AddWithValue("@municipioId", municipioId);
            cmd.Parameters.AddWithValue("@foto", foto);
            // AddWithValue maps the bool to a SQL bit parameter.
            cmd.Parameters.AddWithValue("@predeterminada", predeterminada);
            cmd.Parameters.AddWithValue("@descripcionEsp", descEsp);
            cmd.Parameters.AddWithValue("@descripcionIng", descIng);
            cmd.Parameters.AddWithValue("@descripcionFra", descFra);

            // The connection is opened explicitly here because ExecuteNonQuery, unlike Fill, does
            // not open it itself.
            conn.Open();
            // Success means exactly one affected row. A procedure that suppresses counts gives -1
            // and therefore false.
            res = (cmd.ExecuteNonQuery() == 1);
            conn.Close();

        }

        catch (SqlException sqlExc)
        {
            AgregarError("Agregar Foto Municipios", sqlExc);
        }

        catch (Exception exc)
        {
            AgregarError("Agregar Foto Municipios", exc);
        }

        finally
        {
            if (conn.State == ConnectionState.Open) conn.Close();
        }

        // res stays false when either catch ran, so a failed insert and a count other than 1 both
        // give false.
        return res;
    }

    #endregion

}
