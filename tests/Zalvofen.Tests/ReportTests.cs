/*
 * Builds two sent invoices, a concept, two payments and three costs directly through the storage
 * classes, then opens the reports tab. Each report's rows are compared as pipe-joined formatted
 * cells. Buttons 1 to 8 switch the same grid between reports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    public class ReportTests
    {
        // A sent invoice with its lines { date, description, VAT, amount }, stored as the invoice screen stores it
        static int SentInvoice(string date, params string[][] lines)
        {
            var invoices = new Invoices();
            // Id "0" makes a new header whose id is returned. The lines are added, then the header
            // is saved again with state 2, which sends it.
            int id = invoices.SaveInvoiceHeader(Globals.currentDatabase, new List<string> { "0", date, "1", "1", "1" });
            foreach (string[] line in lines)
                invoices.SaveInvoiceDetail(Globals.currentDatabase, new List<string> { "0" }.Concat(line).ToList(), id, 1);
            invoices.SaveInvoiceHeader(Globals.currentDatabase, new List<string> { id.ToString(), date, "1", "2", "1" });
            return id;
        }

        static string[] Rows(Window w) => w.Grid("DgvReports").Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();

        [Fact]
        public void ReportsSumInvoicesPaymentsAndCosts()
        {
            using (var w = new Window())
            {
                InvoiceTests.Seed();
                int first = SentInvoice("2024-02-10", new[] { "10-2-2024", "Toerfiets", "21", "250" }, new[] { "10-2-2024", "Bel", "9", "10" });
                SentInvoice("2024-05-20", new[] { "20-5-2024", "Reparatie", "21", "100" });
                // A concept without lines, dated 2024-06-01.
                new Invoices().SaveInvoiceHeader(Globals.currentDatabase, new List<string> { "0", "2024-06-01", "1", "1", "1" });
                Admin.Sql("insert into tblinvoice_payment (invoice_payment_invoice_id, invoice_payment_date, invoice_payment_amount) values " +
                          "(" + first + ", '2024-02-15', 10000), (" + first + ", '2024-02-20', 10000);");
                var costs = new Costs();
                // The first two costs are identical and both count. The third has no payment date,
                // so it stays open.
                costs.SaveCost(Globals.currentDatabase, new List<string> { "", "Kantoor", "Papier", "40", "8,40", "1-2-2024", "25-2-2024" });
                costs.SaveCost(Globals.currentDatabase, new List<string> { "", "Kantoor", "Papier", "40", "8,40", "1-2-2024", "25-2-2024" });
                costs.SaveCost(Globals.currentDatabase, new List<string> { "", "Auto", "Benzine", "20", "4,20", "1-3-2024", "" });

                w.Tab(5);
                // Yearly invoices: net 260 + 100 = 360,00, VAT 53,40 + 21,00 = 74,40, total
                // 434,40, paid 2 × 100,00 = 200,00, open 234,40.
                Assert.Equal(new[] { "2024|360,00|74,40|434,40|200,00|234,40" }, Rows(w));
                w.Press(2);
                // Costs: 40 + 40 + 20 = 100,00 and VAT 21,00. Only the two with a payment date
                // count as paid, 96,80, leaving 24,20 open.
                Assert.Equal(new[] { "2024|100,00|21,00|121,00|96,80|24,20" }, Rows(w));
                w.Press(3);
                // Per month: 200,00 received and 96,80 paid in February leave 103,20.
                Assert.Equal(new[] { "2024|Februari|200,00|96,80|103,20" }, Rows(w));
                w.Press(4);
                Assert.Equal(new[] { "Janssen Graafwerken B.V.|2024-02-10|313,40|200,00|113,40", "Janssen Graafwerken B.V.|2024-05-20|121,00|0,00|121,00" }, Rows(w));
                w.Press(5);
                Assert.Equal(new[] { "2024-03-01|Benzine|20,00|4,20|24,20" }, Rows(w));
                w.Press(6);
                // Per month and rate: 21% VAT is 52,50 in February and 21,00 in May, and the 9%
                // total is 10,90 in February.
                Assert.Contains("2024|21|Btw||52,50|||21,00|||||||", Rows(w));
                Assert.Contains("2024|9|Totaal||10,90||||||||||", Rows(w));
                w.Press(7);
                // Per quarter: 250,00 at 21% in the first quarter and 100,00 in the second.
                Assert.Contains("2024|21|Bedrag|250,00|100,00||", Rows(w));
                w.Press(8);
                // Per rate for the whole year, lowest rate first.
                Assert.Equal(new[] { "2024|9|Bedrag|10,00", "2024|9|Btw|0,90", "2024|9|Totaal|10,90",
                                     "2024|21|Bedrag|350,00", "2024|21|Btw|73,50", "2024|21|Totaal|423,50" }, Rows(w));

                // a year without any payment is open for its whole total
                SentInvoice("2023-11-01", new[] { "1-11-2023", "Bel", "21", "100" });
                // 2023 is now row 0. It has no payments, so paid is blank and open is its whole
                // 121,00.
                w.Press(1);
                Assert.Equal("2023|100,00|21,00|121,00||121,00", Rows(w)[0]);
            }
        }
    }
}
