// Stand-in for the third-party skmMenu control, which no package registry serves. It keeps the
// members MasterPage calls and renders the nested <menuItem> entries of the XML file named by
// DataSource as nested lists of links.
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace skmMenu
{
    public enum MenuLayout { Vertical, Horizontal }

    public class Menu : WebControl
    {
        public MenuLayout Layout { get; set; }
        public int MenuFadeDelay { get; set; }
        public object DataSource { get; set; }

        private XmlDocument menu;

        public override void DataBind()
        {
            base.DataBind();
            menu = new XmlDocument();
            menu.Load(DataSource.ToString());
            ViewState["menu"] = menu.OuterXml;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (menu == null && ViewState["menu"] != null)
            {
                menu = new XmlDocument();
                menu.LoadXml((string)ViewState["menu"]);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "menu " + Layout.ToString().ToLower());
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (menu != null) RenderItems(writer, menu.DocumentElement);
            writer.RenderEndTag();
        }

        private void RenderItems(HtmlTextWriter writer, XmlNode parent)
        {
            XmlNodeList items = parent.SelectNodes("menuItem");
            if (items.Count == 0) return;
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (XmlNode item in items)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                XmlNode text = item.SelectSingleNode("text"), url = item.SelectSingleNode("url");
                if (url != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(url.InnerText));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                }
                else writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(text == null ? "" : text.InnerText);
                writer.RenderEndTag();
                XmlNode sub = item.SelectSingleNode("subMenu");
                if (sub != null) RenderItems(writer, sub);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
