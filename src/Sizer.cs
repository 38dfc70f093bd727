using System;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
    /// <summary>
    /// Scales a form laid out for the default font by a font scale.
    /// </summary>
    public class Sizer
    {
        private Form TheForm;

        public Sizer(Form form)
        {
            TheForm = form;
        }

        /// <summary>
        /// Scales the form's font, and each control's location and size, by font_scale.
        /// </summary>
        public void Update(float font_scale)
        {
            Font font = TheForm.Font;
            TheForm.Font = new Font(font.FontFamily, font.Size * font_scale, font.Style, font.Unit);
            foreach (Control control in TheForm.Controls)
            {
                Rectangle r = control.Bounds;
                control.Bounds = new Rectangle(Scale(r.X, font_scale), Scale(r.Y, font_scale),
                    Scale(r.Width, font_scale), Scale(r.Height, font_scale));
            }
        }

        public void FormSize(float font_scale)
        {
            Size size = TheForm.ClientSize;
            TheForm.ClientSize = new Size(Scale(size.Width, font_scale), Scale(size.Height, font_scale));
        }

        private static int Scale(int value, float font_scale)
        {
            return (int)Math.Round(value * font_scale);
        }
    }
}
