using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Globalization;
using System.Threading;

public static partial class ATDAL
{
    /// <summary>
    /// Looks up resources with the base name "resources.resource" in this assembly. A lookup throws
    /// MissingManifestResourceException if no such resource is embedded.
    /// </summary>
    public static ResourceManager rm = new ResourceManager("resources.resource", typeof(ATDAL).Assembly);
    /// <summary>
    /// Read once, when the type is first initialized, from whichever thread touches ATDAL first.
    /// Later requests on threads with another UI culture still see this value.
    /// </summary>
    public static CultureInfo cult = Thread.CurrentThread.CurrentUICulture;
    /// <summary>
    /// Loads lcFilename and fits it to lnWidth x lnHeight. The side that reaches its limit first is
    /// scaled to that limit and the other side by the same ratio. Returns null on any failure. The
    /// caller owns the returned bitmap and must dispose it.
    /// </summary>
    public static Bitmap CreateThumbnail(string lcFilename, int lnWidth, int lnHeight)
    {
        Bitmap oBMP = null;
        Bitmap oImage = null;
        try
        {
            oImage = new System.Drawing.Bitmap(lcFilename);
            decimal nPercent = 0;

            int newWidth = 0;
            int newHeight = 0;

            // si la imagen es mas chica que la de destino, se mantiene la imagen original
            if (oImage.Width < lnWidth && oImage.Height < lnHeight)
            {
                // The loaded bitmap itself is returned, and only when both sides are strictly
                // smaller than the target. An image exactly lnWidth wide still goes through the
                // redraw below. This bitmap keeps the source file locked until it is disposed.
                return oImage;
            }
            else
            {
                decimal heightPercent;
                decimal widthPercent;

                // Images wider in shape than the target box are fitted by width; the others by
                // height. For 1600x1000 into 200x150, nPercent = 200 / 1600 = 0.125 and the height
                // becomes 1000 x 0.125 = 125.
                if (oImage.Width * lnHeight > oImage.Height * lnWidth)
                {
                    //Picture is wider in shape than the target box
                    nPercent = lnWidth / Convert.ToDecimal(oImage.Width);
                    newWidth = lnWidth;
                    heightPercent = Convert.ToDecimal(oImage.Height) * nPercent;
                    // The cast truncates. A 2000x5 image into 200x150 gives 5 x 0.1 = 0.5, so a
                    // height of 0. The Bitmap constructor below then throws, which ends in a null
                    // return.
                    newHeight = (int)heightPercent;
                }
                else
                {
                    // Dividing by a decimal keeps the fraction, here and in the width branch. With
                    // two ints the ratio would be 0 for any downscale.
                    nPercent = lnHeight / Convert.ToDecimal(oImage.Height);
                    newHeight = lnHeight;
                    widthPercent = Convert.ToDecimal(oImage.Width) * nPercent;
                    newWidth = (int)widthPercent;
                }
                // A new Bitmap is 32bpp ARGB and starts transparent. The white fill makes
                // transparent parts of the source come out white.
                oBMP = new System.Drawing.Bitmap(newWidth, newHeight);
                using (Graphics g = Graphics.FromImage(oBMP))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.FillRectangle(Brushes.White, 0, 0, newWidth, newHeight);
                    g.DrawImage(oImage, 0, 0, newWidth, newHeight);
                }
                oImage.Dispose();
            }
        }
        catch
        {
            // A missing file, a file GDI+ cannot read as an image, or a zero-sized result all end
            // here, so callers must check for null. Whatever was loaded or drawn is released first.
            if (oImage != null) oImage.Dispose();
            if (oBMP != null) oBMP.Dispose();
            return null;
        }
        return oBMP;
    }

    private static readonly object errorLogLock = new object();

    /// <summary>
    /// Agrega un error a la tabla de errores AgregarError
    /// </summary>
    /// <param name="pantalla">Nombre de la Pagina donde ocurrio el error</param>
    /// <param name="ex">Excepcion que ocurrio por el error</param>
    public static void AgregarError(string pantalla, Exception ex)
    {
        // Logging never raises into the caller. Any failure, from a missing file to a bad Data
        // key, is swallowed and the entry is dropped. One request at a time loads, appends to and
        // saves the file, so entries logged at the same time do not overwrite each other.
        lock (errorLogLock)
        try
        {
            XmlDocument xdoc = new XmlDocument();
            // The relative path resolves against the process's current directory. The file must
            // already exist with a root element, since new entries are appended under
            // DocumentElement.
            xdoc.Load(@"App_Data\errorlog.xml");

            XmlElement errores = xdoc.CreateElement("error");

            XmlElement xePantalla = xdoc.CreateElement("pantalla");
            xePantalla.InnerText = pantalla;

            XmlElement xeMensaje = xdoc.CreateElement("mensaje");
            xeMensaje.InnerText = ex.Message;

            XmlElement xeOrigen = xdoc.CreateElement("origen");
            xeOrigen.InnerText = ex.Source;

            XmlElement xeMetodo = xdoc.CreateElement("metodo");
            // TargetSite is null for an exception that was created but never thrown. The resulting
            // NullReferenceException is swallowed below, and no entry is written.
            xeMetodo.InnerText = ex.TargetSite.ToString();

            XmlElement xeStackTrace = xdoc.CreateElement("stacktr");
            xeStackTrace.InnerText = ex.StackTrace;

            XmlElement fecha = xdoc.CreateElement("Fecha");
            // Local time, formatted with the current thread culture, so the text format can differ
            // between requests and servers.
            fecha.InnerText = DateTime.Now.ToString();

            errores.AppendChild(xePantalla);
            errores.AppendChild(xeMensaje);
            errores.AppendChild(xeOrigen);
            errores.AppendChild(xeMetodo);
            errores.AppendChild(xeStackTrace);
            errores.AppendChild(fecha);

            // Every Data entry becomes a child element named after its key. A key that is not a
            // valid XML name, or a value that is not a string, throws here, and the whole entry is
            // lost, including the fields built above.
            foreach (System.Collections.DictionaryEntry de in ex.Data)
            {
                XmlElement x = xdoc.CreateElement(de.Key.ToString());
                x.InnerText = (string)de.Value;
                errores.AppendChild(x);
            }

            xdoc.DocumentElement.AppendChild(errores);
            xdoc.Save(@"App_Data\errorlog.xml");

            if (ex.InnerException != null)
            {
                // Each level of InnerException is logged by a recursive call whose screen name
                // gains an "InnerEx" prefix, so "Lista" becomes "InnerExLista" and then
                // "InnerExInnerExLista". This entry is saved first, so the call appends after it.
                AgregarError("InnerEx" + pantalla, ex.InnerException);
            }

        }
        catch (Exception) {}
    }

    /// <summary>
    /// Obtiene una DataTable con todos las Opciones de Diviersion de un idioma
    /// </summary>
    /// <param name="idioma">Idioma de navegacion</param>
    /// <returns>DataTable con todos las Opciones de Diviersion del idioma especificado</returns>
    public static DataTable ObtenerODPorId(int Id, string idioma)
    {
        // A placeholder connection lets the finally block read con.State even when the real one is
        // never built. That happens, for example, when the "cadcon" connection string is missing
        // and ToString throws on null. Every data method below repeats this pattern.
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetOpcionesDiversionPorId";
            cmd.Parameters.AddWithValue("@Id", Id);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            // Fill opens the closed connection itself and closes it again when done, so no Open
            // call is needed here.
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("OpcionDiversion", ex);
        }
        catch (Exception ex)
        {
            AgregarError("OpcionDiversion", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        // On any error the table comes back empty or partly filled, never null. Callers cannot
        // tell a failure from a query with no rows.
        return dt;
    }
    /// <summary>
    /// Agrega una Opcion de Diviersion
    /// </summary>
    /// <returns>True si la Opcion de Diviersion se agrego correctamente, false en caso contrario.</returns>
    public static bool AgregarOD(string nombre, string slogan, string descripcion, string icono, int usuarioId, string idioma, bool activo)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddOpcionesDiversion";
            // AddWithValue infers nvarchar from a string. A null argument leaves the parameter
            // unsent, so the procedure uses its default for it, or fails if it has none.
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@slogan", slogan);
            cmd.Parameters.AddWithValue("@descripcion", descripcion);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            cmd.Parameters.AddWithValue("@activo", activo);
            con.Open();
            // Success means exactly one affected row. If the procedure sets NOCOUNT ON,
            // ExecuteNonQuery returns -1 and this reports false even when the insert took place.
            // Rows touched by triggers also count. Any exception leaves satisfactorio at false.
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            // Closes on the success path; the finally block covers the paths that throw.
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("AgregarOpcionDiversion", ex);
        }
        catch (Exception ex)
        {
            AgregarError("AgregarOpcionDiversion", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Actualiza una Opcion Diviersion
    /// </summary>
    /// <returns>True si la Opcion Diviersion se actualizo correctamente, false en caso contrario.</returns>
    public static bool ActualizarOD(int Id, string nombre, string slogan, string descripcion, string icono, int usuarioId, string idioma, bool activo)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModOpcionesDiversion";
            cmd.Parameters.AddWithValue("@id", Id);
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@slogan", slogan);
            cmd.Parameters.AddWithValue("@descripcion", descripcion);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            cmd.Parameters.AddWithValue("@activo", activo);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("OpcionDiversion", ex);
        }
        catch (Exception ex)
        {
            AgregarError("OpcionDiversion", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Borrar un registro de Opcion Diviersion
    /// </summary>
    /// <param name="Id">Opcion Diviersion a borrar</param>
    /// <returns>True si la Opcion Diviersion se borró correctamente, false en caso contrario.</returns>
    public static bool BorrarOD(int Id)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelOpcionesDiversion";
            cmd.Parameters.AddWithValue("@id", Id);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Actividad", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Actividad", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Borrar un Tipo de Servicio Turistico
    /// </summary>
    /// <param name="Id">Id del Tipo de Servicio Turistico a borrar</param>
    /// <returns>True si el Tipo de Servicio Turistico se borró correctamente, false en caso contrario.</returns>
    public static bool BorrarSTTipo(int Id)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelServiciosTuristicosTipos";
            cmd.Parameters.AddWithValue("@id", Id);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Servicio Turistico Tipo", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Servicio Turistico Tipo", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Obtiene una tabla de DataTAble con todos los detalles del Tipo de Servicio Turistico a mostrar
    /// </summary>
    /// <param name="Id">Id del Tipo de Servicio Turistico</param>
    /// <param name="idioma">Idioma del nombre</param>
    /// <returns>DataTable con todos los detalles del Tipo de Servicio Turistico</returns>
    public static DataTable ObtenerSTTipoPorId(int Id, string idioma)
    {
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosTiposPorId";
            cmd.Parameters.AddWithValue("@Id", Id);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Tipo de Directorio", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Tipo de Directorio", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return dt;
    }
    /// <summary>
    /// Actualiza un Tipo de Servicio Turistico
    /// </summary>
    /// <param name="Id">Id del Tipo de Servicio Turistico</param>
    /// <param name="nombre">Nuevo nombre</param>
    /// <param name="icono">Icono del Tipo de Servicio</param>
    /// <param name="usuarioId">Id del usuario que realiza el cambio</param>
    /// <param name="idioma">Idioma del nombre</param>
    /// <param name="activo">Activo o no</param>
    /// <returns>True si se ha actualizado el registro exitosamente, falso en caso contrario</returns>
    public static bool ActualizarSTTipo(int Id, string nombre, string icono, int usuarioId, string idioma, bool activo)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModServiciosTuristicosTipos";
            cmd.Parameters.AddWithValue("@id", Id);
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            cmd.Parameters.AddWithValue("@activo", activo);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Modificar Tipo de Servicio Turistico", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Modificar Tipo de Servicio Turistico", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Agregar un Tipo de Servicio Turistico
    /// </summary>
    /// <param name="nombre">Nombre del Tipo de Servicio</param>
    /// <param name="icono">Icono del Tipo de Servicio</param>
    /// <param name="usuarioId">Usuario que lo agregó</param>
    /// <param name="idioma">Idioma del nombre</param>
    /// <param name="activo">Estatus de uso</param>
    /// <returns>True si el registro se agregó correctamente, false en caso contrario.</returns>
    public static bool AgregarSTTipo(string nombre, string icono, int usuarioId, string idioma, bool activo)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddServiciosTuristicosTipos";
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@icono", icono);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            cmd.Parameters.AddWithValue("@activo", activo);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Tipo de Directorio", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Tipo de Directorio", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Borrar un Tipo de Servicio Turistico
    /// </summary>
    /// <param name="Id">Id del Tipo de Servicio Turistico a borrar</param>
    /// <returns>True si el Tipo de Servicio Turistico se borró correctamente, false en caso contrario.</returns>
    public static bool BorrarSTT(int Id)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // Runs the same procedure with the same argument as BorrarSTTipo. Only the screen name
            // written to the error log differs.
            cmd.CommandText = "procDelServiciosTuristicosTipos";
            cmd.Parameters.AddWithValue("@id", Id);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Tipo de Directorio", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Tipo de Directorio", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Obtiene una DataTable con todos los Tipos de Servicios Turisticos
    /// </summary>
    /// <returns>DataTable con todos los Tipos de Servicios Turisticos</returns>
    public static DataTable ObtenerSTTipos(string idioma)
    {
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosTipos";
            cmd.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Tipos de Directorios", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Tipos de Directorios", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return dt;
    }
    /// <summary>
    /// Obtiene una tabla DataTable con todos los detalles del servicio turistico
    /// </summary>
    /// <param name="ServicioTuristicoId">Id del servicio turistico</param>
    /// <param name="idioma">Idioma del campo nombre</param>
    /// <returns>DataTable con los datos del Servicio Turistico</returns>
    public static DataTable ObtenerSTPorId(string ServicioTuristicoId, string idioma)
    {
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosPorId";
            // The id goes as nvarchar because the argument is a string. The server converts it to
            // whatever type the procedure declares, and a failed conversion is logged and yields
            // an empty table.
            cmd.Parameters.AddWithValue("@ServicioTuristicoId", ServicioTuristicoId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        catch (Exception ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return dt;
    }
    /// <summary>
    /// Obtiene una tabla DataTable con todos los registros del tipo de Servicio Turistico a mostrar
    /// </summary>
    /// <param name="tipo">Id del tipo de servicio turistico</param>
    /// <param name="idioma">Idioma del campo nombre</param>
    /// <param name="textoBusqueda">Texto por el que se buscara el directorio</param>
    /// <returns>DataTable con datos del tipo de Servicio Turistico</returns>
    public static DataTable ObtenerST(int tipo, string idioma, string textoBusqueda)
    {
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetServiciosTuristicosTodos";
            cmd.Parameters.AddWithValue("@tipo", tipo);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            // A null textoBusqueda leaves @textoBusqueda unsent, so the procedure's default for it
            // applies, or the call fails if it has none.
            cmd.Parameters.AddWithValue("@textoBusqueda", textoBusqueda);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Lista de Directorios", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Lista de Directorios", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return dt;
    }
    /// <summary>
    /// Agregar un Servicio Turistico
    /// </summary>
    /// <returns>True si el Servicio Turistico se agrego correctamente, false en caso contrario.</returns>
    public static bool AgregarST(string servTurTipoId, string nombre, string categoriaId, string direccion, string asentamiento, string municipioId, string zonaId, string ciudad, string cp, string tel1Area, string telefono1, string tel2Area, string telefono2, string tel800, string faxArea, string fax, string web, string email, string logotipo, bool distintivoM, bool distintivoH, bool activo, string idioma)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddServiciosTuristicos";
            // Parameters are bound by name, so their order here need not match the signature or
            // the procedure; the distintivo flags are added before the address fields. Id-like
            // arguments arrive as strings and are converted by the server to the procedure's
            // types.
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);
            cmd.Parameters.AddWithValue("@nombre", nombre);
            cmd.Parameters.AddWithValue("@categoriaId", categoriaId);
            cmd.Parameters.AddWithValue("@distintivoM", distintivoM);
            cmd.Parameters.AddWithValue("@distintivoH", distintivoH);
            cmd.Parameters.AddWithValue("@direccion", direccion);
            cmd.Parameters.AddWithValue("@asentamiento", asentamiento);
            cmd.Parameters.AddWithValue("@municipioId", municipioId);
            cmd.Parameters.AddWithValue("@zonaId", zonaId);
            cmd.Parameters.AddWithValue("@ciudad", ciudad);
            cmd.Parameters.AddWithValue("@cp", cp);
            cmd.Parameters.AddWithValue("@tel1Area", tel1Area);
            cmd.Parameters.AddWithValue("@telefono1", telefono1);
            cmd.Parameters.AddWithValue("@tel2Area", tel2Area);
            cmd.Parameters.AddWithValue("@telefono2", telefono2);
            cmd.Parameters.AddWithValue("@tel800", tel800);
            cmd.Parameters.AddWithValue("@faxArea", faxArea);
            cmd.Parameters.AddWithValue("@fax", fax);
            cmd.Parameters.AddWithValue("@web", web);
            cmd.Parameters.AddWithValue("@email", email);
            cmd.Parameters.AddWithValue("@logotipo", logotipo);
            cmd.Parameters.AddWithValue("@activo", activo);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        catch (Exception ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Modificar un Servicio Turistico
    /// </summary>
    /// <returns>True si el Servicio Turistico se Modifico correctamente, false en caso contrario.</returns>
    public static bool ModificarST(string id, string servTurTipoId, string nombre, string categoriaId, string direccion, string asentamiento, string municipioId, string zonaId, string ciudad, string cp, string tel1Area, string telefono1, string tel2Area, string telefono2, string tel800, string faxArea, string fax, string web, string email, string logotipo, bool distintivoM, bool distintivoH, bool activo, string idioma)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModServiciosTuristicos";
            // Same parameters as AgregarST plus @id, which is also sent as a string and converted
            // by the server.
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@servTurTipoId", servTurTipoId);
            cmd.Parameters.AddWithValue("@nombre", nombre);
            
            cmd.Parameters.AddWithValue("@categoriaId", categoriaId);
            cmd.Parameters.AddWithValue("@distintivoM", distintivoM);
            cmd.Parameters.AddWithValue("@distintivoH", distintivoH);
            
            cmd.Parameters.AddWithValue("@direccion", direccion);
            cmd.Parameters.AddWithValue("@asentamiento", asentamiento);
            cmd.Parameters.AddWithValue("@municipioId", municipioId);
            cmd.Parameters.AddWithValue("@zonaId", zonaId);
            cmd.Parameters.AddWithValue("@ciudad", ciudad);
            cmd.Parameters.AddWithValue("@cp", cp);
            
            cmd.Parameters.AddWithValue("@tel1Area", tel1Area);
            cmd.Parameters.AddWithValue("@telefono1", telefono1);
            cmd.Parameters.AddWithValue("@tel2Area", tel2Area);
            cmd.Parameters.AddWithValue("@telefono2", telefono2);
            cmd.Parameters.AddWithValue("@tel800", tel800);
            
            cmd.Parameters.AddWithValue("@faxArea", faxArea);
            cmd.Parameters.AddWithValue("@fax", fax);
            cmd.Parameters.AddWithValue("@web", web);
            cmd.Parameters.AddWithValue("@email", email);
            
            cmd.Parameters.AddWithValue("@logotipo", logotipo);
            
            cmd.Parameters.AddWithValue("@activo", activo);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        catch (Exception ex)
        {
            AgregarError("adminSTNuevo", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    /// <summary>
    /// Borrar un Servicio Turistico
    /// </summary>
    /// <param name="servicioTuristicoId">Id del Servicio Turistico a borrar</param>
    /// <returns>True si el Servicio Turistico se borró correctamente, false en caso contrario.</returns>
    public static bool BorrarST(int servicioTuristicoId)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelServiciosTuristicos";
            cmd.Parameters.AddWithValue("@id", servicioTuristicoId);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("adminSTLista", ex);
        }
        catch (Exception ex)
        {
            AgregarError("adminSTLista", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }

    public static DataTable ObtenerLugarPorId(int lugarId, string idioma)
    {
        // Returns the place row for lugarId in the given language. An empty table means either no
        // match or an error logged under "Obtener lugar por ID".
        SqlConnection con = new SqlConnection();
        DataTable dt = new DataTable();
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procGetLugarPorId";
            cmd.Parameters.AddWithValue("@id", lugarId);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
        }
        catch (SqlException ex)
        {
            AgregarError("Obtener lugar por ID", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Obtener lugar por ID", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return dt;
    }

    public static bool AgregarLugar(int municipioId, int usuarioId, string lugar, string direccion, string asentamiento, string cp, string telArea1, string telefono1, string telArea2, string telefono2, string ubicacion, string web, string email, string idioma, string mapa, string orden, bool activo)
    {
        // Adds a place. Returns true only when procAddLugar reports exactly one affected row;
        // errors are logged under "Agregar Lugar" and return false.
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procAddLugar";
            // lugar is sent as @nombre. orden is passed as a string and converted by the server.
            cmd.Parameters.AddWithValue("@municipioId", municipioId);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@nombre", lugar);
            cmd.Parameters.AddWithValue("@direccion", direccion);
            cmd.Parameters.AddWithValue("@asentamiento", asentamiento);
            cmd.Parameters.AddWithValue("@cp", cp);
            cmd.Parameters.AddWithValue("@telArea1", telArea1);
            cmd.Parameters.AddWithValue("@telefono1", telefono1);
            cmd.Parameters.AddWithValue("@telArea2", telArea2);
            cmd.Parameters.AddWithValue("@telefono2", telefono2);
            cmd.Parameters.AddWithValue("@ubicacion", ubicacion);
            cmd.Parameters.AddWithValue("@web", web);
            cmd.Parameters.AddWithValue("@email", email);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            cmd.Parameters.AddWithValue("@mapa", mapa);
            
            cmd.Parameters.AddWithValue("@orden", orden);
            cmd.Parameters.AddWithValue("@activo", activo);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Agregar Lugar", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Agregar Lugar", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    
    public static bool ActualizarLugar(int lugarId, int municipioId, int usuarioId, string lugar, string direccion, string asentamiento, string cp, string telArea1, string telefono1, string telArea2, string telefono2, string ubicacion, string web, string email, string idioma, string mapa, string orden, bool activo)
    {
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procModLugar";
            // Same parameters as AgregarLugar plus @id. @idioma comes last here, which changes
            // nothing because parameters are matched by name.
            cmd.Parameters.AddWithValue("@id", lugarId);
            cmd.Parameters.AddWithValue("@municipioId", municipioId);
            cmd.Parameters.AddWithValue("@usuarioId", usuarioId);
            cmd.Parameters.AddWithValue("@nombre", lugar);
            cmd.Parameters.AddWithValue("@direccion", direccion);
            cmd.Parameters.AddWithValue("@asentamiento", asentamiento);
            cmd.Parameters.AddWithValue("@cp", cp);
            cmd.Parameters.AddWithValue("@telArea1", telArea1);
            cmd.Parameters.AddWithValue("@telefono1", telefono1);
            cmd.Parameters.AddWithValue("@telArea2", telArea2);
            cmd.Parameters.AddWithValue("@telefono2", telefono2);
            cmd.Parameters.AddWithValue("@ubicacion", ubicacion);
            cmd.Parameters.AddWithValue("@web", web);
            cmd.Parameters.AddWithValue("@email", email);
            cmd.Parameters.AddWithValue("@mapa", mapa);
            cmd.Parameters.AddWithValue("@orden", orden);
            cmd.Parameters.AddWithValue("@activo", activo);
            cmd.Parameters.AddWithValue("@idioma", idioma);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Modificar Lugar", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Modificar Lugar", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
    
    public static bool BorrarLugar(int lugarId)
    {
        // Deletes a place by id. Returns false on any error, or when the procedure does not report
        // exactly one affected row.
        SqlConnection con = new SqlConnection();
        bool satisfactorio = false;
        try
        {
            con = new SqlConnection(ConfigurationManager.ConnectionStrings["cadcon"].ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "procDelLugar";
            cmd.Parameters.AddWithValue("@id", lugarId);
            con.Open();
            satisfactorio = (cmd.ExecuteNonQuery() == 1);
            con.Close();
        }
        catch (SqlException ex)
        {
            AgregarError("Borrar Lugar", ex);
        }
        catch (Exception ex)
        {
            AgregarError("Borrar Lugar", ex);
        }
        finally
        {
            if (con.State == ConnectionState.Open) con.Close();
        }
        return satisfactorio;
    }
}
