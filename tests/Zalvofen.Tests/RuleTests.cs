/*
 * Tests the rules below the screens: invoice numbering per year, the states offered, the warnings,
 * quantity lines and their rounding, VAT rounding per rate in the views, and the Dutch date and
 * amount conversions. Most tests call the storage classes and Conversions directly on a fresh
 * administration from Admin.New; only the states test drives the window. The database holds
 * amounts in cents and quantities and VAT rates in hundredths.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    // The rules the jobs rest on: numbering, states, units, VAT and the Dutch conversions.
    public class RuleTests
    {
        static int Invoice(string date)
        {
            // Saving with id "0" makes a new concept; saving it again with state 2 sends it and
            // gives it a number.
            int id = new Invoices().SaveInvoiceHeader(Globals.currentDatabase, new List<string> { "0", date, "1", "1", "1" });
            return new Invoices().SaveInvoiceHeader(Globals.currentDatabase, new List<string> { id.ToString(), date, "1", "2", "1" });
        }

        static string Number(int id) => Admin.Field("select invoice_number from tblinvoice where invoice_id = " + id + ";");

        [Fact]
        public void InvoicesAreNumberedPerYearWhenSent()
        {
            Admin.New();
            Assert.Equal("2024-0001", Number(Invoice("2024-11-30")));
            Assert.Equal("2024-0002", Number(Invoice("2024-12-31")));
            Assert.Equal("2025-0001", Number(Invoice("2025-01-02")));
            Assert.Equal("2025-0002", Number(Invoice("2025-01-03")));
            // Numbering follows the year of the invoice date, not the order of sending, so this
            // 2024 invoice sent after two 2025 ones still gets 2024-0003.
            Assert.Equal("2024-0003", Number(Invoice("2024-12-31")));

            // saving a sent invoice again keeps its number
            int id = Invoice("2025-02-01");
            new Invoices().SaveInvoiceHeader(Globals.currentDatabase, new List<string> { id.ToString(), "2025-02-01", "1", "2", "1" });
            Assert.Equal("2025-0003", Number(id));
        }

        [Fact]
        public void StatesOfferedFollowTheInvoiceAndMissingDataIsWarned()
        {
            using (var w = new Window())
            {
                // No customer exists yet, so the customer warning shows.
                int id = InvoiceTests.NewInvoice(w, new System.DateTime(2024, 3, 15));
                Assert.Equal("Vergeet niet alle verplichte klantgegevens in te vullen.", w.Get<Label>("LblWarning").Text);
                // A concept is offered states 1 and 2, and a sent invoice states 2 and 3: its own
                // state and the next one.
                Assert.Equal(new[] { "1", "2" }, Ids((System.Data.DataTable)w.Get<ComboBox>("CmbInvoiceState").DataSource));
                Assert.Equal(new[] { "2", "3" }, Ids(new Invoices().GetStates(2)));

                // the customer made later is chosen when the invoice is opened again from the list
                InvoiceTests.Seed();
                w.Tab(2);
                w.Select("DgvInvoices", 0);
                w.Press(4);
                w.Get<ComboBox>("CmbInvoiceCustomer").SelectedIndex = 0;
                w.Press(4);
                Assert.Equal("", w.Get<Label>("LblWarning").Text);

                // Blanking administration_kvk_number switches the warning to the company data. The
                // saves so far have left the invoice a concept.
                Admin.Sql("update tbladministration set administration_kvk_number = '';");
                w.Tab(2);
                w.Select("DgvInvoices", 0);
                w.Press(4);
                Assert.Equal("Vergeet niet alle verplichte bedrijfsgegevens in te vullen.", w.Get<Label>("LblWarning").Text);
                Assert.Equal(1, new Invoices().GetStateId(id));
            }
        }

        static string[] Ids(System.Data.DataTable states)
        {
            var ids = new List<string>();
            foreach (System.Data.DataRow r in states.Rows) ids.Add(r[0].ToString());
            return ids.ToArray();
        }

        [Fact]
        public void LinesWithQuantitiesAreMultipliedAndRounded()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
            Admin.New();
            // Unit 2 turns on quantities, so detail lists carry a quantity and an amount per unit.
            Admin.Sql("update tblsetting set setting_unit = 2;");
            var invoices = new Invoices();
            int id = invoices.SaveInvoiceHeader(Globals.currentDatabase, new List<string> { "0", "2024-03-15", "0", "1", "0" });
            invoices.SaveInvoiceDetail(Globals.currentDatabase, new List<string> { "0", "15-3-2024", "1,5", "Uren", "21", "3,33", "" }, id, 2);
            invoices.SaveInvoiceDetail(Globals.currentDatabase, new List<string> { "0", "15-3-2024", "3", "Banden", "21", "12,50", "" }, id, 2);

            // 1,5 × 3,33 = 4,995 is stored as 500 cents and 3 × 12,50 = 37,50 as 3750. The
            // quantities are kept in hundredths, 150 and 300.
            Assert.Equal("150|333|500,300|1250|3750", Admin.Field("select group_concat(invoice_detail_number || '|' || invoice_detail_amount || '|' || invoice_detail_total_amount) from tblinvoice_detail;"));
            var items = invoices.GetInvoiceItems(id, 2);
            // GetInvoiceItems turns the stored hundredths and cents back into decimals.
            Assert.Equal(1.5m, items.Rows[0]["number"]);
            Assert.Equal(5.00m, items.Rows[0]["total_amount"]);
            // Net is 500 + 3750 = 4250 cents; 21% of that is 892,5, which becomes 893.
            Assert.Equal("4250|893", Admin.Field("select total_invoice_amount || '|' || total_vat_amount from v_vat_total_amounts;"));

            // without quantities the amount is the line total
            invoices.SaveInvoiceDetail(Globals.currentDatabase, new List<string> { "0", "16-3-2024", "Bel", "9", "10" }, id, 1);
            Assert.Equal("1000", Admin.Field("select invoice_detail_total_amount from tblinvoice_detail where invoice_detail_description = 'Bel';"));
            // Without quantities, the items table has five columns.
            Assert.Equal(3, invoices.GetInvoiceItems(id, 1).Columns.Count - 2);

            // a total below a cent is rounded as well
            invoices.SaveInvoiceDetail(Globals.currentDatabase, new List<string> { "0", "17-3-2024", "0,01", "Kopie", "21", "0,50", "" }, id, 2);
            // 0,01 × 0,50 = 0,005 euro is rounded up to 1 cent, not dropped.
            Assert.Equal("1", Admin.Field("select invoice_detail_total_amount from tblinvoice_detail where invoice_detail_description = 'Kopie';"));
        }

        [Fact]
        public void VatIsRoundedPerRateOverTheWholeInvoice()
        {
            Admin.New();
            Admin.Sql("insert into tblinvoice (invoice_date) values ('2024-03-15');");
            // Four lines: two of 5 cents at 21%, one of 7 cents at 9% and one of 1000 cents at 0%.
            Admin.Sql("insert into tblinvoice_detail (invoice_detail_invoice_id, invoice_detail_total_amount, invoice_detail_vat) values " +
                      "(1, 5, 2100), (1, 5, 2100), (1, 7, 900), (1, 1000, 0);");
            // Per rate, lowest first: 0% gives 0; 7 cents at 9% gives 0,63, which becomes 1; 10
            // cents at 21% gives 2,1, which becomes 2.
            Assert.Equal("0:1000:0,900:7:1,2100:10:2", Admin.Field("select group_concat(invoice_detail_vat || ':' || total_amount_per_vat || ':' || vat_amount) from v_vat_amounts;"));
            // Totals are 5 + 5 + 7 + 1000 = 1017 net and 0 + 1 + 2 = 3 VAT.
            Assert.Equal("1017|3", Admin.Field("select total_invoice_amount || '|' || total_vat_amount from v_vat_total_amounts;"));
        }

        [Fact]
        public void DutchDatesAreReadAndShown()
        {
            // Day-month-year with one or two digits, a two-digit year and ISO with single digits
            // all become ISO; a trailing midnight time is dropped.
            Assert.Equal("2024-03-05", Conversions.ToDate("5-3-2024"));
            Assert.Equal("2024-03-05", Conversions.ToDate("05-03-24"));
            Assert.Equal("2024-03-05", Conversions.ToDate("2024-3-5"));
            Assert.Equal("2024-02-29", Conversions.ToDate("29-2-2024 00:00:00"));
            // Dates that do not exist, month 13, 1-1-2000, words and a three-digit month each give
            // an empty string.
            Assert.Equal("", Conversions.ToDate("29-2-2023"));
            Assert.Equal("", Conversions.ToDate("31-4-2024"));
            Assert.Equal("", Conversions.ToDate("1-13-2024"));
            Assert.Equal("", Conversions.ToDate("1-1-2000"));
            Assert.Equal("", Conversions.ToDate("gisteren"));
            Assert.Equal("", Conversions.ToDate("1-123-2024"));
            // ToUserDate reads only ISO and writes day-month-year without leading zeros.
            Assert.Equal("5-3-2024", Conversions.ToUserDate("2024-03-05"));
            Assert.Equal("", Conversions.ToUserDate("5-3-2024"));
        }

        [Fact]
        public void DutchAmountsAreReadAndShownInCents()
        {
            // A dot groups thousands and a comma marks decimals, so 2.571,77 is 257177 cents.
            Assert.Equal(257177, Conversions.StringDecimalToLong("2.571,77", 2));
            Assert.Equal(1250, Conversions.StringDecimalToLong("12,5", 2));
            Assert.Equal(1200, Conversions.StringDecimalToLong("12", 2));
            // A third decimal is rounded away from zero: 12,345 becomes 1235 and -12,345 becomes
            // -1235.
            Assert.Equal(1235, Conversions.StringDecimalToLong("12,345", 2));
            Assert.Equal(-1235, Conversions.StringDecimalToLong("-12,345", 2));
            // Two commas, a currency sign or a trailing dash make the input unreadable, which
            // gives 0.
            Assert.Equal(0, Conversions.StringDecimalToLong("1,2,3", 2));
            Assert.Equal(0, Conversions.StringDecimalToLong("€ 12", 2));
            Assert.Equal(0, Conversions.StringDecimalToLong("12,-", 2));
            // The second argument is the number of decimals: 5 with 3 is 0,005, and with 0 it is
            // 5.
            Assert.Equal("-0,05", Conversions.LongToStringDecimal(-5, 2));
            Assert.Equal("0,005", Conversions.LongToStringDecimal(5, 3));
            Assert.Equal("5", Conversions.LongToStringDecimal(5, 0));
            // Trailing decimal zeros are dropped: 2100 is 21 and 150 is 1,5.
            Assert.Equal("21", Conversions.TrimLongToStringDecimal(2100, 2));
            Assert.Equal("1,5", Conversions.TrimLongToStringDecimal(150, 2));
            Assert.Equal("100", Conversions.TrimLongToStringDecimal(100, 0));
            // Removes the given number of digits with rounding: 499,50 becomes 500 and -499,49
            // becomes -499.
            Assert.Equal(500, Conversions.StripRedundantDigits(49950, 2));
            Assert.Equal(-499, Conversions.StripRedundantDigits(-49949, 2));
            // 1235 cents as a decimal is 12.35.
            Assert.Equal(12.35m, Conversions.ConvertIntToDecimal(1235));
        }
    }
}
