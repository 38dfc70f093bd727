using System.Windows.Forms;
using System.Xml;

namespace Library
{
    public static class MyMessageBox
    {
        /// <summary>
        /// Shows a FormMessageBox modal over owner, with the FormMessageBox element of lang
        /// applied, and returns the result of the button pressed.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, float font_scale, XmlElement lang)
        {
            using (FormMessageBox form = new FormMessageBox(text, caption, buttons, icon, font_scale))
            {
                XmlElement e = lang["FormMessageBox"];
                if (e != null)
                    LangManager.PushControl(e, form);
                return form.ShowDialog(owner);
            }
        }
    }
}
