/*
 * Static data-access methods that each run one SQL Server stored procedure. They cover lugar OD
 * records, photos for three kinds of owner (OD, lugar OD and ST), hotel salones, and several hotel
 * lookups. Every method opens its own connection from the "cadcon" connection string and binds
 * parameters by name. Readers fill a DataTable; writers run ExecuteNonQuery and report success
 * only when exactly one row was affected. On failure, a label and the exception go to
 * AgregarError. Most methods then return an empty table or false, but AgregarHotelSalones and
 * GuardarHotelSalones rethrow, so callers must treat those two differently.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public static partial class ATDAL
{
    /// <summary>
    /// Returns the rows procGetLugarODPorId yields for one id in the given language. The table is
    /// created before the try, so on any failure the caller gets an empty DataTable with no columns
    /// rather than null, and an unknown id also gives zero rows; check Rows.Count before reading
    /// row 0.
    /// </summary>
    public static DataTable ObtenerLugarODPorId(int lugarODId, string idioma)
    {
        // Starting with an unconfigured connection keeps conexion non-null in the finally block
        // even when reading the connection string or the real constructor throws; that placeholder
        // stays Closed, so the finally then does nothing.
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            // If the configuration has no "cadcon" entry, the indexer returns null and ToString
            // throws NullReferenceException, which is handled by the general catch below and ends
            // in an empty table.
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            // StoredProcedure makes CommandText a procedure name and sends parameters by name, so
            // the order of the AddWithValue calls does not matter but every name must match the
            // procedure's declaration.
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetLugarODPorId";
            comando.Parameters.AddWithValue("@id", lugarODId);
            comando.Parameters.AddWithValue("@idioma", idioma);
            // The connection is never opened here because SqlDataAdapter.Fill opens a closed
            // connection itself and puts it back to Closed when done; after a normal Fill the
            // finally check finds nothing to close.
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);
                            
        }
        catch (SqlException ex)
        {
            // Both catch blocks pass the same label to AgregarError and then continue to the
            // return, so a failure before Fill reaches the caller as an empty table instead of an
            // exception.
            AgregarError("Obtener lugar OD por ID", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener lugar OD por ID", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Inserts a lugar OD record through procAddLugarOD with sixteen named values. Any exception is
    /// passed to AgregarError and turned into false, so a false result can mean either a database
    /// error or a row count other than one.
    /// </summary>
    public static bool AgregarLugarOD(int lugarId, int opciondiversionId, string slogan, string descripcion, string actividad,
                                      string tipo, string temporada, string dificultad, string distancia, string duracion, string requerimientos, 
                                      string horarios, string idioma, int usuarioId, bool activo, int orden)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procAddLugarOD";
            // AddWithValue infers each SQL type from the .NET value: int as int, string as
            // nvarchar, bool as bit. A null string produces a parameter whose Value is null, which
            // is not the same as DBNull.Value.
            comando.Parameters.AddWithValue("@lugarId", lugarId);
            comando.Parameters.AddWithValue("@opciondiversionId", opciondiversionId );
            comando.Parameters.AddWithValue("@slogan", slogan);
            comando.Parameters.AddWithValue("@descripcion", descripcion);
            comando.Parameters.AddWithValue("@actividad", actividad);
            comando.Parameters.AddWithValue("@tipo", tipo);
            comando.Parameters.AddWithValue("@temporada", temporada);
            comando.Parameters.AddWithValue("@dificultad", dificultad);
            comando.Parameters.AddWithValue("@distancia", distancia);
            comando.Parameters.AddWithValue("@duracion", duracion);
            comando.Parameters.AddWithValue("@requerimientos", requerimientos);
            comando.Parameters.AddWithValue("@horarios", horarios);
            comando.Parameters.AddWithValue("@idioma", idioma);
            comando.Parameters.AddWithValue("@usuarioId", usuarioId);
            comando.Parameters.AddWithValue("@activo", activo);
            comando.Parameters.AddWithValue("@orden", orden);
            // ExecuteNonQuery, unlike Fill, needs an already open connection, so Open must come
            // before it.
            conexion.Open();
            // ExecuteNonQuery returns the rows affected, or -1 when the server reports no count.
            // Comparing with 1 means a procedure that reports -1, or that touches two rows, yields
            // false even if it saved data.
            resultado = (comando.ExecuteNonQuery() == 1);
            // This Close covers the success path; the finally repeats the check for the path where
            // ExecuteNonQuery throws after Open and leaves the connection open.
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Lugar OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Lugar OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    public static bool ActualizarLugarOD(int lugarODId, int lugarId, int opciondiversionId, string slogan, string descripcion, string actividad,
                                     string tipo, string temporada, string dificultad, string distancia, string duracion, string requerimientos,
                                     string horarios, string idioma, int usuarioId, bool activo, int orden)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procModLugarOD";
            comando.Parameters.AddWithValue("@id", lugarODId);
            comando.Parameters.AddWithValue("@lugarId", lugarId);
            comando.Parameters.AddWithValue("@opciondiversionId", opciondiversionId);
            comando.Parameters.AddWithValue("@slogan", slogan);
            comando.Parameters.AddWithValue("@descripcion", descripcion);
            comando.Parameters.AddWithValue("@actividad", actividad);
            comando.Parameters.AddWithValue("@tipo", tipo);
            comando.Parameters.AddWithValue("@temporada", temporada);
            comando.Parameters.AddWithValue("@dificultad", dificultad);
            comando.Parameters.AddWithValue("@distancia", distancia);
            comando.Parameters.AddWithValue("@duracion", duracion);
            comando.Parameters.AddWithValue("@requerimientos", requerimientos);
            comando.Parameters.AddWithValue("@horarios", horarios);
            comando.Parameters.AddWithValue("@idioma", idioma);
            comando.Parameters.AddWithValue("@usuarioId", usuarioId);
            comando.Parameters.AddWithValue("@activo", activo);
            comando.Parameters.AddWithValue("@orden", orden);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Modificar Lugar OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Modificar Lugar OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Deletes a lugar OD by id through procDelLugarOD. If the procedure reports its count, an
    /// unknown id affects zero rows and returns false, and deleting the same id twice returns true
    /// and then false.
    /// </summary>
    public static bool BorrarLugarOD(int lugarODId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procDelLugarOD";
            comando.Parameters.AddWithValue("@id", lugarODId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Lugar OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Lugar OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Runs procGetOpcionesDiversionTodasActivo with a search text and language, so the columns
    /// returned are whatever that procedure selects, not those of procGetLugarODPorId. A null
    /// textoBusqueda is bound as a null parameter value, not as DBNull.Value.
    /// </summary>
    public static DataTable ObtenerLugarODTodos(string textoBusqueda, string idioma)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetOpcionesDiversionTodasActivo";
            comando.Parameters.AddWithValue("@textoBusqueda", textoBusqueda);
            comando.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("Obtener lugar OD ", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener lugar OD ", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Reads the photos of one OD. The id arrives as a string and is bound as nvarchar. If the
    /// procedure declares a numeric parameter, a non-numeric string fails conversion on the server,
    /// raising a SqlException that ends in an empty table.
    /// </summary>
    public static DataTable ObtenerFotosPorODId(string ODId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetOpcionesDiversionFotos";
            // The three photo readers differ only in procedure name and parameter name; the owner
            // id here goes to @opciondiversionId.
            comando.Parameters.AddWithValue("@opciondiversionId", ODId);
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("Obtener Foto OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener Foto OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    public static DataTable ObtenerFotosPorLugarODId(string LugarODId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetLugaresOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@lugaropciondiversionId", LugarODId);
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("Obtener Foto Lugar/OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener Foto Lugar/OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    public static DataTable ObtenerFotosPorSTId(string STId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetServiciosTuristicosFotos";
            comando.Parameters.AddWithValue("@servturId", STId);
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("Obtener Foto Directorios", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener Foto Directorios", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Stores one photo value for an OD, with a flag marking it as default. The foto string is
    /// passed on unchanged with no check here. Whether flagging a second photo as default affects
    /// the first is decided by procAddOpcionesDiversionFotos, not by this method.
    /// </summary>
    public static bool AgregarFotoOD(string ODId, string foto, bool predeterminada)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procAddOpcionesDiversionFotos";
            // The parameter is spelled @opcionDiversionId here but @opciondiversionId in the
            // reader; each spelling must match what its own procedure declares.
            comando.Parameters.AddWithValue("@opcionDiversionId", ODId);
            comando.Parameters.AddWithValue("@foto", foto);
            comando.Parameters.AddWithValue("@predeterminada", predeterminada);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Foto OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Foto OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Same shape as AgregarFotoOD for lugar OD photos; true only when
    /// procAddLugaresOpcionesDiversionFotos reports exactly one inserted row.
    /// </summary>
    public static bool AgregarFotoLugarOD(string LugarODId, string foto, bool predeterminada)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procAddLugaresOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@lugaropciondiversionId", LugarODId);
            comando.Parameters.AddWithValue("@foto", foto);
            comando.Parameters.AddWithValue("@predeterminada", predeterminada);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Foto Lugar/OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Foto Lugar/OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    public static bool AgregarFotoST(string STId, string foto, bool predeterminada)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procAddServiciosTuristicosFotos";
            comando.Parameters.AddWithValue("@servturId", STId);
            comando.Parameters.AddWithValue("@foto", foto);
            comando.Parameters.AddWithValue("@predeterminada", predeterminada);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Foto Directorios", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Foto Directorios", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Marks an OD photo as default by sending both the photo id and its OD id to
    /// procModOpcionesDiversionFotos. Success needs a count of exactly one. For example, if the
    /// procedure sets the chosen photo and clears the flag on one other row, it reports 2, and this
    /// method returns false even though both updates happened.
    /// </summary>
    public static bool HacerFotoODPredeterminada(string fotoId, string ODId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procModOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            comando.Parameters.AddWithValue("@opcionDiversionId", ODId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Foto predeterminada OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Foto predeterminada OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    public static bool HacerFotoLugarODPredeterminada(string fotoId, string LugarODId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procModLugaresOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            comando.Parameters.AddWithValue("@lugarOpcionDiversionId", LugarODId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Foto predeterminada Lugar/OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Foto predeterminada Lugar/OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    public static bool HacerFotoSTPredeterminada(string fotoId, string STId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procModServiciosTuristicosFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            comando.Parameters.AddWithValue("@ServTurId", STId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Foto predeterminada Directorios", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Foto predeterminada Directorios", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Deletes an OD photo using only its own id. No owner id is sent, so this method does not
    /// check which OD the photo belongs to, and an id that matches no row returns false.
    /// </summary>
    public static bool BorrarFotoOD(string fotoId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procDelOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Foto OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Foto OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Same delete pattern as BorrarFotoOD for lugar OD photos through
    /// procDelLugaresOpcionesDiversionFotos. The result is false for an unknown id or for any
    /// exception.
    /// </summary>
    public static bool BorrarFotoLugarOD(string fotoId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procDelLugaresOpcionesDiversionFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Foto Lugar/OD", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Foto Lugar/OD", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Same delete pattern for ST photos. This one logs under "Borrar Foto ST", while the other ST
    /// photo methods use "Directorios" labels.
    /// </summary>
    public static bool BorrarFotoST(string fotoId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procDelServiciosTuristicosFotos";
            comando.Parameters.AddWithValue("@id", fotoId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Foto ST", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Foto ST", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }
    /// <summary>
    /// Removes one hotel salon by id through procDelHotelSalones. The two catch blocks use
    /// different labels: SQL errors carry the procedure name and other errors carry the method
    /// name, which keeps the two failure sources apart in what AgregarError receives.
    /// </summary>
    public static bool BorrarSalon(int salonId)
    {
        SqlConnection conexion = new SqlConnection();
        bool resultado = false;
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procDelHotelSalones";
            comando.Parameters.AddWithValue("@id", salonId);
            conexion.Open();
            resultado = (comando.ExecuteNonQuery() == 1);
            conexion.Close();

        }
        catch (SqlException ex)
        {
            AgregarError("procDelHotelSalones", ex);
        }
        catch (Exception ex)
        {
            AgregarError("BorrarSalon", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return resultado;
    }

    /// <summary>
    /// Adds a salon for a servicio turístico id with nombre, m2 and the five ints auditorio,
    /// escuela, herradura, banquete and coctail. It returns whatever result set procAddHotelSalones
    /// selects, which is an empty table if the procedure selects nothing. Failures are passed to
    /// AgregarError and then rethrown, so callers must catch them.
    /// </summary>
    public static DataTable AgregarHotelSalones(int ServicioTuristicoId, string nombre, int m2, int auditorio, int escuela, int herradura, int banquete, int coctail)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procAddHotelSalones";
            comando.Parameters.AddWithValue("@servTurId", ServicioTuristicoId);
            comando.Parameters.AddWithValue("@nombre", nombre);
            comando.Parameters.AddWithValue("@m2", m2);
            comando.Parameters.AddWithValue("@auditorio", auditorio);
            comando.Parameters.AddWithValue("@escuela", escuela);
            comando.Parameters.AddWithValue("@herradura", herradura);
            comando.Parameters.AddWithValue("@banquete", banquete);
            comando.Parameters.AddWithValue("@coctail", coctail);
            // Fill is used instead of ExecuteNonQuery, so any rows the procedure selects after the
            // insert reach the caller. The insert still runs when no rows come back, and Fill
            // opens and closes the connection itself.
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);
            
        }
        catch (SqlException ex)
        {
            AgregarError("procAddHotelSalones", ex);
            // A bare throw keeps the original stack trace. The finally below still runs before the
            // exception leaves the method, and the return is skipped, so a failed add never
            // reaches the caller as an empty table.
            throw;
        }
        catch (Exception ex)
        {
            AgregarError("AgregarHotelSalones", ex);
            throw;
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Updates a salon by its own id with the same seven values as AgregarHotelSalones. There is no
    /// servTurId parameter, so this method cannot change which servicio turístico owns the salon.
    /// Errors are rethrown exactly as in the add.
    /// </summary>
    public static DataTable GuardarHotelSalones(int salonId, string nombre, int m2, int auditorio, int escuela, int herradura, int banquete, int coctail)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            // The result table holds whatever procModHotelSalones selects. If it selects nothing,
            // an empty table here means success, because failures do not return at all.
            comando.CommandText = "procModHotelSalones";
            comando.Parameters.AddWithValue("@id", salonId);
            comando.Parameters.AddWithValue("@nombre", nombre);
            comando.Parameters.AddWithValue("@m2", m2);
            comando.Parameters.AddWithValue("@auditorio", auditorio);
            comando.Parameters.AddWithValue("@escuela", escuela);
            comando.Parameters.AddWithValue("@herradura", herradura);
            comando.Parameters.AddWithValue("@banquete", banquete);
            comando.Parameters.AddWithValue("@coctail", coctail);
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("procModHotelSalones", ex);
            throw;
        }
        catch (Exception ex)
        {
            AgregarError("GuardarHotelSalones", ex);
            throw;
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Lists the salones of one servicio turístico id. Unlike the add and save methods, failures
    /// are swallowed, so an empty table means either no salones or a reported error, and the caller
    /// cannot tell which.
    /// </summary>
    public static DataTable ObtenerHotelSalones(int ServicioTuristicoId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetHotelSalones";
            comando.Parameters.AddWithValue("@servTurId", ServicioTuristicoId);
            
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("procGetHotelSalones", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerHotelSalones", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    /// <summary>
    /// Fetches one salon by id. An unknown id gives zero rows rather than an exception, and so does
    /// any failure, so check Rows.Count before reading the first row.
    /// </summary>
    public static DataTable ObtenerHotelSalonesPorId(int salonId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetHotelSalonesPorId";
            comando.Parameters.AddWithValue("@id", salonId);
            
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("procGetHotelSalonesPorId", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerHotelSalonesPorId", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    public static DataTable ObtenerHoteles(string TipoServicioTuristicoId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetHoteles";
            comando.Parameters.AddWithValue("@servTurId", TipoServicioTuristicoId);   
            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("procGetHoteles", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerHoteles", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    public static DataTable ObtenerHotelEstadisticaPorId(string ServicioTuristicoId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetHotelEstadisticaPorId";

            comando.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("Hotel Estadistica", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Hotel Estadistica", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }

    public static DataTable ObtenerHotelServiciosEnCuarto(string TipoServicioTuristicoId)
    {
        SqlConnection conexion = new SqlConnection();
        DataTable tabla = new DataTable();
        try
        {
            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand comando = conexion.CreateCommand();
            comando.CommandType = CommandType.StoredProcedure;
            comando.CommandText = "procGetHotelServiciosEnCuarto";

            comando.Parameters.AddWithValue("@servTurTipoId", TipoServicioTuristicoId);

            SqlDataAdapter adaptador = new SqlDataAdapter(comando);
            // As with every reader here, Fill opens and closes the connection; on failure the
            // caller gets the empty table created before the try.
            adaptador.Fill(tabla);

        }
        catch (SqlException ex)
        {
            AgregarError("ObtenerHotelServiciosEnCuarto", ex);
        }
        catch (Exception ex)
        {
            AgregarError("ObtenerHotelServiciosEnCuarto", ex);
        }
        finally
        {
            if (conexion.State == ConnectionState.Open)
            {
                conexion.Close();
            }
        }
        return tabla;
    }
}
