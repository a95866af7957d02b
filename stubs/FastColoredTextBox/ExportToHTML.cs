// Stand-in for FastColoredTextBoxNS.ExportToHTML (outside code): the box's text as HTML, with no colours (the stand-in has none).
using System.Globalization;
using System.Text;

namespace FastColoredTextBoxNS
{
    public class ExportToHTML
    {
        public ExportToHTML()
        {
            UseNbsp = true;
            UseBr = true;
            UseStyleTag = true;
        }

        // Every space as &nbsp;
        public bool UseNbsp { get; set; }

        // The spaces that start a line as &nbsp;
        public bool UseForwardNbsp { get; set; }

        // Line breaks as <br>
        public bool UseBr { get; set; }

        // The font in a <style> tag class rather than an inline style
        public bool UseStyleTag { get; set; }

        public string GetHtml(FastColoredTextBox tb)
        {
            string css = string.Format(CultureInfo.InvariantCulture, "font-family: {0}, monospace; font-size: {1}pt;", tb.Font.Name, tb.Font.SizeInPoints);
            StringBuilder sb = new StringBuilder();
            if (UseStyleTag)
            {
                sb.Append("<style type=\"text/css\">.fctb { " + css + " }</style>\n<span class=\"fctb\">");
            }
            else
            {
                sb.Append("<span style=\"" + css + "\">");
            }
            for (int i = 0; i < tb.LinesCount; i++)
            {
                if (i > 0)
                {
                    sb.Append(UseBr ? "<br>\n" : "\n");
                }
                bool hasNonSpace = false;
                foreach (char c in tb.GetLineText(i, true))
                {
                    switch (c)
                    {
                        case ' ':
                            sb.Append(UseNbsp || (UseForwardNbsp && !hasNonSpace) ? "&nbsp;" : " ");
                            break;
                        case '<':
                            hasNonSpace = true;
                            sb.Append("&lt;");
                            break;
                        case '>':
                            hasNonSpace = true;
                            sb.Append("&gt;");
                            break;
                        case '&':
                            hasNonSpace = true;
                            sb.Append("&amp;");
                            break;
                        default:
                            hasNonSpace = true;
                            sb.Append(c);
                            break;
                    }
                }
            }
            sb.Append("</span>");
            return sb.ToString();
        }
    }
}
