/*
 * Drives FormPrinter and MyMessageBox through xUnit on a real display, answering their modal
 * message boxes through Box.While, which hooks Application.Idle while a call that may show a box
 * runs. FormPrinterTests need the queues Label and Office with Office as the default, and
 * MessageBoxTests need a system with no printer. Tests run one at a time, and the remembering test
 * restores what it changes so that the tests don't depend on their order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Library;
using Xunit;

// The forms share one display
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // With the queues Label and Office, Office the default
    public class FormPrinterTests
    {
        /// <summary>
        /// With printers present, CanOpen returns true, and any box it shows is closed. An unknown
        /// name falls back to the first queue, Label, and a match ignores case but keeps the listed
        /// spelling.
        /// </summary>
        [Fact]
        public void ChoosesDefaultThenMatchesWithoutCaseOrFallsBackToFirst()
        {
            FormPrinter form = new FormPrinter(1f);
            Assert.True(Box.While(() => form.CanOpen(null), box => box.Close()));
            Assert.Equal("Office", form.Printer);
            form.Printer = "Nowhere";
            Assert.Equal("Label", form.Printer);
            form.Printer = "office";
            Assert.Equal("Office", form.Printer);
        }

        [Fact]
        public void ClosingRemembersPrinterAndPlace()
        {
            // Closing stores the printer and location, and a new form's Show reads them back.
            FormPrinter form = new FormPrinter(1f);
            form.Show();
            form.Printer = "Label";
            form.Location = new Point(120, 90);
            form.Close();
            FormPrinter next = new FormPrinter(1f);
            next.Show();
            string printer = next.Printer;
            Point place = next.Location;
            // Leave the default printer and place for the other tests
            next.Printer = "Office";
            next.Location = Point.Empty;
            next.Close();
            // The asserts come after the restore, because a failing Assert throws and would skip
            // it.
            Assert.Equal("Label", printer);
            Assert.Equal(new Point(120, 90), place);
        }

        [Fact]
        public void LoadScalesFormAndControls()
        {
            FormPrinter form = new FormPrinter(2f);
            form.Show();
            Assert.Equal(2 * Control.DefaultFont.Size, form.Font.Size);
            // At scale 2, the OK button's unscaled bounds (100, 44, 75, 23) double to (200, 88,
            // 150, 46).
            Assert.Equal(new Rectangle(200, 88, 150, 46), form.Controls["PushOK"].Bounds);
            form.Close();
        }

        [Fact]
        public void LanguageElementSetsTexts()
        {
            // A language element given to the constructor sets texts by control name. PushOK has
            // no child element, so it keeps OK.
            FormPrinter form = new FormPrinter(Box.Xml("<FormPrinter Text='Drucken'>" +
                "<LabelPrinter Text='Drucker' /><PushCancel Text='Abbrechen' /></FormPrinter>"));
            Assert.Equal("Drucken", form.Text);
            Assert.Equal("Drucker", form.Controls["LabelPrinter"].Text);
            Assert.Equal("Abbrechen", form.Controls["PushCancel"].Text);
            Assert.Equal("OK", form.Controls["PushOK"].Text);
        }
    }

    // Run where CUPS lists no printer
    [Trait("Category", "NoPrinter")]
    public class MessageBoxTests
    {
        [Fact]
        public void CanOpenWithNoPrinterWarns()
        {
            FormPrinter form = new FormPrinter(1f);
            string[] texts = null;
            // With no printer, CanOpen shows an error box and returns false.
            Assert.False(Box.While(() => form.CanOpen(null), box => texts = Box.Read(box)));
            Assert.False(form.HasDevice);
            Assert.Equal(new[] { "Error", "There are no printers available.", "OK" }, texts);
        }

        [Fact]
        public void CanOpenWarnsInPushedLanguage()
        {
            FormPrinter form = new FormPrinter(1f);
            // TableMess replaces the form's string table and LangDocument replaces its language
            // document, so the message texts and the box's OK button both come from this element.
            LangManager.PushControl(Box.Xml("<FormPrinter><TableMess><ErrHeading Text='Fehler' />" +
                "<ErrNoPrinter Text='Kein Drucker.' /></TableMess><LangDocument><FormMessageBox>" +
                "<PushOK Text='Schade' /></FormMessageBox></LangDocument></FormPrinter>"), form);
            string[] texts = null;
            Box.While(() => form.CanOpen(null), box => texts = Box.Read(box));
            Assert.Equal(new[] { "Fehler", "Kein Drucker.", "Schade" }, texts);
        }

        [Fact]
        public void ShowReturnsButtonClicked()
        {
            XmlElement lang = Box.Xml("<LangDocument><FormMessageBox><PushYes Text='Ja' />" +
                "</FormMessageBox></LangDocument>");
            string yes = null;
            // Show returns the DialogResult of the clicked button, No here. The Yes text is read
            // while the box is open, after the language element has renamed it.
            Assert.Equal(DialogResult.No, Box.While(() => MyMessageBox.Show(null, "Sure?", "Question",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, 1f, lang), box =>
            {
                yes = box.Controls["PushYes"].Text;
                ((Button)box.Controls["PushNo"]).PerformClick();
            }));
            Assert.Equal("Ja", yes);
        }
    }

    internal static class Box
    {
        // Runs open; a message box that it shows is handed to act, which closes it
        public static T While<T>(Func<T> open, Action<Form> act)
        {
            // Declared first so the delegate can unsubscribe itself by name.
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is FormMessageBox)
                    {
                        // Unsubscribing before act stops later idle events from handing over the
                        // same box again.
                        Application.Idle -= idle;
                        act(form);
                        break;
                    }
            };
            Application.Idle += idle;
            T result = open();
            // This removes the handler when no box ever appeared.
            Application.Idle -= idle;
            return result;
        }

        // The caption, message and OK text of a box, which is then closed
        public static string[] Read(Form box)
        {
            // The texts are read before Close, which ends the box's ShowDialog.
            string[] texts = { box.Text, box.Controls["LabelMess"].Text, box.Controls["PushOK"].Text };
            box.Close();
            return texts;
        }

        public static XmlElement Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }
    }
}
