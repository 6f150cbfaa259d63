using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Sitio.Tests
{
    /// <summary>What the administration tests read from and post to a page on the master page.</summary>
    public static class Pagina
    {
        /// <summary>Name and id prefixes of the controls in the master page's content placeholder.</summary>
        public const string P = "ctl00$ContentPlaceHolder1$";
        public const string C = "ctl00_ContentPlaceHolder1_";
        public static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Form values from name, value pairs of controls in the placeholder.</summary>
        public static Dictionary<string, string> Values(params string[] pairs) =>
            Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => P + pairs[2 * i], i => pairs[2 * i + 1]);

        /// <summary>The grid row (tr) whose cells include that exact text, or null.</summary>
        public static string Row(Browser b, string text) =>
            Regex.Matches(b.Html, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(r => r.Contains(">" + text + "<"));

        public static string RowId(string row) => Regex.Match(row, "<td>(\\d+)</td>").Groups[1].Value;

        /// <summary>The postback target of the control with that id inside a row.</summary>
        public static string Target(string row, string id) =>
            Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value;

        /// <summary>The value of the selected option of a list in the placeholder.</summary>
        public static string Selected(Browser b, string list)
        {
            var select = Regex.Match(b.Html, "<select[^>]*name=\"" + Regex.Escape(P + list) + "\".*?</select>", RegexOptions.Singleline).Value;
            return Browser.Attr(Regex.Match(select, "<option selected=\"selected\"[^>]*>").Value, "value");
        }

        /// <summary>Runs an INSERT of the test's own data and gives the new row's id.</summary>
        public static int NewId(string sql, params object[] values) => Convert.ToInt32(Db.Scalar(sql + "; SELECT LAST_INSERT_ID()", values));
    }
}
