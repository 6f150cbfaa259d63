using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Sitio.Tests
{
    /// <summary>
    /// Uses the site as a browser does: keeps the session cookie, follows redirects, and posts a
    /// page's form back with its hidden fields (__VIEWSTATE, __EVENTVALIDATION ...), the values of
    /// its inputs and the event target or button.
    /// </summary>
    public class Browser
    {
        public static readonly string SiteUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8090/";
        public static readonly string SiteDir = Environment.GetEnvironmentVariable("SITE_DIR");

        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(SiteUrl),
            Timeout = TimeSpan.FromMinutes(3)
        };

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        /// <summary>A browser signed in as the first administrator, on adminPrincipal.aspx.</summary>
        public static Browser SignedIn()
        {
            var b = new Browser();
            b.Get("Conexion.aspx");
            b.Post(new Dictionary<string, string> { ["txtUsuario"] = "admin", ["txtContraseña"] = "admin" }, button: "bntEntrar");
            Assert.EndsWith("/adminPrincipal.aspx", b.Url.AbsolutePath);
            return b;
        }

        /// <summary>Opens a page, from the current one or, without <paramref name="referrer"/>, typed in.</summary>
        public string Get(string path, bool referrer = true)
        {
            client.DefaultRequestHeaders.Referrer = referrer ? Url : null;
            return Load(client.GetAsync(path));
        }

        /// <summary>Posts the form back, as a click on the button named <paramref name="button"/>
        /// or, when it is null, as the postback of <paramref name="eventTarget"/>.</summary>
        public string Post(IDictionary<string, string> values = null, string button = null, string eventTarget = null,
                           string fileField = null, string fileName = null, byte[] file = null, string eventArgument = "")
        {
            var fields = FormFields();
            foreach (var v in values ?? new Dictionary<string, string>()) fields[v.Key] = v.Value;
            if (button != null) fields[button] = Attr(Tag("input", "name", button), "value") ?? "";
            fields["__EVENTTARGET"] = eventTarget ?? "";
            fields["__EVENTARGUMENT"] = eventArgument;
            var action = new Uri(Url, WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value));
            HttpContent content;
            if (fileField == null)
                content = new FormUrlEncodedContent(fields);
            else
            {
                var multipart = new MultipartFormDataContent();
                foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
                // As a browser does, also when no file is chosen: filename="" and no content.
                var part = new ByteArrayContent(file);
                part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + fileField + "\"", FileName = "\"" + fileName + "\"" };
                multipart.Add(part);
                content = multipart;
            }
            client.DefaultRequestHeaders.Referrer = Url;
            return Load(client.PostAsync(action, content));
        }

        /// <summary>The attribute of the first tag of that kind whose attribute key has that value.</summary>
        public string Tag(string tag, string key, string value) =>
            Regex.Matches(Html, "<" + tag + "\\b[^>]*>").Select(m => m.Value).FirstOrDefault(t => Attr(t, key) == value);

        public static string Attr(string tag, string name)
        {
            if (tag == null) return null;
            var m = Regex.Match(tag, "\\s" + Regex.Escape(name) + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>The text inside the element with that id.</summary>
        public string Text(string id)
        {
            var m = Regex.Match(Html, "<(\\w+)[^>]*\\sid=\"" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
        }

        private Dictionary<string, string> FormFields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>"))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "image" || type == "file") continue;
                if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked=\"checked\"")) continue;
                fields[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
                fields[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
            foreach (Match m in Regex.Matches(Html, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(m.Groups[2].Value, "<option\\b[^>]*>").Select(o => o.Value).ToList();
                var chosen = options.FirstOrDefault(o => o.Contains("selected=\"selected\"")) ?? options.FirstOrDefault();
                if (chosen != null) fields[Attr(m.Groups[1].Value, "name")] = Attr(chosen, "value");
            }
            return fields;
        }

        private string Load(Task<HttpResponseMessage> request)
        {
            var response = request.Result;
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} from {Url}: {Html}");
            return Html;
        }
    }
}
