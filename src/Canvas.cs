using System.Drawing.Printing;

namespace Library
{
    /// <summary>
    /// The printers of the system, as System.Drawing.Printing lists them.
    /// </summary>
    public class Canvas
    {
        /// <summary>
        /// Names of the installed printers; null when there is none.
        /// </summary>
        public string[] Printers
        {
            get
            {
                PrinterSettings.StringCollection list = PrinterSettings.InstalledPrinters;
                if (list.Count == 0)
                    return null;
                // By index: Mono's StringCollection.CopyTo is not implemented
                string[] names = new string[list.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = list[i];
                return names;
            }
        }

        public string DefaultPrinter
        {
            get { return new PrinterSettings().PrinterName; }
        }
    }
}
