using System;
using System.Globalization;
using System.Windows.Forms;
using Library;

namespace Example
{
    /// <summary>
    /// Opens the printer dialog as a calling program does and writes the chosen printer on OK.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            float font_scale = 1f;
            if (args.Length > 0)
                font_scale = float.Parse(args[0], CultureInfo.InvariantCulture);
            FormPrinter form = new FormPrinter(font_scale);
            if (!form.CanOpen(null))
                return;
            if (form.ShowDialog() == DialogResult.OK)
                Console.WriteLine(form.Printer);
        }
    }
}
