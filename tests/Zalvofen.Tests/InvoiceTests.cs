/*
 * Drives the invoices tab of the main window to make invoices for a seeded company, customer and
 * template. It then checks labels, grid state, stored rows and the text of the generated PDFs.
 * Seed must run after the Window is built, because Window calls Admin.New, which sets the current
 * database Seed writes to. NewInvoice leaves the invoice screen open, so Send can change its state
 * and save it in place; both are reused by the report and rule tests. The database holds amounts
 * in cents and VAT rates in hundredths of a percent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    // Invoices, payments and reminders, made through the invoices screen.
    public class InvoiceTests
    {
        // Company, customer and template, as their screens store them
        internal static void Seed()
        {
            // The company data that the PDFs and the warnings read. RuleTests later blanks one of
            // these fields to raise the company warning.
            new Administration().SaveAdministration(Globals.currentDatabase, new List<string> { "1", "Rijwielhandel Dekkers", "Baden Powellweg 123",
                "1234 AB", "Rotterdam", "Nederland", "NL111234567B01", "info@dekkers.example", "NL10 RABO 0123 4567 89", "12345678", "J. Dekkers" });
            // A new customer, given an empty id. It becomes the first entry of the customer combo
            // box, which NewInvoice selects by index 0.
            new Customers().SaveCustomer(Globals.currentDatabase, new List<string> { "", "Janssen Graafwerken B.V.", "G.H. Janssen",
                "Waalkade 45", "1234 GF", "Zaltbommel", "Nederland", "", "", "", "" });
            new Templates().SaveTemplate(Globals.currentDatabase, new List<string> { "", "Standaard", "", "Betalen binnen 30 dagen", "" });
        }

        // Nieuwe factuur with date, customer and template, and one line per { description, VAT, amount }
        internal static int NewInvoice(Window w, DateTime date, params object[][] lines)
        {
            w.Tab(2);
            w.Press(5);
            w.Get<DateTimePicker>("DatInvoice").Value = date;
            w.Get<ComboBox>("CmbInvoiceCustomer").SelectedIndex = 0;
            w.Get<ComboBox>("CmbInvoiceTemplate").SelectedIndex = 0;
            // Button 6 adds an empty line. Each line's values go into the last cells of the row,
            // so { "Toerfiets", 21m, 250m } fills the description, VAT and amount columns whatever
            // columns come before them.
            foreach (object[] line in lines)
            {
                w.Press(6);
                // the new line has no date yet, so it stands first
                var row = w.Grid("DgvInvoices").Rows[0];
                row.Cells[1].Value = date;
                for (int c = 0; c < line.Length; c++) row.Cells[row.Cells.Count - line.Length + c].Value = line[c];
            }
            // Button 4 saves; Globals.invoiceId then holds the id of the saved invoice, which is
            // returned.
            w.Press(4);
            return Globals.invoiceId;
        }

        internal static void Send(Window w)
        {
            // State 2 is the second seeded state, Verzonden. Saving with it sends the invoice,
            // which numbers and freezes it.
            w.Get<ComboBox>("CmbInvoiceState").SelectedValue = 2L;
            w.Press(4);
        }

        [Fact]
        public void InvoiceIsMadeWithLinesTotalsAndVat()
        {
            using (var w = new Window())
            {
                Seed();
                int id = NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m }, new object[] { "Bel", 9m, 10m });

                Assert.Equal(Constants.constInvoice, Globals.currentScreen);
                Assert.Equal(2, w.Grid("DgvInvoices").Rows.Count);
                // Toerfiets at 21% of 250,00 gives 52,50 VAT and Bel at 9% of 10,00 gives 0,90.
                // That makes 260,00 net, 53,40 VAT and 313,40 in total.
                Assert.Equal("Netto:  € 260,00", w.Get<Label>("LblInvoiceTotalAmount").Text);
                Assert.Equal("Btw:  € 53,40", w.Get<Label>("LblInvoiceTotalVatAmount").Text);
                Assert.Equal("Totaal:  € 313,40", w.Get<Label>("LblInvoiceTotal").Text);
                // Until the invoice is sent, its number reads Niet toegekend and its state id is
                // 1.
                Assert.Equal("2024-03-15|Niet toegekend|1", Admin.Field("select invoice_date || '|' || invoice_number || '|' || invoice_state_id from tblinvoice where invoice_id = " + id + ";"));

                // a line edited and one deleted
                w.Grid("DgvInvoices").Rows[0].Cells[4].Value = 300m;
                w.Select("DgvInvoices", 1);
                w.Press(7);
                // Row 0 is the 21% line: at 300,00 it gives 363,00 with VAT. Deleting row 1
                // removes the Bel line from the total.
                Assert.Equal("Totaal:  € 363,00", w.Get<Label>("LblInvoiceTotal").Text);
            }
        }

        [Fact]
        public void SavedInvoiceKeepsItsCustomerStateAndTemplate()
        {
            using (var w = new Window())
            {
                Seed();
                int id = NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m });

                Assert.Equal(1L, w.Get<ComboBox>("CmbInvoiceCustomer").SelectedValue);
                Assert.Equal(1L, w.Get<ComboBox>("CmbInvoiceState").SelectedValue);
                Assert.Equal(1L, w.Get<ComboBox>("CmbInvoiceTemplate").SelectedValue);
                // Adding a line and saving again must leave customer, state and template as they
                // were.
                w.Press(6);
                w.Press(4);
                Assert.Equal("1|1|1", Admin.Field("select invoice_customer_id || '|' || invoice_state_id || '|' || invoice_template_id from tblinvoice where invoice_id = " + id + ";"));
            }
        }

        [Fact]
        public void SendingFreezesAndNumbersTheInvoiceAndItsPdfShowsIt()
        {
            using (var w = new Window())
            {
                Seed();
                int id = NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m }, new object[] { "Bel", 9m, 10m });
                Send(w);

                // The number is the year of the invoice date followed by a four-digit sequence.
                Assert.Equal("Factuur nummer:  2024-0001", w.Get<Label>("LblInvoiceNumber").Text);
                // Sending copies the customer's name into the invoice row, next to the unit
                // setting and template in force.
                Assert.Equal("Janssen Graafwerken B.V.|1|1", Admin.Field("select invoice_customer_name || '|' || invoice_setting_unit || '|' || invoice_template_id from tblinvoice;"));
                // A sent invoice takes no new lines and its grid is read-only; the correction
                // button is the way to change it.
                Assert.False(w.Get<Button>("Button6").Visible);
                Assert.True(w.Grid("DgvInvoices").ReadOnly);
                Assert.True(w.Get<Button>("ButtonCorrection").Visible);

                // the company changes later; the sent invoice keeps what it was sent with
                Admin.Sql("update tbladministration set administration_name = 'Dekkers Fietsen';");
                // Admin.Pdf expects the file under the invoice number and returns its text from
                // pdftotext -layout, so the asserts below match on spacing as well as on words.
                string text = Admin.Pdf(() => w.Press("ButtonPDF"), "2024-0001");
                Assert.Matches(@"Factuurnummer: 2024-0001 +Factuurdatum: 15-3-2024\n +Datum", text);
                Assert.Contains("Rijwielhandel Dekkers", text);
                // the customer's address stands where the lay-out puts it (Klantadres horizontaal 100), not over the company's
                Assert.Matches(@"\n {30,}Janssen Graafwerken B\.V\.\n", text);
                Assert.Matches(@"Te betalen\s+313,40", text);
                Assert.Matches(@"21\s+250,00\s+52,50", text);
                Assert.DoesNotContain("Concept", text);
                Assert.Equal("1|1", Admin.Field("select invoice_customer_id || '|' || invoice_template_id from tblinvoice;"));

                // correction of the sent invoice keeps its number
                w.Call("ShowScreen10", null, null, 900);
                Assert.False(w.Grid("DgvInvoices").ReadOnly);
                w.Grid("DgvInvoices").Rows[1].Cells[4].Value = 20m;
                w.Press(4);
                // 250,00 at 21% is 302,50 and Bel at 20,00 and 9% is 21,80, together 324,30.
                // Saving does not renumber the invoice.
                Assert.Equal("Totaal:  € 324,30", w.Get<Label>("LblInvoiceTotal").Text);
                Assert.Equal("2024-0001", Admin.Field("select invoice_number from tblinvoice;"));
            }
        }

        [Fact]
        public void ConceptPdfIsMarkedConcept()
        {
            using (var w = new Window())
            {
                Seed();
                NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m });
                // An invoice that is not sent is still numbered Niet toegekend, so its PDF is
                // written under that name.
                string text = Admin.Pdf(() => w.Press("ButtonPDF"), "Niet toegekend");
                Assert.Contains("Concept", text);
                Assert.Contains("Factuurnummer: Niet toegekend", text);
            }
        }

        [Fact]
        public void InvoicesAreCopiedArchivedRestoredAndDeleted()
        {
            using (var w = new Window())
            {
                Seed();
                int sent = NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m });
                Send(w);

                // Kopie asks first; its Yes copies and goes back to the list
                new Invoices().CopyInvoice(Globals.currentDatabase, sent);
                // ShowScreen09 reloads the invoice list, so the copy made by CopyInvoice appears
                // as a second row.
                w.Call("ShowScreen09", null, null, 0);
                Assert.Equal(2, w.Grid("DgvInvoices").Rows.Count);
                // The copy is a concept (state 1) for the same customer, with the original line's
                // 25000 cents at 2100, that is 21,00%.
                Assert.Equal("1|1|25000|2100", Admin.Field("select invoice_state_id || '|' || invoice_customer_id || '|' || invoice_detail_total_amount || '|' || invoice_detail_vat from tblinvoice join tblinvoice_detail on invoice_id = invoice_detail_invoice_id where invoice_id <> " + sent + ";"));

                // only sent invoices are archived, only concepts deleted
                w.Select("DgvInvoices", 0, 1);
                // Button 6 on the list archives. Of the two selected rows only the sent invoice
                // goes, leaving the concept copy.
                w.Press(6);
                Assert.Equal("0", Admin.Field("select invoice_active from tblinvoice where invoice_id = " + sent + ";"));
                Assert.Equal(1, w.Grid("DgvInvoices").Rows.Count);
                // Button 2 shows the archived invoices, button 4 restores the selected one and
                // button 1 returns to the active list.
                w.Press(2);
                Assert.Equal("2024-0001", w.Cell("DgvInvoices", 0, 1));
                w.Select("DgvInvoices", 0);
                w.Press(4);
                w.Press(1);
                w.Select("DgvInvoices", 0, 1);
                // Button 7 deletes. With both rows selected, only the concept and its line are
                // removed, so one invoice and one detail row remain.
                w.Press(7);
                Assert.Equal("2024-0001", Admin.Field("select group_concat(invoice_number) from tblinvoice;"));
                Assert.Equal("1", Admin.Field("select count(*) from tblinvoice_detail;"));
            }
        }

        [Fact]
        public void PaymentsAreAddedEditedAndDeleted()
        {
            using (var w = new Window())
            {
                Seed();
                NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m });
                Send(w);
                // Button 8 opens the payments of the sent invoice, and each press of button 6 adds
                // an empty payment row.
                w.Press(8);
                w.Press(6);
                w.Press(6);
                var grid = w.Grid("DgvInvoices");
                grid.Rows[0].Cells[1].Value = "1-4-2024";
                grid.Rows[0].Cells[2].Value = "100,00";
                grid.Rows[1].Cells[1].Value = "2-4-2024";
                grid.Rows[1].Cells[2].Value = "50";
                grid.Rows[1].Cells[3].Value = "Aanbetaling";
                w.Press(4);
                Assert.Equal("Betaald:  € 150,00", w.Get<Label>("LblInvoicePaid").Text);
                // After saving, the latest date comes first, so row 0 is now the payment of
                // 2-4-2024, and the typed "50" shows as 50,00.
                Assert.Equal("2-4-2024|50,00|Aanbetaling", string.Join("|", w.Cell("DgvInvoices", 0, 1), w.Cell("DgvInvoices", 0, 2), w.Cell("DgvInvoices", 0, 3)));

                w.Grid("DgvInvoices").Rows[0].Cells[2].Value = "75,25";
                w.Press(4);
                // Changing row 0 from 50,00 to 75,25 gives 100,00 + 75,25 = 175,25 paid.
                Assert.Equal("Betaald:  € 175,25", w.Get<Label>("LblInvoicePaid").Text);
                w.Select("DgvInvoices", 0);
                w.Press(7);
                Assert.Equal("Betaald:  € 100,00", w.Get<Label>("LblInvoicePaid").Text);
                Assert.Equal("2024-04-01|10000", Admin.Field("select invoice_payment_date || '|' || invoice_payment_amount from tblinvoice_payment;"));
            }
        }

        [Fact]
        public void RemindersAskForTheTotalWithVat()
        {
            using (var w = new Window())
            {
                Seed();
                NewInvoice(w, new DateTime(2024, 3, 15), new object[] { "Toerfiets", 21m, 250m }, new object[] { "Bel", 9m, 10m });
                Send(w);
                // A second invoice stays a concept, so only the sent one is listed for reminders
                // on tab 4.
                NewInvoice(w, new DateTime(2024, 3, 16), new object[] { "Concept", 21m, 5m });
                w.Tab(4);
                Assert.Equal(1, w.Grid("DgvReminder").Rows.Count);

                string[] letters = { "Factuurnummer: 2024-0001", "Betalingsherinnering", "Aanmaning", "Tweede aanmaning (aangetekend)" };
                // Buttons 1 to 4 each write a PDF under the sent invoice's number. Button 1 gives
                // the invoice itself; buttons 2 to 4 give the three letters, which state the total
                // with VAT (313,40), the attached copy and the contact name saved with the
                // company.
                for (int button = 1; button <= 4; button++)
                {
                    // Each press works on the selected reminder row, so the selection is set
                    // before every PDF.
                    w.Select("DgvReminder", 0);
                    string text = Admin.Pdf(() => w.Press(button), "2024-0001");
                    Assert.Contains(letters[button - 1], text);
                    if (button > 1)
                    {
                        Assert.Contains("Te betalen: € 313,40", text);
                        Assert.Contains("Bijlage: Kopie factuur 2024-0001", text);
                        Assert.Contains("J. Dekkers", text);
                    }
                }
            }
        }
    }
}
