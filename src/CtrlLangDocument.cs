using System;
using System.Windows.Forms;
using System.Xml;

namespace Library
{
    /// <summary>
    /// Hidden control whose document holds a language element for each form type its form opens.
    /// </summary>
    public class CtrlLangDocument : Control
    {
        public XmlDocument Document { get; set; }

        public CtrlLangDocument()
        {
            Document = new XmlDocument();
            Document.AppendChild(Document.CreateElement("LangDocument"));
        }

        /// <summary>
        /// Appends an element named by each type's Name.
        /// </summary>
        public void Add(Type[] types)
        {
            foreach (Type type in types)
                Document.DocumentElement.AppendChild(Document.CreateElement(type.Name));
        }
    }
}
