/*
 * Checks that a newly created administration has its seed rows, three views and database version,
 * and that a second create on the same path fails. It also checks that CheckDatabase refuses files
 * that are not administrations. Each step reads back through Admin.Field on the file that
 * Admin.New just made current.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Zalvofen.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void NewAdministrationHoldsSeedRowsAndViewsAndIsAccepted()
        {
            string file = Admin.New();

            Assert.True(new Database().CheckDatabase(file));
            Assert.Equal("Niet verzonden,Verzonden,Betaald", Admin.Field("select group_concat(state_name) from (select state_name from tblstate order by state_id);"));
            Assert.Equal("Geen aantallen,Aantallen", Admin.Field("select group_concat(unit_name) from (select unit_name from tblunit order by unit_id);"));
            Assert.Equal("Eenvoudig,Tabel", Admin.Field("select group_concat(layout_name) from (select layout_name from tbllayout order by layout_id);"));
            Assert.Equal("3", Admin.Field("select count(*) from sqlite_master where type = 'view' and name in ('v_vat_amounts', 'v_vat_total_amounts', 'v_invoice_payments');"));
            Assert.Equal("0.2", Admin.Field("select version_database from tblversion;"));
            // Creating on a path that already holds an administration returns false rather than
            // overwriting it.
            Assert.False(new Database().CreateDatabase(file, "0.7", "0.2"));

            // a new invoice line has an empty date
            new Invoices().AddInvoiceItem(file, 1);
            Assert.Equal("''", Admin.Field("select quote(invoice_detail_item_date) from tblinvoice_detail;"));

            // a batch that fails halfway leaves the administration as it was
            Assert.Equal("Not OK", new SQLConnect().ExecuteQueries(file, new List<string> { "delete from tblstate;", "insert into tblnone values (1);" }));
            // The second query names a table that does not exist, so the batch reports "Not OK"
            // and the delete before it is undone: all three states remain.
            Assert.Equal("3", Admin.Field("select count(*) from tblstate;"));
        }

        [Fact]
        public void OtherFilesAreRefused()
        {
            string empty = Path.GetTempFileName();
            // A zero-length temp file, a path that does not exist and a file of plain text are all
            // refused.
            Assert.False(new Database().CheckDatabase(empty));
            Assert.False(new Database().CheckDatabase(empty + ".missing"));
            File.WriteAllText(empty, "Dit is geen administratie.");
            Assert.False(new Database().CheckDatabase(empty));
        }
    }
}
