/*
 * A fixed dialog lists the printer names a Canvas reports and lets the user pick one, starting
 * from the default printer. The float constructor fills the dropdown and creates the InitFile and
 * Sizer that the Load and FormClosing handlers depend on. On load the controls and form are
 * resized for the font scale, the saved layout is read, and any stored "Printer" choice replaces
 * the default. On closing, the current choice and layout are written back under the same
 * "FormPrinter.Init" name. Callers can use CanOpen before showing the dialog; it reports in a
 * message box when no printer exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Library
{
    public class FormPrinter : Form
    {
        private IContainer components;
        private ComboBox DropPrinter;
        private Label LabelPrinter;
        private Button PushCancel;
        private Button PushOK;
        private CtrlLangDocument LangDocument;
        private CtrlStringTable TableMess;
        private string IName;
        public InitFile Init;
        private Sizer TheSizer;
        private float FontScale;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.DropPrinter = new System.Windows.Forms.ComboBox();
            this.LabelPrinter = new System.Windows.Forms.Label();
            this.PushCancel = new System.Windows.Forms.Button();
            this.PushOK = new System.Windows.Forms.Button();
            this.LangDocument = new CtrlLangDocument();
            this.TableMess = new CtrlStringTable();
            this.SuspendLayout();
            // 
            // DropPrinter
            // 
            this.DropPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropPrinter.FormattingEnabled = true;
            this.DropPrinter.Location = new System.Drawing.Point(60, 8);
            this.DropPrinter.Name = "DropPrinter";
            this.DropPrinter.Size = new System.Drawing.Size(288, 21);
            this.DropPrinter.TabIndex = 1;
            // 
            // LabelPrinter
            // 
            this.LabelPrinter.Location = new System.Drawing.Point(8, 12);
            this.LabelPrinter.Name = "LabelPrinter";
            this.LabelPrinter.Size = new System.Drawing.Size(48, 16);
            this.LabelPrinter.TabIndex = 0;
            this.LabelPrinter.Text = "Printer";
            // 
            // PushCancel
            // 
            this.PushCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.PushCancel.Location = new System.Drawing.Point(180, 44);
            this.PushCancel.Name = "PushCancel";
            this.PushCancel.Size = new System.Drawing.Size(75, 23);
            this.PushCancel.TabIndex = 3;
            this.PushCancel.Text = "Cancel";
            this.PushCancel.UseVisualStyleBackColor = true;
            // 
            // PushOK
            // 
            this.PushOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.PushOK.Location = new System.Drawing.Point(100, 44);
            this.PushOK.Name = "PushOK";
            this.PushOK.Size = new System.Drawing.Size(75, 23);
            this.PushOK.TabIndex = 2;
            this.PushOK.Text = "OK";
            this.PushOK.UseVisualStyleBackColor = true;
            // 
            // LangDocument
            // 
            this.LangDocument.Location = new System.Drawing.Point(296, 52);
            this.LangDocument.Name = "LangDocument";
            this.LangDocument.Size = new System.Drawing.Size(52, 16);
            this.LangDocument.TabIndex = 5;
            this.LangDocument.TabStop = false;
            this.LangDocument.Visible = false;
            // 
            // TableMess
            // 
            this.TableMess.Location = new System.Drawing.Point(296, 32);
            this.TableMess.Name = "TableMess";
            this.TableMess.Size = new System.Drawing.Size(52, 16);
            this.TableMess.TabIndex = 4;
            this.TableMess.Table = new StringTable(
    "<StringTable><ErrHeading Text=\"Error\" /><ErrNoPrinter Text=\"There are no printe" +
    "rs available.\" /></StringTable>");
            this.TableMess.TabStop = false;
            this.TableMess.Visible = false;
            // 
            // FormPrinter
            // 
            this.AcceptButton = this.PushOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.PushCancel;
            this.ClientSize = new System.Drawing.Size(354, 72);
            this.ControlBox = false;
            this.Controls.Add(this.TableMess);
            this.Controls.Add(this.LangDocument);
            this.Controls.Add(this.DropPrinter);
            this.Controls.Add(this.LabelPrinter);
            this.Controls.Add(this.PushCancel);
            this.Controls.Add(this.PushOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrinter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.FormPrinter_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrinter_FormClosing);
            this.ResumeLayout(false);
        }

        #region Construction

        public FormPrinter(XmlElement e)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Add return-type form-types to lang document
            LangDocument.Add(new Type[] { typeof(FormMessageBox) });

            // Initialize form/controls with language-specific strings 
            LangManager.PushControl(e, this);
        }

        public FormPrinter(float font_scale)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Add return-type form-types to lang document
            LangDocument.Add(new Type[] { typeof(FormMessageBox) });

            // Construct non-inherited
            IName = "FormPrinter.Init";
            Init = new InitFile();
            TheSizer = new Sizer(this);
            FontScale = font_scale;

            // Initialize printer dropdown
            Canvas canvas = new Canvas();
            string[] names = canvas.Printers;
            // With no printer names the dropdown stays empty and no default is selected, so
            // HasDevice reports false.
            if (names == null)
                return;
            int count = names.Length;
            for (int i = 0; i < count; i++)
                DropPrinter.Items.Add(names[i]);

            // Show default printer
            Printer = canvas.DefaultPrinter;
        }

        #endregion

        #region Access

        /// <summary>
        /// True only when the dropdown holds at least one printer name, which the constructor adds
        /// from the Canvas list.
        /// </summary>
        public bool HasDevice
        {
            get 
            {
                if (DropPrinter.Items.Count == 0)
                    return false;
                return true;
            }
        }

        public string Printer
        {
            get
            {
                // With nothing selected, as with an empty list, the getter returns an empty
                // string, and FormClosing would store that value.
                string st = string.Empty;
                if (DropPrinter.SelectedItem != null)
                    st = (string)DropPrinter.SelectedItem;
                return st;
            }
            set
            {
                // On an empty list the setter does nothing, so SelectedIndex is never set to an
                // index that does not exist.
                int count = DropPrinter.Items.Count;
                if (count > 0)
                {
                    int i = -1;
                    for (int j = 0; j < count; j++)
                    {
                        // Names are compared case-insensitively, and the first match wins.
                        if (string.Compare((string)DropPrinter.Items[j], value, true) == 0)
                        {
                            i = j;
                            break;
                        }
                    }
                    // An unknown name falls back to the first entry; for example, a stored "Old"
                    // with items ["A","B"] selects "A".
                    if (i == -1)
                        i = 0;
                    DropPrinter.SelectedIndex = i;
                }
            }
        }
        #endregion 

        #region Methods

        /// <summary>
        /// Shows the localized "no printers" error owned by the given form when the list is empty,
        /// and returns whether the dialog has anything to offer.
        /// </summary>
        public bool CanOpen(Form owner)
        {
            bool bResult = HasDevice;
            if (bResult == false)
            {   
                string Heading = TableMess.Table["ErrHeading"];
                string Mess = TableMess.Table["ErrNoPrinter"];
                MyMessageBox.Show(owner, Mess, Heading, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, FontScale, LangDocument.Document.DocumentElement);
            }
            return bResult;
        }

        #endregion 

        #region Events

        private void FormPrinter_Load(object sender, EventArgs e)
        {
            // Update control sizes for font
            TheSizer.Update(FontScale);

            // Convert current form size (designer to current font)
            TheSizer.FormSize(FontScale);

            // Setup and load form
            Init.FileLoad(IName);
            // The stored printer is restored only after the file and form layout are loaded. It
            // overrides the default selected in the constructor.
            Init.FormLoad(this);

            // Restore
            if (Init.Exists("Printer"))
                Printer = Init.GetString("Printer"); 
        }

        private void FormPrinter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save
            Init.TokenSet("Printer", Printer);
            // The choice is set before FormSave and FileSave so that it is included in the file
            // written under IName.
            Init.FormSave(this);
            Init.FileSave(IName);
        }

        #endregion 
    }
}
