using System.Xml;

namespace Library
{
    /// <summary>
    /// Named strings: under the root one element a string, named by its key, its text in Text.
    /// </summary>
    public class StringTable
    {
        private XmlElement Root;

        public StringTable(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Root = doc.DocumentElement;
        }

        public string this[string key]
        {
            get { return Root[key].GetAttribute("Text"); }
        }
    }
}
