using System.Windows.Forms;

namespace Library
{
    /// <summary>
    /// Hidden control that holds a form's messages, so that a language element can replace them.
    /// </summary>
    public class CtrlStringTable : Control
    {
        public StringTable Table { get; set; }
    }
}
