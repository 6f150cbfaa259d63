/*
 * Extends the static partial class ATDAL with an enum of business categories, each tied to a fixed
 * integer code.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Generalidades de IO
/// </summary>
static public partial class ATDAL
{
	/// <summary>
	/// Codes are explicit and non-sequential, so int casts depend on these exact numbers, not on
	/// declaration order.
	/// </summary>
	public enum Categorias { AGENCIAS_VIAJE = 17, ARTESANIAS = 14, CABANA = 3, GUIAS = 7, HOTEL = 8, LINEAS_AEREAS = 9, RESTAURANTES = 13}
}
