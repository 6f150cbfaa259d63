/*
 * Reads and writes hotel and hostel data through SQL Server stored procedures, with one public
 * static method per procedure on the shared partial class ATDAL. Every method follows the same
 * path: it reads the "cadcon" connection string, builds a stored-procedure command, adds its
 * parameters with AddWithValue, and lets a SqlDataAdapter fill a new DataTable. The methods share
 * no state between calls, and each call opens its own connection. Errors go to the class's
 * AgregarError method. Only GuardarHotelDatosEstadisticos rethrows; every other method swallows
 * the error and returns the table as it stands, which may be empty.
 */
using System;
using System.Web;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public static partial class ATDAL
  {
    public static DataTable ObtenerHotelServiciosEnHotel(String TipoServicioTuristicoId)
    {
      // A parameterless connection is created before the try block so that the finally block can
      // read mySQLconn.State even when the configuration lookup throws. Without it, the variable
      // could be null there and the finally block would throw a NullReferenceException.
      SqlConnection mySQLconn = new SqlConnection();
      // The table is created before the try block so that the method always returns a non-null
      // DataTable, even after a logged failure.
      DataTable myDT = new DataTable();

      try
      {
        // If no connection string named "cadcon" is configured, the indexer returns null and
        // ToString throws a NullReferenceException. The general catch below logs it, and the
        // method returns an empty table.
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        // CreateCommand ties the command to this connection, so the adapter below runs it on the
        // same connection without further setup.
        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelServiciosEnHotel";

        // This is the only method in the file that uses the parameter name @servTurTipoId; the
        // others pass @ServicioTuristicoId. A string is sent as nvarchar. A null string leaves the
        // parameter's Value as null rather than DBNull.Value, so the parameter is not sent. Unless
        // the procedure defines a default for it, that gives a SqlException, which is logged, and
        // the method returns an empty table.
        mySQLCmd.Parameters.AddWithValue("@servTurTipoId", TipoServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        // Fill opens the connection itself when it is closed, runs the procedure, copies the first
        // result set into myDT and closes the connection again. For that reason the code never
        // calls Open explicitly.
        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        // SqlException must be caught before Exception; the compiler rejects a catch for the base
        // type placed first. Both branches only log, so the error ends here and the caller gets
        // the table unchanged.
        AgregarError("ObtenerHotelServiciosEnHotel", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerHotelServiciosEnHotel", ex);
      }
      finally
      {
        // The connection is closed only if it is still open at this point. Because Fill already
        // closes a connection it opened itself, this normally finds it closed.
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      // This returns the filled table on success. After any caught error it returns an empty
      // table, or one holding only the rows read before the failure.
      return myDT;
    }


    /// <summary>
    /// Takes no parameters and returns every row that procGetServiciosEnHostal selects. It uses the
    /// same error handling: failures are logged and yield an empty table.
    /// </summary>
    public static DataTable ObtenerServiciosEnHostal()
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetServiciosEnHostal";

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("ObtenerServiciosEnHostal", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerServiciosEnHostal", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Takes no parameters and returns every row from procGetHotelTarjetasCredito. The per-hotel
    /// variant further down takes an id; this one passes none.
    /// </summary>
    public static DataTable ObtenerHotelTarjetasCredito()
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelTarjetasCredito";

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("ObtenerHotelTarjetasCredito", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerHotelTarjetasCredito", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHotelServicioCuartoPorId for one tourist-service id, given as a
    /// string. The error label is the fixed text "Hotel Servicios Cuarto", not the method name, so
    /// log entries must be searched by that text.
    /// </summary>
    public static DataTable ObtenerHotelServiciosEnCuartoPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelServicioCuartoPorId";

        // The string id is sent as nvarchar, and SQL Server converts it to the procedure's
        // declared parameter type. Text that cannot be converted raises a SqlException, which is
        // caught below.
        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("Hotel Servicios Cuarto", ex);
      }
      catch (Exception ex)
      {
        AgregarError("Hotel Servicios Cuarto", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHotelServicioHotelPorId for one tourist-service id. It follows
    /// the same sequence as the room-services lookup above, differing only in the procedure name
    /// and the error label.
    /// </summary>
    public static DataTable ObtenerHotelServiciosEnHotelPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelServicioHotelPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("Hotel Servicios Hotel", ex);
      }
      catch (Exception ex)
      {
        AgregarError("Hotel Servicios Hotel", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHostalServicioHostalPorId for one id. Errors are logged under
    /// "Hotel Servicios Hostal".
    /// </summary>
    public static DataTable ObtenerHostalServiciosEnHostalPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHostalServicioHostalPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("Hotel Servicios Hostal", ex);
      }
      catch (Exception ex)
      {
        AgregarError("Hotel Servicios Hostal", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHotelTarjetasCreditoPorId for one tourist-service id. The
    /// parameterless ObtenerHotelTarjetasCredito above returns the full list that this per-id
    /// result can be compared against.
    /// </summary>
    public static DataTable ObtenerHotelTarjetasCreditoPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelTarjetasCreditoPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("Hotel Tarjetas de Crédito", ex);
      }
      catch (Exception ex)
      {
        AgregarError("Hotel Tarjetas de Crédito", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }



    /// <summary>
    /// Returns the rows from procGetHotelInformacionAdicionalPorId for one id.
    /// GuardarHotelInformacionAdicional further down writes through a different procedure,
    /// procModServiciosTuristicosInfoAdicional.
    /// </summary>
    public static DataTable ObtenerHotelInformacionAdicionalPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelInformacionAdicionalPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        // The SqlException branch logs the procedure name, while the general branch logs the
        // method name. The label in the log therefore shows which kind of failure happened.
        AgregarError("procGetHotelInformacionAdicionalPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerHotelInformacionAdicionalPorId", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHotelDatosEspecificosPorId for one id. The values written by
    /// GuardarHotelDatosEspecificos are sent to procModHotelDatosEspecificos.
    /// </summary>
    public static DataTable ObtenerHotelDatosEspecificosPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelDatosEspecificosPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procGetHotelDatosEspecificosPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerHotelDatosEspecificosPorId", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Returns the rows from procGetHotelContactosPorId for one id. Its write counterpart,
    /// GuardarHotelContactos, also sends a user id; this lookup does not.
    /// </summary>
    public static DataTable ObtenerHotelContactosPorId(String ServicioTuristicoId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procGetHotelContactosPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procGetHotelContactosPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("ObtenerHotelContactosPorId", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Sends one hotel's statistics to procModHotelDatosEstadisticosPorId. Unlike every other
    /// method in the file, it rethrows after logging, so a failure reaches the caller as an
    /// exception instead of an empty table.
    /// </summary>
    public static DataTable GuardarHotelDatosEstadisticos (int Hotel, DateTime dtFechaInicio, int iCuartosTotales, int iCuartosSencillos, int iCuartosDobles, int iCuartosSuites, int iCuartosDormitorios, int iCuartosOtros, int iEmpleadosTotales, int iEmpleadosAdministracion, int iEmpleadosAlimentos, int iEmpleadosCuartos, int iEmpleadosOtros, int usuarioId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procModHotelDatosEstadisticosPorId";

        // The int hotel id is sent as @ServicioTuristicoId, the same name the string-based lookups
        // use.
        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        // AddWithValue sends a DateTime as SQL datetime. That type rejects dates before 1753, so
        // DateTime.MinValue fails here; the error is logged and passed on to the caller.
        mySQLCmd.Parameters.AddWithValue("@fechaInicio", dtFechaInicio);
        // Each count is sent as an int exactly as given. Nothing here checks the totals against
        // the per-category figures: for example, 10 total rooms with 4 single and 5 double is
        // passed through unchanged.
        mySQLCmd.Parameters.AddWithValue("@cuartosTotales", iCuartosTotales);
        mySQLCmd.Parameters.AddWithValue("@cuartosSencillos", iCuartosSencillos);
        mySQLCmd.Parameters.AddWithValue("@cuartosDobles", iCuartosDobles);
        mySQLCmd.Parameters.AddWithValue("@cuartosSuites", iCuartosSuites);
        mySQLCmd.Parameters.AddWithValue("@cuartosDormitorios", iCuartosDormitorios);
        mySQLCmd.Parameters.AddWithValue("@cuartosOtros", iCuartosOtros);
        mySQLCmd.Parameters.AddWithValue("@empleadosTotales", iEmpleadosTotales);
        mySQLCmd.Parameters.AddWithValue("@empleadosAdministracion", iEmpleadosAdministracion);
        mySQLCmd.Parameters.AddWithValue("@empleadosAlimentosYBebidas", iEmpleadosAlimentos);
        mySQLCmd.Parameters.AddWithValue("@empleadosCuartos", iEmpleadosCuartos);
        mySQLCmd.Parameters.AddWithValue("@empleadosOtrosdepartamentos", iEmpleadosOtros);
        // The user id is sent with the statistics, as it also is in GuardarHotelContactos.
        mySQLCmd.Parameters.AddWithValue("@usuarioId", usuarioId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        // Fill is used here to run a write procedure. If the procedure selects nothing, myDT stays
        // empty; otherwise it holds whatever result set the procedure returns.
        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procModHotelDatosEstadisticosPorId", ex);
        // A bare throw rethrows the same exception with its original stack trace. The finally
        // block still runs before the exception leaves the method.
        throw;
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelDatosEstadisticos", ex);
        // Non-SQL failures, such as a missing "cadcon" entry, are likewise logged under the method
        // name and then rethrown.
        throw;
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      // This line is reached only when Fill succeeded, because both catch branches rethrow.
      return myDT;
    }


    public static DataTable GuardarHotelServiciosEnCuarto(int Hotel, int iServicio)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procAddHotelServiciosEnCuartoPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        mySQLCmd.Parameters.AddWithValue("@equipamientoId", iServicio);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procAddHotelServiciosEnCuartoPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelServiciosEnCuarto", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Removes a hotel's room-service links through procDelHotelServiciosEnCuartoPorId, given only
    /// the hotel id. This call and any later GuardarHotelServiciosEnCuarto calls each use their own
    /// connection and share no transaction. If an add fails after the delete, the delete is not
    /// undone.
    /// </summary>
    public static DataTable BorrarHotelServiciosEnCuarto(int Hotel)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procDelHotelServiciosEnCuartoPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);


        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        // A delete procedure normally returns no result set, so the returned table is usually
        // empty whether or not the delete succeeded.
        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procDelHotelServiciosEnCuartoPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("BorrarHotelServiciosEnCuarto", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;

    }


    /// <summary>
    /// Removes a hotel's service links through procDelHotelServiciosEnHotelPorId. The same rules
    /// apply as for room services: the delete is separate from the later adds, and errors are only
    /// logged.
    /// </summary>
    public static DataTable BorrarHotelServiciosEnHotel(int Hotel)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procDelHotelServiciosEnHotelPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);


        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }
      catch (SqlException ex)
      {
        AgregarError("procDelHotelServiciosEnHotelPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("BorrarHotelServiciosEnHotel", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;

    }


    /// <summary>
    /// Removes a hostel's service links through procDelHostalServiciosEnHostalPorId. It is the
    /// delete step for GuardarHostalServiciosEnHostal below.
    /// </summary>
    public static DataTable BorrarHostalServiciosEnHostal(int Hostal)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procDelHostalServiciosEnHostalPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hostal);


        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procDelHostalServiciosEnHostalPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("BorrarHostalServiciosEnHostal", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;

    }


    public static DataTable GuardarHotelServiciosEnHotel(int Hotel, int iServicio)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procAddHotelServiciosEnHotelPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        mySQLCmd.Parameters.AddWithValue("@servicioId", iServicio);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procAddHotelServiciosEnHotelPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelServiciosEnHotel", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    public static DataTable GuardarHostalServiciosEnHostal(int Hostal, int iServicio)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procAddHostalServiciosEnHostalPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hostal);


        mySQLCmd.Parameters.AddWithValue("@ServicioHostalId", iServicio);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procAddHostalServiciosEnHostalPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHostalServiciosEnHostal", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Removes a hotel's credit-card entries through procDelHotelTarjetasCreditoPorId. Like the
    /// other deletes, it runs in its own connection, separate from the adds.
    /// </summary>
    public static DataTable BorrarHotelTarjetasCredito(int Hotel)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procDelHotelTarjetasCreditoPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);


        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procDelHotelTarjetasCreditoPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("BorrarHotelTarjetasCredito", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;

    }


    /// <summary>
    /// Adds one credit card to a hotel through procAddHotelTarjetasCreditoPorId. Saving several
    /// cards takes one call per card, usually after BorrarHotelTarjetasCredito.
    /// </summary>
    public static DataTable GuardarHotelTarjetasCredito(int Hotel, int iTarjetaCredito)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procAddHotelTarjetasCreditoPorId";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);


        mySQLCmd.Parameters.AddWithValue("@tarjetaCreditoId", iTarjetaCredito);
       
        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procAddHotelTarjetasCreditolPorId", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelTarjetasCredito", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    public static DataTable GuardarHotelInformacionAdicional(int Hotel, String strInfoAdicional)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procModServiciosTuristicosInfoAdicional";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        // The text is sent as nvarchar with a size taken from its length. A null string leaves the
        // parameter unsent, so the outcome depends on whether the procedure defines a default for
        // it.
        mySQLCmd.Parameters.AddWithValue("@descripcionEsp", strInfoAdicional);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procModServiciosTuristicosInfoAdicional", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelInformacionAdicional", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Sets two flags for a tourist service through procModServiciosTuristicosDistintivos. Each
    /// bool is sent as a SQL bit, so true becomes 1 and false becomes 0.
    /// </summary>
    public static DataTable GuardarServTurDistintivos(int ServTurId, bool distintivoM, bool distintivoH)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procModServiciosTuristicosDistintivos";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", ServTurId);

        mySQLCmd.Parameters.AddWithValue("@distintivoM", distintivoM);

        mySQLCmd.Parameters.AddWithValue("@distintivoH", distintivoH);

          SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procModServiciosTuristicosDistintivos", ex);
      }
      catch (Exception ex)
      {
        // This label is a shortened form of the method name, so log searches by full method name
        // will not find it.
        AgregarError("GuardarSTDistintivos", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Stores a hotel's company data through procModHotelDatosEspecificos: the four strings in the
    /// order given (razón social, operadora, RFC, cadena) under their parameter names.
    /// </summary>
    public static DataTable GuardarHotelDatosEspecificos(int Hotel, String strRazonSocial, String strOperadora, String strRFC, String strCadena)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procModHotelDatosEspecificos";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        // All four values go in as nvarchar as given; nothing here trims, checks or formats them,
        // including the RFC.
        mySQLCmd.Parameters.AddWithValue("@razonsocial", strRazonSocial);
        mySQLCmd.Parameters.AddWithValue("@operadora", strOperadora);
        mySQLCmd.Parameters.AddWithValue("@rfc", strRFC);
        mySQLCmd.Parameters.AddWithValue("@cadena", strCadena);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procModHotelDatosEspecificos", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelDatosEspecificos", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      return myDT;
    }


    /// <summary>
    /// Stores the general manager's and owner's contact data, with the user id, through
    /// procModHotelContactos. Six strings are mapped one-to-one onto parameters, so changing the
    /// argument order changes which column receives which value.
    /// </summary>
    public static DataTable GuardarHotelContactos(int Hotel, String strGerenteGeneral, String strGGEmail, String strGGTelefono, String strPropietario, String strPEmail, String strPTelefono, int usuarioId)
    {
      SqlConnection mySQLconn = new SqlConnection();
      DataTable myDT = new DataTable();

      try
      {
        string conn = ConfigurationManager.ConnectionStrings["cadcon"].ToString();


        mySQLconn = new SqlConnection(conn);

        SqlCommand mySQLCmd = mySQLconn.CreateCommand();

        mySQLCmd.CommandType = CommandType.StoredProcedure;

        mySQLCmd.CommandText = "procModHotelContactos";

        mySQLCmd.Parameters.AddWithValue("@ServicioTuristicoId", Hotel);

        // The e-mail and phone values are sent as plain nvarchar text; nothing here checks their
        // format.
        mySQLCmd.Parameters.AddWithValue("@gerenteGeneral", strGerenteGeneral);
        mySQLCmd.Parameters.AddWithValue("@ggEmail", strGGEmail);
        mySQLCmd.Parameters.AddWithValue("@ggTelefono", strGGTelefono);
        mySQLCmd.Parameters.AddWithValue("@propietario", strPropietario);
        mySQLCmd.Parameters.AddWithValue("@pEmail", strPEmail);
        mySQLCmd.Parameters.AddWithValue("@pTelefono", strPTelefono);

        // This user id travels with the contact update in the same way that
        // GuardarHotelDatosEstadisticos sends its usuarioId.
        mySQLCmd.Parameters.AddWithValue("@usuarioId", usuarioId);

        SqlDataAdapter da = new SqlDataAdapter(mySQLCmd);

        da.Fill(myDT);
      }

      catch (SqlException ex)
      {
        AgregarError("procModHotelContactos", ex);
      }
      catch (Exception ex)
      {
        AgregarError("GuardarHotelContactos", ex);
      }
      finally
      {
        if (mySQLconn.State == ConnectionState.Open)
        {
          mySQLconn.Close();
        }
      }
      // As in the other write methods, the caller gets back an empty table after a failure. In
      // this method the only sign of an error is the entry recorded by AgregarError.
      return myDT;
    }
  }
