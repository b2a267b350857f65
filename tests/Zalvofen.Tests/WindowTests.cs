/*
 * xUnit tests that drive the main invoicing form, FrmZalvofen, mostly through a Window helper that
 * exposes its private controls, handlers and buttons by name. They check start-up visibility, the
 * default invoices screen, saving administration and lay-out data through the DgvAdmin grid,
 * closing behaviour, numpad decimal input and the manual shipped beside the program. Several tests
 * read results back through Admin queries, Globals and the application settings, so they depend on
 * state that outlives a single form instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartShowsOnlyTheMenuUntilAnAdministrationIsOpened()
        {
            using (var form = new FrmZalvofen())
            {
                form.Show();
                var window = typeof(FrmZalvofen);
                // The controls are non-public instance fields read by reflection; if a field is
                // renamed, GetField returns null and GetValue throws, failing the test.
                Func<string, Control> control = name => (Control)window.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // Before any administration is opened only the menu strip is visible; the tab
                // container and side panel stay hidden.
                Assert.True(control("MnuZalvofen").Visible);
                Assert.False(control("TabContainer").Visible);
                Assert.False(control("PnlMenu").Visible);
            }
        }

        [Fact]
        public void NewAdministrationOpensOnTheInvoicesScreen()
        {
            using (var w = new Window())
            {
                Assert.True(w.Get<TabControl>("TabContainer").Visible);
                Assert.Same(w.Get<TabPage>("TabInvoices"), w.Get<TabControl>("TabContainer").SelectedTab);
                Assert.Equal(Constants.constInvoices, Globals.currentScreen);
                Assert.Equal("Zalvofen Factuur - [Facturen]", w.Form.Text);
                Assert.Equal("Nieuwe factuur", w.Get<Button>("Button5").Text);
            }
        }

        [Fact]
        public void ClosingDeletesThePreviewAndKeepsTheWindowSize()
        {
            // The preview is created first so that its absence afterwards proves the close handler
            // deleted it.
            string preview = Path.GetTempPath() + "Laatste-factuur.pdf";
            File.WriteAllText(preview, "%PDF");
            var w = new Window();
            // The size is set just before closing so the test can check that closing stores the
            // current client size.
            w.Form.ClientSize = new Size(900, 500);
            w.Call("MnuItemClose_Click", null, EventArgs.Empty);

            Assert.False(File.Exists(preview));
            // Reload rereads the persisted settings, so the assertion checks the saved value
            // rather than the in-memory one.
            Properties.Settings.Default.Reload();
            Assert.Equal(new Size(900, 500), Properties.Settings.Default.Size);
        }

        [Fact]
        public void AdministrationIsSavedFromItsScreen()
        {
            using (var w = new Window())
            {
                w.Tab(0);
                // The save button starts disabled and only becomes usable after the grid has been
                // edited.
                Assert.False(w.Get<Button>("Button6").Enabled);
                // The values are typed down the administration grid in this order; the city, the
                // fourth value, is later read back from row 4, column 2.
                w.Type("DgvAdmin", "Rijwielhandel Dekkers", "Baden Powellweg 123", "1234 AB", "Rotterdam", "Nederland",
                       "NL111234567B01", "info@dekkers.example", "NL10 RABO 0123 4567 89", "12345678", "J. Dekkers");
                w.Press(6);

                Assert.Equal("Rijwielhandel Dekkers", new Administration().GetAdministrationName());
                // The signature, the last value typed, is read straight from the database to show
                // that every field was stored.
                Assert.Equal("J. Dekkers", Admin.Field("select administration_signature from tbladministration;"));
                Assert.Equal("Rotterdam", w.Cell("DgvAdmin", 4, 2));
            }
        }

        [Fact]
        public void LayoutIsSavedAndPreviewedWithLogo()
        {
            using (var w = new Window())
            {
                // The logo cell opens its file dialog on the lay-out screen, not on a long template list.
                for (int i = 1; i <= 13; i++) Admin.Sql("insert into tbltemplate (template_name) values ('Sjabloon " + i + "');");
                // Row 12, column 2 is the logo cell, which receives the logo path below.
                var logoCell = new DataGridViewCellEventArgs(2, 12);
                w.Tab(0);
                w.Press(3);
                // On the template list (button 3) a click on that cell opens no dialog; on the
                // lay-out screen (button 2) it opens exactly one.
                Assert.Empty(w.Dialogs(() => w.Call("DgvAdmin_CellClick", null, logoCell)));
                w.Press(2);
                Assert.Single(w.Dialogs(() => w.Call("DgvAdmin_CellClick", null, logoCell)));
                // Rows 14 and 15 are combo boxes, and the values set in them are stored as
                // setting_unit and setting_layout.
                Assert.IsType<DataGridViewComboBoxCell>(w.Grid("DgvAdmin").Rows[14].Cells[2]);
                Assert.IsType<DataGridViewComboBoxCell>(w.Grid("DgvAdmin").Rows[15].Cells[2]);

                // The logo cell opens a file dialog; its answer is written in the cell.
                string logo = Path.GetTempPath() + "zalvofen-logo.png";
                using (var bitmap = new Bitmap(40, 20)) bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
                w.Grid("DgvAdmin").Rows[12].Cells[2].Value = logo;
                w.Grid("DgvAdmin").Rows[14].Cells[2].Value = "2";
                w.Grid("DgvAdmin").Rows[15].Cells[2].Value = "2";
                w.Press(6);
                // The three setting columns are joined with '|' so that one query checks all of
                // them.
                Assert.Equal("2|2|" + logo, Admin.Field("select setting_unit || '|' || setting_layout || '|' || setting_logo_filename from tblsetting;"));

                string text = Admin.Pdf(() => w.Press(8), "2023-0324");
                Assert.Contains("Voorbeeld", text);
                Assert.Contains("Aantal", text);
                Assert.Matches(@"\s1\s+Toerfiets", text);
                Assert.Contains("1059,36", text);
            }
        }

        [Fact]
        public void NumpadDecimalKeyTypesAComma()
        {
            using (var w = new Window())
            {
                // The numpad Decimal KeyDown marks the next '.' KeyPress, which the form turns
                // into a comma.
                w.Call("FrmZalvofen_KeyDown", w.Form, new KeyEventArgs(Keys.Decimal));
                var press = new KeyPressEventArgs('.');
                w.Call("FrmZalvofen_KeyPress", w.Form, press);
                Assert.Equal(',', press.KeyChar);

                // A second '.' with no Decimal key before it stays unchanged, so the conversion
                // applies to one keypress only.
                press = new KeyPressEventArgs('.');
                w.Call("FrmZalvofen_KeyPress", w.Form, press);
                Assert.Equal('.', press.KeyChar);
            }
        }

        [Fact]
        public void HelpManualStandsBesideTheProgram()
        {
            // Help > Zalvofen help opens the manual by its name from the program's folder.
            string folder = Path.GetDirectoryName(typeof(FrmZalvofen).Assembly.Location);
            // The manual must be found under this exact file name in the folder of the program's
            // assembly.
            string text = Admin.Text(Path.Combine(folder, "Zalvofen Factuur Windows.pdf"));
            Assert.Contains("Zalvofen Factuur – Handleiding", text);
            Assert.Contains("Verzonden", text);
        }
    }
}
