using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace Zalvofen
{
    class Database
    {
        /// <summary>
        /// Each row describes one column: table name, column name, SQL type, "1" for PRIMARY KEY
        /// AUTOINCREMENT, "1" for NOT NULL, and a default value. Rows of one table must stay
        /// contiguous, because GetDatabaseDDL starts a new CREATE TABLE whenever the table name
        /// changes. A default starting with a quote, such as "''", is used as written. Any other
        /// non-empty default is wrapped in quotes, so "25" becomes DEFAULT '25', which SQLite's
        /// INTEGER affinity stores as the number 25.
        /// </summary>
        private readonly string[,] databaseDDL = new string[,]
        {
            { "tbladministration", "administration_id", "INTEGER", "1", "", ""},
            { "tbladministration", "administration_name", "VARCHAR(255)", "", "", "Bedrijfsnaam"},
            { "tbladministration", "administration_address", "VARCHAR(255)", "", "", "Adres"},
            { "tbladministration", "administration_postcode", "VARCHAR(255)", "", "", "Postcode"},
            { "tbladministration", "administration_town", "VARCHAR(255)", "", "", "Plaats"},
            { "tbladministration", "administration_country", "VARCHAR(255)", "", "", ""},
            { "tbladministration", "administration_vat_number", "VARCHAR(255)", "", "", "BTW nummer"},
            { "tbladministration", "administration_email", "VARCHAR(255)", "", "", ""},
            { "tbladministration", "administration_accountnumber", "VARCHAR(255)", "", "", "Rekeningnummer"},
            { "tbladministration", "administration_kvk_number", "VARCHAR(255)", "", "", "KvK nummer"},
            { "tbladministration", "administration_signature", "VARCHAR(255)", "", "", ""},
            { "tblsetting", "setting_id", "INTEGER", "1", "", ""},
            { "tblsetting", "setting_top_margin", "INTEGER", "", "", "25"},
            { "tblsetting", "setting_bottom_margin", "INTEGER", "", "", "25"},
            { "tblsetting", "setting_left_margin", "INTEGER", "", "", "25"},
            { "tblsetting", "setting_right_margin", "INTEGER", "", "", "15"},
            { "tblsetting", "setting_address_horizontal", "INTEGER", "", "", "0"},
            { "tblsetting", "setting_address_vertical", "INTEGER", "", "", "0"},
            { "tblsetting", "setting_customer_address_horizontal", "INTEGER", "", "", "100"},
            { "tblsetting", "setting_customer_address_vertical", "INTEGER", "", "", "25"},
            { "tblsetting", "setting_logo_horizontal", "INTEGER", "", "", "130"},
            { "tblsetting", "setting_logo_vertical", "INTEGER", "", "", "0"},
            { "tblsetting", "setting_logo_size", "INTEGER", "", "", "10"},
            { "tblsetting", "setting_logo_filename", "VARCHAR(255)", "", "", ""},
            { "tblsetting", "setting_invoice_line_vertical", "INTEGER", "", "", "70"},
            { "tblsetting", "setting_unit", "INTEGER", "", "", "1"},
            { "tblsetting", "setting_layout", "INTEGER", "", "", "1"},
            { "tblsetting", "setting_active", "INTEGER", "", "1", "1"},
            { "tblcost", "cost_id", "INTEGER", "1", "", ""},
            { "tblcost", "cost_category", "VARCHAR(255)", "", "", ""},
            { "tblcost", "cost_description", "VARCHAR(255)", "", "", ""},
            { "tblcost", "cost_amount_exclusive_vat", "INTEGER", "", "", ""},
            { "tblcost", "cost_vat_amount", "INTEGER", "", "", ""},
            { "tblcost", "cost_invoice_date", "VARCHAR(255)", "", "", "''"},
            { "tblcost", "cost_payment_date", "VARCHAR(255)", "", "", "''"},
            { "tblcost", "cost_filename", "VARCHAR(255)", "", "", ""},
            { "tblcost", "cost_active", "INTEGER", "", "1", "1"},
            { "tbltemplate", "template_id", "INTEGER", "1", "", ""},
            { "tbltemplate", "template_name", "VARCHAR(255)", "", "", ""},
            { "tbltemplate", "template_message", "VARCHAR(255)", "", "", ""},
            { "tbltemplate", "template_footer1", "VARCHAR(255)", "", "", ""},
            { "tbltemplate", "template_footer2", "VARCHAR(255)", "", "", ""},
            { "tbltemplate", "template_active", "INTEGER", "", "1", "1"},
            { "tblinvoice", "invoice_id", "INTEGER", "1", "", ""},
            { "tblinvoice", "invoice_number", "VARCHAR(255)", "", "", "Niet toegekend"},
            { "tblinvoice", "invoice_date", "VARCHAR(255)", "", "", "''"},
            { "tblinvoice", "invoice_customer_id", "INTEGER", "", "", ""},
            { "tblinvoice", "invoice_state_id", "INTEGER", "", "", "1"},
            { "tblinvoice", "invoice_template_id", "INTEGER", "", "", ""},
            { "tblinvoice", "invoice_administration_name", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_address", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_postcode", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_town", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_country", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_email", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_accountnumber", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_vat_number", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_administration_kvk_number", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_name", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_attention", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_address", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_postcode", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_town", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_country", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_email", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_customer_vat_number", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_template_message", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_template_footer1", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_template_footer2", "VARCHAR(255)", "", "", ""},
            { "tblinvoice", "invoice_setting_unit", "INTEGER", "", "", ""},
            { "tblinvoice", "invoice_setting_layout", "INTEGER", "", "", ""},
            { "tblinvoice", "invoice_active", "INTEGER", "", "1", "1"},
            { "tblinvoice_detail", "invoice_detail_id", "INTEGER", "1", "", ""},
            { "tblinvoice_detail", "invoice_detail_invoice_id", "INTEGER", "", "1", ""},
            { "tblinvoice_detail", "invoice_detail_item_date", "VARCHAR(255)", "", "", "''"},
            { "tblinvoice_detail", "invoice_detail_description", "VARCHAR(255)", "", "", ""},
            { "tblinvoice_detail", "invoice_detail_number", "INTEGER", "", "", "100"},
            { "tblinvoice_detail", "invoice_detail_amount", "INTEGER", "", "", ""},
            { "tblinvoice_detail", "invoice_detail_total_amount", "INTEGER", "", "", ""},
            { "tblinvoice_detail", "invoice_detail_vat", "INTEGER", "", "", ""},
            { "tblinvoice_payment", "invoice_payment_id", "INTEGER", "1", "", ""},
            { "tblinvoice_payment", "invoice_payment_invoice_id", "INTEGER", "", "1", ""},
            { "tblinvoice_payment", "invoice_payment_date", "VARCHAR(255)", "", "", "''"},
            { "tblinvoice_payment", "invoice_payment_amount", "INTEGER", "", "", "0"},
            { "tblinvoice_payment", "invoice_payment_remark", "VARCHAR(255)", "", "", ""},
            { "tblversion", "version_id", "INTEGER", "1", "", ""},
            { "tblversion", "version_number", "VARCHAR(255)", "", "1", ""},
            { "tblversion", "version_name", "VARCHAR(255)", "", "1", ""},
            { "tblversion", "version_database", "VARCHAR(255)", "", "1", ""},
            { "tblcustomer", "customer_id", "INTEGER", "1", "", ""},
            { "tblcustomer", "customer_name", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_attention", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_address", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_postcode", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_town", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_country", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_vat_number", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_telephone", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_email", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_remark", "VARCHAR(255)", "", "", ""},
            { "tblcustomer", "customer_active", "INTEGER", "", "1", "1"},
            { "tblstate", "state_id", "INTEGER", "1", "", ""},
            { "tblstate", "state_name", "VARCHAR(255)", "", "1", ""},
            { "tblunit", "unit_id", "INTEGER", "1", "", ""},
            { "tblunit", "unit_name", "VARCHAR(255)", "", "1", ""},
            { "tbllayout", "layout_id", "INTEGER", "1", "", ""},
            { "tbllayout", "layout_name", "VARCHAR(255)", "", "1", ""}
        };

        /// <summary>
        /// Turns databaseDDL into CREATE TABLE statements in row order. For tblstate the result is
        /// CREATE TABLE tblstate( state_id INTEGER PRIMARY KEY AUTOINCREMENT, state_name
        /// VARCHAR(255) NOT NULL); with a line break after the opening parenthesis and after each
        /// comma.
        /// </summary>
        private List<string> GetDatabaseDDL()
        {
            var sqlQueries = new List<string>();

            // build the create queries for the tables
            string currentTable = string.Empty;
            // Holds the statement for currentTable until the next table name, or the end of the
            // array, closes it.
            string newTable = string.Empty;
            for (int i = 0; i < databaseDDL.GetLength(0); i++)
            {
                // A change of table name closes the statement in progress and opens the next one.
                if (databaseDDL[i, 0] != currentTable)
                {
                    // On the first row no statement is open yet, so there is nothing to close.
                    if (currentTable != string.Empty)
                    {
                        // end of previous table
                        newTable = newTable.Remove(newTable.Length - 2);
                        newTable += ");";
                        sqlQueries.Add(newTable);
                    }

                    // new table
                    currentTable = databaseDDL[i, 0];
                    newTable = "CREATE TABLE " + currentTable + "(\n";
                }

                // new collum
                newTable += databaseDDL[i, 1];
                // Each column is written as name, then type, then the optional key, NOT NULL and
                // DEFAULT clauses, so customer_active becomes customer_active INTEGER NOT NULL
                // DEFAULT '1'.
                newTable = newTable + " " + databaseDDL[i, 2];
                if (databaseDDL[i, 3] == "1")
                {
                    newTable += " PRIMARY KEY AUTOINCREMENT";
                }
                if (databaseDDL[i, 4] == "1")
                {
                    newTable += " NOT NULL";
                }
                // An empty default adds no DEFAULT clause. A NOT NULL column without a default,
                // such as invoice_detail_invoice_id, must then be supplied on every insert.
                if (databaseDDL[i, 5] != string.Empty)
                {
                    // Values that are already quoted, like '' for the date columns, pass through
                    // unchanged so they are not quoted twice.
                    if (databaseDDL[i, 2] == "BIGINT" || databaseDDL[i, 5].StartsWith("'"))
                    {
                        newTable = newTable + " DEFAULT " + databaseDDL[i, 5];
                    }
                    else
                    {
                        // insert default value here
                        newTable = newTable + " DEFAULT '" + databaseDDL[i, 5] + "'";
                    }
                }
                newTable += ",\n";
            }
            // Closes the last table, which the loop leaves open because no later row changes the
            // name.
            newTable = newTable.Remove(newTable.Length - 2);
            newTable += ");";
            sqlQueries.Add(newTable);
            return sqlQueries;
        }

        /// <summary>
        /// Seed statements for a fresh database, run after the tables exist. The administration
        /// insert sets only administration_country to NULL, so its other columns take their
        /// defaults, and tblsetting gets one row of default values. programVersion and
        /// databaseVersion are placed inside quotes in the tblversion insert. States, units and
        /// layouts are inserted in a fixed order, so they get ids 1, 2, 3 and 1, 2. The defaults of
        /// 1 for invoice_state_id, setting_unit and setting_layout match the first of each.
        /// </summary>
        private List<string> FillAdministration(string programVersion, string databaseVersion)
        {
            // v_vat_amounts totals detail lines per invoice and VAT rate, and rounds the VAT per
            // rate with integer arithmetic. A total of 12100 at rate 2100 gives (12100 × 2100 +
            // 5000) / 10000 = 25415000 / 10000 = 2541, and the +5000 rounds halves upward for
            // non-negative amounts. v_vat_total_amounts then sums these already-rounded figures
            // per invoice, and v_invoice_payments totals payments per invoice. The views read
            // tables created by GetDatabaseDDL, so this list must run after it.
            var sqlQueries = new List<string>
            {
                // fill base tables
                "insert into tbladministration(administration_country) " +
                "Values(NULL);",
                "insert into tblversion (version_number, version_name, version_database) \n" +
                "values ('" + programVersion + "', 'Initial version', '" + databaseVersion + "');",
                "insert into tblstate (state_name) values ('Niet verzonden'), ('Verzonden'), ('Betaald');",
                "insert into tblsetting(setting_active) values(1); ",
                "insert into tblunit(unit_name) values('Geen aantallen'), ('Aantallen'); ",
                "insert into tbllayout(layout_name) values('Eenvoudig'), ('Tabel'); ",

                // fill views
                "CREATE VIEW v_vat_amounts as " +
                "select invoice_detail_invoice_id, invoice_detail_vat, ifnull(sum(invoice_detail_total_amount), 0) as total_amount_per_vat, " +
                "(sum(ifnull(invoice_detail_total_amount, 0) * ifnull(invoice_detail_vat, 0)) + 5000) / 10000 as vat_amount " +
                "from tblinvoice_detail group by invoice_detail_invoice_id, invoice_detail_vat; ",
                "CREATE VIEW v_vat_total_amounts as " +
                "select invoice_detail_invoice_id, sum(total_amount_per_vat) as total_invoice_amount, " +
                "sum(vat_amount) as total_vat_amount from v_vat_amounts group by invoice_detail_invoice_id;",
                "CREATE VIEW v_invoice_payments as " +
                "select invoice_payment_invoice_id, sum(invoice_payment_amount) as invoice_payment_amount " +
                "from tblinvoice_payment group by invoice_payment_invoice_id;"
            };
            return sqlQueries;
        }

        public bool CheckDatabase(string myDatabase)
        {
            // Testing existence first means a missing path returns false without opening a
            // connection, which in SQLite would create an empty file.
            bool databaseOk = File.Exists(myDatabase);
            if (databaseOk)
            {
                using (var connection = new SQLiteConnection("Data Source=" + myDatabase))
                {
                    connection.Open();
                    var command = new SQLiteCommand("SELECT count(*) " +
                                                    "FROM sqlite_master WHERE type = 'table' " +
                                                    "AND name = 'tbladministration';",
                                                    connection);
                    try
                    {
                        string tableCount = command.ExecuteScalar().ToString();
                        // The count is 1 when the table exists and 0 otherwise. &= keeps any
                        // earlier false, so a later success cannot undo it.
                        databaseOk &= tableCount == "1";

                        // quick_check is a lighter integrity check that returns the single row ok
                        // on a sound file. It runs even when the table check has already failed.
                        command.CommandText = "PRAGMA quick_check;";
                        databaseOk &= command.ExecuteScalar().ToString() == "ok";
                    }
                    catch (SQLiteException)
                    {
                        // not an SQLite file, so not an administration
                        databaseOk = false;
                    }
                }
            }
            return databaseOk;
        }

        /// <summary>
        /// Builds a new database in three steps, each only after the previous one succeeded: the
        /// CREATE TABLE statements, then the seed rows and views, then CheckDatabase. Returns false
        /// when the file already exists, so an existing database is never overwritten. Also returns
        /// false when any step fails.
        /// </summary>
        public bool CreateDatabase(string myDatabase, string programVersion, string databaseVersion)
        {
            bool databaseOk = false;
            if (!File.Exists(myDatabase))
            {
                string sqlResult = new SQLConnect().ExecuteQueries(myDatabase, GetDatabaseDDL());
                // Success is reported as the exact string OK. Any other text counts as failure and
                // skips the seeding.
                if (sqlResult == "OK")
                {
                    // if database is created, create the first data rows in the tables
                    sqlResult = new SQLConnect().ExecuteQueries(myDatabase, FillAdministration(programVersion, databaseVersion));
                    if (sqlResult == "OK")
                    {
                        // The final check reopens the new file, so true means tbladministration
                        // was written and the file passes quick_check.
                        if (CheckDatabase(myDatabase))
                        {
                            databaseOk = true;
                        }
                    }
                }
            }
            return databaseOk;
        }
    }
}
