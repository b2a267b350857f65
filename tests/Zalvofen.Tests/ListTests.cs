/*
 * Takes the templates, customers and costs screens through their full lifecycle by pressing the
 * numbered buttons on the left. After each step it checks the list shown and the stored rows. A
 * button number does different things on different screens, so each press depends on the screen
 * the previous one left open; moving one press changes what every later press does. Type fills a
 * detail screen's value column from the second row on, while Enter finds the row by its field
 * label.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    // Templates, customers and costs: list, new, edit, save, archive, restore, delete.
    public class ListTests
    {
        [Fact]
        public void TemplatesAreMadeEditedArchivedRestoredAndDeleted()
        {
            using (var w = new Window())
            {
                w.Tab(0);
                // Button 3 lists templates and button 7 opens a new one. The first two values
                // typed land in template_name and template_message, as the later query shows.
                w.Press(3);
                w.Press(7);
                w.Type("DgvAdmin", "Standaard", "Let op!", "Betalen binnen 30 dagen", "");
                w.Press(6);
                Assert.Equal(Constants.constTemplates, Globals.currentScreen);
                Assert.Equal("Standaard", w.Cell("DgvAdmin", 0, 1));

                w.Select("DgvAdmin", 0);
                w.Press(6);
                // Only the name is typed. The unchanged message and a count of 1 show the edit
                // updated the row instead of adding one.
                w.Type("DgvAdmin", "Gewijzigd");
                w.Press(6);
                Assert.Equal("Gewijzigd|Let op!|1", Admin.Field("select template_name || '|' || template_message || '|' || count(*) from tbltemplate;"));

                w.Select("DgvAdmin", 0);
                // On the template list button 8 archives, button 4 shows the archive, and button 6
                // there restores.
                w.Press(8);
                Assert.Equal(0, w.Grid("DgvAdmin").Rows.Count);
                w.Press(4);
                Assert.Equal("Gewijzigd", w.Cell("DgvAdmin", 0, 1));
                w.Select("DgvAdmin", 0);
                w.Press(6);
                Assert.Equal("1", Admin.Field("select template_active from tbltemplate;"));

                w.Press(3);
                w.Select("DgvAdmin", 0);
                w.Press(8);
                w.Press(4);
                w.Select("DgvAdmin", 0);
                // After archiving again, button 7 on the archive deletes the template outright.
                w.Press(7);
                Assert.Equal("0", Admin.Field("select count(*) from tbltemplate;"));

                // a save that the database refuses is reported, not passed over
                Admin.Sql("create trigger refuse before insert on tbltemplate begin select raise(abort, 'database is locked'); end;");
                w.Press(3);
                w.Press(7);
                w.Type("DgvAdmin", "Nieuw");
                Assert.Equal(new[] { "Foutmelding" }, w.Dialogs(() => w.Press(6)));
            }
        }

        [Fact]
        public void CustomersAreMadeEditedArchivedRestoredAndDeleted()
        {
            using (var w = new Window())
            {
                w.Tab(1);
                w.Press(1);
                Assert.Equal(Constants.buttonTarget[61], Globals.currentScreen);
                w.Press(5);
                // The save button of a blank customer is disabled until a value is typed; Press
                // checks it is enabled again afterwards.
                Assert.False(w.Get<Button>("Button4").Enabled);
                w.Type("DgvCustomers", "Janssen Graafwerken B.V.", "G.H. Janssen", "Waalkade 45", "1234 GF", "Zaltbommel",
                       "Nederland", "NL12345678B01", "0418-123456", "gh@janssen.example", "Vaste klant");
                w.Press(4);
                w.Press(5);
                w.Type("DgvCustomers", "Bakker");
                w.Press(4);
                Assert.Equal(Constants.constCustomers, Globals.currentScreen);
                // The second customer comes first in the list, ahead of the one typed first.
                Assert.Equal("Bakker", w.Cell("DgvCustomers", 0, 1));

                w.Select("DgvCustomers", 1);
                w.Press(4);
                // Nulls skip rows, so only the ninth value, the e-mail, is typed. Town and remark
                // must keep their values.
                w.Type("DgvCustomers", null, null, null, null, null, null, null, null, "info@janssen.example");
                w.Press(4);
                Assert.Equal("Zaltbommel|info@janssen.example|Vaste klant", Admin.Field("select customer_town || '|' || customer_email || '|' || customer_remark from tblcustomer where customer_name like 'Janssen%';"));

                w.Select("DgvCustomers", 0);
                // Button 7 deletes the selected active customer and button 6 archives the other,
                // leaving the active list empty. Then button 2 shows the archive and button 4
                // restores.
                w.Press(7);
                w.Select("DgvCustomers", 0);
                w.Press(6);
                Assert.Equal(0, w.Grid("DgvCustomers").Rows.Count);
                w.Press(2);
                Assert.Equal("Janssen Graafwerken B.V.", w.Cell("DgvCustomers", 0, 1));
                w.Select("DgvCustomers", 0);
                w.Press(4);
                Assert.Equal("Janssen Graafwerken B.V.", Admin.Field("select group_concat(customer_name) from tblcustomer where customer_active = 1;"));

                w.Press(1);
                w.Select("DgvCustomers", 0);
                w.Press(6);
                w.Press(2);
                w.Select("DgvCustomers", 0);
                // On the customer archive, button 5 deletes, so no customer rows remain.
                w.Press(5);
                Assert.Equal("0", Admin.Field("select count(*) from tblcustomer;"));
            }
        }

        [Fact]
        public void CostsKeepEveryFieldInItsPlace()
        {
            using (var w = new Window())
            {
                w.Tab(3);
                w.Press(5);
                // Enter finds each row by its label, so these lines do not depend on the order of
                // the cost screen's rows.
                w.Enter("DgvCosts", "Factuurdatum", "15-3-2024");
                w.Enter("DgvCosts", "Categorie", "Kantoor");
                w.Enter("DgvCosts", "Omschrijving", "Printerpapier");
                w.Enter("DgvCosts", "Bedrag", "12,50");
                w.Enter("DgvCosts", "Btw", "2,63");
                w.Enter("DgvCosts", "Betaaldatum", "20-3-2024");
                w.Press(4);
                // Amounts are stored in cents and dates as ISO strings: 12,50 becomes 1250 and
                // 15-3-2024 becomes 2024-03-15.
                Assert.Equal("Kantoor|Printerpapier|1250|263|2024-03-15|2024-03-20", Admin.Field(
                    "select cost_category || '|' || cost_description || '|' || cost_amount_exclusive_vat || '|' || cost_vat_amount || '|' || cost_invoice_date || '|' || cost_payment_date from tblcost;"));
                // Column 6 of the list is the total, 12,50 + 2,63 = 15,13.
                Assert.Equal("15-3-2024|Kantoor|Printerpapier|12,50|2,63|15,13|20-3-2024",
                    string.Join("|", new[] { 1, 2, 3, 4, 5, 6, 7 }.Select(c => w.Cell("DgvCosts", 0, c))));

                // opened and saved unchanged, then edited
                w.Select("DgvCosts", 0);
                // Saving an opened cost without changes must leave every field in place; after the
                // edit only the description differs.
                w.Press(4);
                w.Enter("DgvCosts", "Omschrijving", "Printerpapier A4");
                w.Press(4);
                Assert.Equal("Kantoor|Printerpapier A4|1250|263|2024-03-15|2024-03-20", Admin.Field(
                    "select cost_category || '|' || cost_description || '|' || cost_amount_exclusive_vat || '|' || cost_vat_amount || '|' || cost_invoice_date || '|' || cost_payment_date from tblcost;"));

                w.Select("DgvCosts", 0);
                // Button 6 archives, 2 shows the archive, 4 restores, 1 returns to the active list
                // and 7 deletes.
                w.Press(6);
                Assert.Equal(0, w.Grid("DgvCosts").Rows.Count);
                w.Press(2);
                w.Select("DgvCosts", 0);
                w.Press(4);
                Assert.Equal("1", Admin.Field("select cost_active from tblcost;"));
                w.Press(1);
                w.Select("DgvCosts", 0);
                w.Press(7);
                Assert.Equal("0", Admin.Field("select count(*) from tblcost;"));
            }
        }
    }
}
