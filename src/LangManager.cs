using System.Windows.Forms;
using System.Xml;

namespace Library
{
    /// <summary>
    /// Applies language elements to forms and their controls.
    /// </summary>
    public static class LangManager
    {
        /// <summary>
        /// The attribute Text of e becomes the control's text and each child element goes to the
        /// child control of its name; a string table or language document takes e whole.
        /// </summary>
        public static void PushControl(XmlElement e, Control control)
        {
            if (control is CtrlStringTable)
                ((CtrlStringTable)control).Table = new StringTable(e.OuterXml);
            else if (control is CtrlLangDocument)
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.ImportNode(e, true));
                ((CtrlLangDocument)control).Document = doc;
            }
            else
            {
                if (e.HasAttribute("Text"))
                    control.Text = e.GetAttribute("Text");
                foreach (XmlElement child in e.SelectNodes("*"))
                {
                    Control sub = control.Controls[child.Name];
                    if (sub != null)
                        PushControl(child, sub);
                }
            }
        }
    }
}
