/*
 * Builds a modal message dialog in code: an optional 32-pixel system icon, a label sized to the
 * measured text, and a right-aligned row of buttons chosen by the MessageBoxButtons value, each
 * returning the DialogResult of its own name. Everything is laid out at the unscaled font, and the
 * Load handler then has Sizer scale the controls and the client size by the font scale given to
 * the constructor. The controls are named LabelMess and Push plus the button word, which are the
 * names that language elements address.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Library
{
    /// <summary>
    /// The form of MyMessageBox: an icon, the text and one button a result.
    /// </summary>
    public class FormMessageBox : Form
    {
        // The results of each MessageBoxButtons value, by value
        private static readonly string[] Results = { "OK", "OK Cancel", "Abort Retry Ignore",
            "Yes No Cancel", "Yes No", "Retry Cancel" };
        private Sizer TheSizer;
        private float FontScale;

        public FormMessageBox(string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, float font_scale)
        {
            // Hand, Question, Exclamation and Asterisk are 16, 32, 48 and 64
            Icon image = new Icon[] { null, SystemIcons.Hand, SystemIcons.Question,
                SystemIcons.Exclamation, SystemIcons.Asterisk }[(int)icon / 16];
            // left is the label's x: 12 with no icon, or 56 with the 32-pixel icon at x 12. The
            // icon slot above is (int)icon / 16, so Question (32) picks slot 2 and None (0) picks
            // the null slot.
            int left = 12;
            if (image != null)
            {
                PictureBox picture = new PictureBox();
                picture.Image = image.ToBitmap();
                picture.Bounds = new Rectangle(12, 12, 32, 32);
                this.Controls.Add(picture);
                left = 56;
            }

            // Laid out at the designer's size for the text; Load scales it by font_scale
            Label label = new Label();
            label.Name = "LabelMess";
            label.Text = text;
            Size size = TextRenderer.MeasureText(text, this.Font);
            label.Bounds = new Rectangle(left, 12, size.Width + 8, Math.Max(size.Height, 32));
            label.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(label);

            // MessageBoxButtons OK through RetryCancel are 0 to 5, so the value indexes Results
            // directly, and each word is also a DialogResult member name for Enum.Parse.
            string[] names = Results[(int)buttons].Split(' ');
            int width = Math.Max(label.Right + 12, names.Length * 81 + 18);
            for (int i = 0; i < names.Length; i++)
            {
                Button push = new Button();
                push.Name = "Push" + names[i];
                push.Text = names[i];
                push.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), names[i]);
                // Buttons are 75 wide at an 81 stride, with 12-pixel side margins. For YesNo with
                // width 180, Yes sits at 180 - 162 - 6 = 12 and No at 93, ending at 168.
                push.Bounds = new Rectangle(width - (names.Length - i) * 81 - 6, label.Bottom + 12, 75, 23);
                this.Controls.Add(push);
                if (i == 0)
                    this.AcceptButton = push;
                // Because this is assigned on every pass, the last button cancels and the first
                // accepts; with OK alone, one button does both.
                this.CancelButton = push;
            }

            // Turning off automatic scaling leaves Sizer in Load as the only thing that rescales
            // the layout.
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(width, label.Bottom + 47);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
            this.Load += new EventHandler(this.FormMessageBox_Load);
            TheSizer = new Sizer(this);
            FontScale = font_scale;
        }

        private void FormMessageBox_Load(object sender, EventArgs e)
        {
            // Update control sizes for font, then the form's size
            TheSizer.Update(FontScale);
            TheSizer.FormSize(FontScale);
        }
    }
}
