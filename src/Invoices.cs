using System;
using System.Data;
using System.Collections.Generic;

namespace Zalvofen
{
    /// <summary>
    /// Builds and runs the SQL for invoices and their lines, and converts raw query results into
    /// typed DataTables. State 1 is a concept and reads live reference data; from state 2 on, an
    /// invoice uses the snapshot stored on itself.
    /// </summary>
    class Invoices
    {
        #region Queries

        /// <summary> Query invoices </summary>
        /// <param name="active">Boolean value for acrive status.</param>
        /// <returns>Returns query to obtain invoice from database table.</returns>
        private string QueryInvoices(bool active)
        {
            // For state below 2 the name comes from the live customer; otherwise it comes from the
            // snapshot on the invoice. It becomes '-' when neither exists, including a concept
            // whose customer is inactive. active true selects invoice_active <> 0, and false
            // selects archived rows (= 0).
            String SQL =
                "select\r\n" +
                "                invoice_id as id,\r\n" +
                "                invoice_number,\r\n" +
                "                invoice_date,\r\n" +
                "                coalesce(case when invoice_state_id < 2 then customer_name else invoice_customer_name end, '-') as name,\r\n" +
                "                state_name,\r\n" +
                "                ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) as total_amount,\r\n" +
                "                coalesce(invoice_payment_amount, 0) as payment_amount\r\n" +
                "                from tblinvoice\r\n" +
                "                join tblstate on invoice_state_id = state_id\r\n" +
                "                left join (select * from tblcustomer where customer_active <> 0) on customer_id = invoice_customer_id\r\n" +
                "                left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id\r\n" +
                "                left join v_invoice_payments on invoice_id = invoice_payment_invoice_id\r\n" +
                "                where invoice_active " + (active == true ? "<>" : "=") + " 0\r\n" +
                "                order by invoice_number, invoice_date;";

            return SQL;
        }

        /// <summary> Query sending invoices </summary>
        /// <returns>Returns query to obtain invoice from database table.</returns>
        private string QuerySendInvoices()
        {
            // Lists only active invoices in state 2, the state in which SaveInvoiceHeader has
            // stored a snapshot and a number.
            String SQL = 
               "select\r\n" +
               "                invoice_id as id,\r\n" +
               "                invoice_number,\r\n" +
               "                invoice_date,\r\n" +
               "                coalesce(case when invoice_state_id < 2 then customer_name else invoice_customer_name end, '-') as name,\r\n" +
               "                state_name,\r\n" +
               "                ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) as total_amount,\r\n" +
               "                coalesce(invoice_payment_amount, 0) as payment_amount\r\n" +
               "                from tblinvoice\r\n" +
               "                join tblstate on invoice_state_id = state_id\r\n" +
               "                left join (select * from tblcustomer where customer_active <> 0) on customer_id = invoice_customer_id\r\n" +
               "                left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id\r\n" +
               "                left join v_invoice_payments on invoice_id = invoice_payment_invoice_id\r\n" +
               "                where invoice_active <> 0\r\n" +
               "                and invoice_state_id = 2\r\n" +
               "                order by state_id, invoice_number;";

            return SQL;
        }

        /// <summary> Query the details of an invoice </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <param name="units">Determines whether there are multiple units per item or not.</param>
        /// <returns>Returns query to obtain invoice details from database table.</returns>
        private string QueryInvoiceDetails(int myInvoiceId, int units)
        {
            string SQL;

            // The column set differs by unit mode and must match what
            // ConvertInvoiceDetailsDataTable adds. In single-unit mode the "amount" column is the
            // stored total.
            if (units == 1)
            {
                SQL =
                    "select\r\n" +
                    "                invoice_detail_id as id,\r\n" +
                    "                invoice_detail_item_date as date,\r\n" +
                    "                invoice_detail_description as description,\r\n" +
                    "                coalesce(invoice_detail_vat, 0) as vat_percentage,\r\n" +
                    "                coalesce(invoice_detail_total_amount, 0) as amount\r\n" +
                    "                from tblinvoice_detail\r\n" +
                    "                where invoice_detail_invoice_id = " + myInvoiceId + "\norder by invoice_detail_item_date;"; 
            }
            else
            {
                SQL =
                    "select\r\n" +
                    "                invoice_detail_id as id,\r\n" +
                    "                invoice_detail_item_date as date,\r\n" +
                    "                invoice_detail_number as number,\r\n" +
                    "                invoice_detail_description as description,\r\n" +
                    "                coalesce(invoice_detail_vat, 0) as vat_percentage,\r\n" +
                    "                coalesce(invoice_detail_amount, 0) as amount,\r\n" +
                    "                coalesce(invoice_detail_total_amount, 0) as total_amount\r\n" +
                    "                from tblinvoice_detail\r\n" +
                    "                where invoice_detail_invoice_id = " + myInvoiceId + "\norder by invoice_detail_item_date;"; 
            }
            
            return SQL;
        }

        /// <summary> Query the select elements of an invoice</summary>
        /// <param name="myStateId">The state id of the selected invoice.</param>
        /// <returns>Returns query to obtain invoice select elements from database table.</returns>
        private string QueryStateSelect(int myStateId)
        {
            // Any state other than 0 to 3 falls through the switch and returns an empty query
            // string.
            string SQL = string.Empty;

            switch (myStateId)
            {
                // A new invoice (state 0) can only be offered state 1.
                case 0:
                    SQL = "select\r\n" +
                          "                            state_id,\r\n" +
                          "                            state_name\r\n" +
                          "                            from tblstate\r\n" +
                          "                            where state_id = 1\r\n" +
                          "                            order by state_id; ";
                    break;
                // A concept can stay a concept or move to state 2.
                case 1:
                    SQL = "select\r\n" +
                          "                            state_id,\r\n" +
                          "                            state_name\r\n" +
                          "                            from tblstate\r\n" +
                          "                            where state_id < 3\r\n" +
                          "                            order by state_id; ";
                    break;
                // From state 2 or 3, the choice never goes back to state 1.
                case 2:
                case 3:
                    SQL = "select\r\n" +
                          "                            state_id,\r\n" +
                          "                            state_name\r\n" +
                          "                            from tblstate\r\n" +
                          "                            where state_id > 1\r\n" +
                          "                            order by state_id; ";
                    break;
            }

            return SQL;
        }

        /// <summary> Query the invoice properies of an invoice such as the administration, customer and totals</summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <param name="myStateId">The state id of the selected invoice.</param>
        /// <returns>Returns query to obtain invoice properties from database table.</returns>
        private string QueryInvoiceProperties(int myId, int myStateId)
        {
            // Id 0 means an invoice that is not saved yet. The null placeholders keep the same
            // column count and order as the other two branches, because GetWarning and callers
            // read by position. Only the administration values are real here.
            if (myId == 0)
            {
                string SQL = @"select

                null as invoice_number,
                null as invoice_date,
                null as invoice_customer_id,
                null as invoice_state_id,
                null as invoice_template_id,

                administration_name,
                administration_address,
                administration_postcode || ' - ' || administration_town as administration_town,
                administration_country,
                administration_email,
                administration_accountnumber,
                administration_vat_number,
                administration_kvk_number,

                null as customer_name,
                null as customer_attention,
                null as customer_address,
                null as customer_town,
                null as customer_country,
                null as customer_email,
                null as customer_vat_number,
  
                null as template_message,
                null as template_footer1,
                null as template_footer2,

                null as total_invoice_amount,
                null as total_vat_amount,
                null as total_amount,
                null as invoice_payment_amount

                from tbladministration
                where administration_id = 1;";

                return SQL;
            }
            else if (myStateId < 2)
            {
                // A concept (state below 2) shows live administration, customer and template data.
                // The customer join skips inactive customers, so their fields come back null, and
                // the name becomes ''.
                string SQL = @"select
                    invoice_number,
                    invoice_date,
                    invoice_customer_id,
                    invoice_state_id,
                    invoice_template_id,

                    administration_name,
                    administration_address,
                    administration_postcode || ' - ' || administration_town as administration_town,
                    administration_country,
                    administration_email,
                    administration_accountnumber,
                    administration_vat_number,
                    administration_kvk_number,

                    coalesce(customer_name, '') as customer_name,
                    customer_attention,
                    customer_address,
                    customer_postcode || ' - ' || customer_town as customer_town,
                    customer_country,
                    customer_email,
                    customer_vat_number,
  
                    template_message,
                    template_footer1,
                    template_footer2,

                    ifnull(total_invoice_amount, 0) as total_invoice_amount,
                    ifnull(total_vat_amount, 0) as total_vat_amount,
                    ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) as total_amount,
                    invoice_payment_amount

                    from tblinvoice, tbladministration
                    left join (select * from tblcustomer where customer_active <> 0) on customer_id = invoice_customer_id
                    left join tbltemplate on template_id = invoice_template_id
                    left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id
                    left join v_invoice_payments on invoice_id = invoice_payment_invoice_id

                    where administration_id = 1
                    and invoice_id = " + myId + ";";

                return SQL;
            }
            else
            {
                // From state 2 on, only the snapshot columns stored on the invoice are used, so
                // later edits to the administration, customer or template do not change a sent
                // invoice.
                string SQL = @"select
                    invoice_number,
                    invoice_date,
                    invoice_customer_id,
                    invoice_state_id,
                    invoice_template_id,

                    invoice_administration_name,
                    invoice_administration_address,
                    invoice_administration_postcode || ' - ' || invoice_administration_town as invoice_administration_town,
                    invoice_administration_country,
                    invoice_administration_email,
                    invoice_administration_accountnumber,
                    invoice_administration_vat_number,
                    invoice_administration_kvk_number,

                    coalesce(invoice_customer_name, '') as invoice_customer_name,
                    invoice_customer_attention,
                    invoice_customer_address,
                    invoice_customer_postcode || ' - ' || invoice_customer_town as invoice_customer_town,
                    invoice_customer_country,
                    invoice_customer_email,
                    invoice_customer_vat_number,

                    invoice_template_message,
                    invoice_template_footer1,
                    invoice_template_footer2,
                
                    ifnull(total_invoice_amount, 0) as total_invoice_amount,
                    ifnull(total_vat_amount, 0) as total_vat_amount,
                    ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) as total_amount,
                    invoice_payment_amount

                    from tblinvoice
                    left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id
                    left join v_invoice_payments on invoice_id = invoice_payment_invoice_id

                    where invoice_id = " + myId + ";";

                return SQL;
            }
        }

        /// <summary>
        /// Method to add new invoice number
        /// </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns>Returns new invoice number.</returns>
        private string GetNewInvoiceNumber(int myId)
        {
            // Finds the highest existing number that starts with this invoice's year and a dash.
            // Rows with a null invoice_number never match LIKE, so the invoice being numbered is
            // not among them. max() compares text, which agrees with numeric order only while the
            // part after the dash keeps a fixed width.
            string sqlQuery = "select max(invoice_number) from tblinvoice where invoice_number like (select substr(invoice_date, 1, 4) || '-%' from tblinvoice where invoice_id = " + myId + ");";
            string currentInvoice = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
            sqlQuery = "select invoice_date from tblinvoice where invoice_id = " + myId + ";";
            string thisInvoiceDate = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
            // invoice_date is stored as text that starts with a four-digit year; int.Parse throws
            // if it is empty or shorter.
            int thisInvoiceYear = int.Parse(thisInvoiceDate.Substring(0, 4));
            // Fallback when this year has no numbers yet, for example "2024-0001".
            string newInvoiceNumber = thisInvoiceYear + "-0001";

            // Continues only if the query returned a value that starts like a year, so an empty
            // result keeps the fallback.
            if (currentInvoice.Length > 0 && currentInvoice.Substring(0, 1) == "2")
            {
                // The year is checked again against the date of the invoice that owns the max
                // number; only a match continues its sequence.
                sqlQuery = "select invoice_date from tblinvoice where invoice_number = '" + currentInvoice.Replace("'", "''") + "';";
                string currentInvoiceDate = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
                int currentInvoiceYear = int.Parse(currentInvoiceDate.Substring(0, 4));

                if (currentInvoiceYear == thisInvoiceYear)
                {
                    string[] currentInvoicePart = currentInvoice.Split('-');
                    // The part after the first dash is taken as the counter, for example
                    // "2024-0041" gives 41 + 1 = 42.
                    int invoicePart = int.Parse(currentInvoicePart[1]) + 1;
                    string invoicePart2 = invoicePart.ToString();

                    // Left-pads to four digits, so 42 becomes "0042" and the new number is
                    // "2024-0042".
                    while (invoicePart2.Length < 4)
                    {
                        invoicePart2 = "0" + invoicePart2;
                    }
                    newInvoiceNumber = thisInvoiceYear + "-" + invoicePart2;
                }
            }
            return newInvoiceNumber;
        }

        /// <summary> Query the details of an invoice </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <returns>Returns query to obtain VAT subtotals for PDF report.</returns>
        private string QueryInvoiceVATAmounts(int myInvoiceId)
        {
            string sqlQuery =
                    "select\r\n" +
                    "                invoice_detail_invoice_id as id,\r\n" +
                    "                invoice_detail_vat as vat_percentage,\r\n" +
                    "                total_amount_per_vat as amount_ex,\r\n" +
                    "                vat_amount as vat_amount\r\n" +
                    "                from v_vat_amounts\r\n" +
                    "                where invoice_detail_invoice_id = " + myInvoiceId + ";";
            return sqlQuery;
        }

        /// <summary> Query the details of an invoice </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <returns>Returns query to obtain totals for PDF report.</returns>
        private string QueryInvoiceTotalAmounts(int myInvoiceId)
        {
            string sqlQuery =
                    @"select
                 invoice_detail_invoice_id,
                 total_invoice_amount,
                 total_vat_amount 
                 from v_vat_total_amounts
                 where invoice_detail_invoice_id = " + myInvoiceId + ";"; 
            return sqlQuery;
        }
        #endregion

        #region Datatables
        /// <summary>
        /// Method to return datatable with old and new invoices.
        /// </summary>
        /// <param name="myDataTable">SQLite database table.</param>
        /// <returns>Returns datatable with correctly prepared invoice properties.</returns>
        private DataTable ConvertInvoiceDataTable(DataTable myDataTable)
        {
            // The target column types are fixed here, so parse failures below leave a cell empty
            // instead of breaking the typed table.
            DataTable dataTableNew = new DataTable();
            dataTableNew.Columns.Add("id", typeof(int));
            dataTableNew.Columns.Add("invoice_number", typeof(String)); 
            dataTableNew.Columns.Add("invoice_date", typeof(DateTime));
            dataTableNew.Columns.Add("name", typeof(String));
            dataTableNew.Columns.Add("state_name", typeof(String));
            dataTableNew.Columns.Add("total_amount", typeof(decimal));
            dataTableNew.Columns.Add("payment_amount", typeof(decimal));

            foreach (DataRow dataRow in myDataTable.Rows)
            {
                DataRow myRow = dataTableNew.NewRow();

                myRow["id"] = dataRow["id"];
                myRow["invoice_number"] = dataRow["invoice_number"];
                // invoice_date arrives as text. If TryParse fails, the out value is
                // DateTime.MinValue, and its date is stored.
                DateTime.TryParse((string)dataRow["invoice_date"], out DateTime invoiceDate);
                myRow["invoice_date"] = invoiceDate.Date;
                myRow["name"] = dataRow["name"];
                myRow["state_name"] = dataRow["state_name"];

                ////Convert long test to decimal amount
                decimal total;
                // Amounts are stored as integers. A cast failure, such as DBNull or a non-long
                // value, is swallowed, and a zero amount is also left as an empty cell.
                try { total = Conversions.ConvertIntToDecimal((long)dataRow["total_amount"]); if (total != 0.00M) { myRow["total_amount"] = total; }; } catch { }
                try { total = Conversions.ConvertIntToDecimal((long)dataRow["payment_amount"]); if (total != 0.00M) { myRow["payment_amount"] = total; }; } catch { }

                dataTableNew.Rows.Add(myRow);
            }
            return dataTableNew;
        }

        /// <summary>
        /// Method to return datatable with invoice details.
        /// </summary>
        /// <param name="myDataTable">SQLite database table.</param>
        /// <param name = "units">Determines whether there are multiple units per item or not.</param>
        /// <returns>Returns datatable with correctly prepared invoice details.</returns>
        private DataTable ConvertInvoiceDetailsDataTable(DataTable myDataTable, int units)
        {
            DataTable dataTableNew = new DataTable();
            dataTableNew.Columns.Add("id", typeof(int));
            dataTableNew.Columns.Add("date", typeof(System.DateTime));

            // The number and total_amount columns exist only when there are multiple units. Their
            // position in Columns.Add order sets the column order callers see.
            if (units != 1)
            {
                dataTableNew.Columns.Add("number", typeof(decimal));
            }

            dataTableNew.Columns.Add("description", typeof(String));
            dataTableNew.Columns.Add("vat_percentage", typeof(decimal));
            dataTableNew.Columns.Add("amount", typeof(decimal));

            if (units != 1)
            {
                dataTableNew.Columns.Add("total_amount", typeof(decimal));
            }

            foreach (DataRow dataRow in myDataTable.Rows)
            {
                DataRow myRow = dataTableNew.NewRow();

                myRow["id"] = dataRow["id"];

                // A null item date leaves the cell empty instead of being parsed.
                if (!dataRow["date"].Equals(DBNull.Value))
                {
                    DateTime.TryParse((string)dataRow["date"], out DateTime rowDate);
                    myRow["date"] = rowDate.Date;
                }

                myRow["description"] = dataRow["description"];

                decimal value;
                // Same rule as the invoice list: a failed cast or a zero value leaves the cell
                // empty.
                try { value = Conversions.ConvertIntToDecimal((long)dataRow["vat_percentage"]); if (value != 0.00M) { myRow["vat_percentage"] = value; } } catch { }
                try { value = Conversions.ConvertIntToDecimal((long)dataRow["amount"]); if (value != 0.00M) { myRow["amount"] = value; } } catch { }

                if (units != 1)
                {
                    try { value = Conversions.ConvertIntToDecimal((long)dataRow["number"]); if (value != 0.00M) { myRow["number"] = value; } } catch { }
                    try { value = Conversions.ConvertIntToDecimal((long)dataRow["total_amount"]); if (value != 0.00M) { myRow["total_amount"] = value; } } catch { }
                }
                dataTableNew.Rows.Add(myRow);
            }
            return dataTableNew;
        }
        #endregion

        #region Get data

        /// <summary> Get 'not archived' or 'archived' invoices from list. </summary>
        /// <param name="active">Boolean value for acrive status.</param>
        /// <returns>Datatabel of be obtained from SQLiteconnector.</returns>
        public DataTable GetInvoices(bool active)
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoices(active));
            return ConvertInvoiceDataTable(dataTableOld);
        }

        /// <summary> Get invoices ready to send from list. </summary>
        /// <returns>Datatabel of be obtained from SQLiteconnector.</returns>
        public DataTable GetSendInvoices()
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QuerySendInvoices());
            return ConvertInvoiceDataTable(dataTableOld);
        }

        /// <summary> Get properties of selected invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <param name="currentStateId">The state id of the selected invoice.</param>
        /// <returns>Datatabel of be obtained from SQLiteconnector.</returns>
        public DataTable GetInvoiceProperties(int myId, int currentStateId)
        {
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceProperties(myId, currentStateId));
        }

        /// <summary> Get items datatable of selected invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <param name="unit">Determines whether there are multiple units per item or not.</param>
        /// <returns>Datatabel of be obtained from SQLiteconnector.</returns>
        public DataTable GetInvoiceItems(int myId, int unit)
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceDetails(myId, unit));
            return ConvertInvoiceDetailsDataTable(dataTableOld, unit);
        }

        /// <summary> Get items datatable of selected invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <param name="unit">Determines whether there are multiple units per item or not.</param>
        /// <returns>Datatabel of be obtained from SQLiteconnector.</returns>
        public DataTable GetPDFInvoiceItems(int myId, int unit)
        {
            // Unlike GetInvoiceItems, this returns the raw query result, so amounts stay as stored
            // integers and dates stay as text.
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceDetails(myId, unit));
        }

        /// <summary> Get state id from selected invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns>Intgerr value of be obtained from SQLiteconnector.</returns>
        public int GetStateId(int myId)
        {
            if (myId == 0) // New invoice without ID yet, but already fill with data
            {
                return 1;   // Concept
            }
            else
            {
                string sqlQuery = "select invoice_state_id from tblinvoice where invoice_id = " + myId + ";";
                string myResult = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
                // int.Parse throws if the invoice has no row or no state.
                return int.Parse(myResult);
            }
        }

        /// <summary> Get number of units per invoice </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns>Returns number 1 or 2 of be obtained from SQLiteconnector.</returns>
        public int GetUnitId(int myId)
        {
            // A null unit setting reads as 1, the single-unit mode.
            string sqlQuery = "select coalesce(invoice_setting_unit, 1) from tblinvoice where invoice_id = " + myId + ";";
            string myResult = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
            return int.Parse(myResult);
        }

        /// <summary> Get layout of selected invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns> Returns number 1 or 2 of be obtained from SQLiteconnector.</returns>
        public int GetLayoutId(int myId)
        {
            string sqlQuery = "select coalesce(invoice_setting_layout, 1) from tblinvoice where invoice_id = " + myId + ";";
            string myResult = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
            return int.Parse(myResult);
        }

        /// <summary> Get number of units per invoice. </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns>Returns number 1 or 2 of be obtained from SQLiteconnector.</returns>
        public int GetInvoiceSettingsUnitId(int myId)
        {
            // An unsaved invoice gets the default single-unit mode without querying.
            if (myId == 0) // New invoice without ID yet
            {
                return 1;  // Default
            }
            else
            {
                // Unlike GetUnitId, there is no coalesce here, so the stored value must be present
                // for int.Parse to succeed.
                string sqlQuery = "select invoice_setting_unit from tblinvoice where invoice_id = " + myId + ";";
                string myResult = new SQLConnect().QueryField(Globals.currentDatabase, sqlQuery);
                return int.Parse(myResult);
            }
        }

        /// <summary> Get info about VAT totals </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <returns> Returns Datatable </returns>
        public DataTable GetInvoicePDFVATAmounts(int myInvoiceId)
        {
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceVATAmounts(myInvoiceId));
        }

        /// <summary> Get info about totals </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <returns> Returns Datatable </returns>
        public DataTable GetInvoiceTotalAmounts(int myInvoiceId)
        {
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceTotalAmounts(myInvoiceId));
        }

        /// <summary> Get invoice states for combobox.</summary>
        /// <param name="currentStateId">The state id of the selected invoice.</param>
        public DataTable GetStates(int currentStateId)
        {
            // The states offered depend on the current state; see QueryStateSelect.
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryStateSelect(currentStateId));
        }

        #endregion

        #region Save data

        /// <summary> Method to archive invoice </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice.</param>
        public void ArchiveInvoice(string myAdministration, int myId)
        {
            // Archiving only clears the invoice_active flag; the row stays and is listed by
            // GetInvoices(false).
            string SQL = @"update tblinvoice set invoice_active = 0
                    where invoice_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);
        }

        /// <summary> Method to restore invoice </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice.</param>
        public void RestoreInvoice(string myAdministration, int myId)
        {
            string SQL = @"update tblinvoice set invoice_active = 1
                    where invoice_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);
        }

        /// <summary> Method to delete invoice </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice.</param>
        public void DeleteInvoice(string myAdministration, int myId)
        {
            // Delete invoice details first, due to constraints.
            string SQL = "delete from tblinvoice_detail where invoice_detail_invoice_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);

            SQL = "delete from tblinvoice where invoice_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);
        }

        /// <summary> Method to add invoice item </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice.</param>
        public void AddInvoiceItem(string myAdministration, int myId)
        {
            // Adds an empty line that holds only the invoice id. Its null fields show as empty
            // cells after conversion.
            string SQL = "insert into tblinvoice_detail (invoice_detail_invoice_id) values(" + myId + ");";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);
        }

        /// <summary> Method to delete invoice item </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice item.</param>
        public void DeleteInvoiceItem(string myAdministration, int myId)
        {
            string SQL = "delete from tblinvoice_detail where invoice_detail_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, SQL);
        }

        /// <summary> Method to save invoice </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="invoiceData">The head date of the selected invoice.</param>
        /// <returns> Returns the id of the saved invoice.</returns>
        public int SaveInvoiceHeader(string myAdministration, List<string> invoiceData)
        {
            string SQL;
            int newId;

            // Check if the invoice has to be set to 'Definitief'
            int oldStateId = GetStateId(int.Parse(invoiceData[0]));
            int newStateId = int.Parse(invoiceData[3]);

            // oldStateId is read before the insert or update below, because the write would
            // overwrite the state the transition test needs. For a new invoice (id "0"),
            // GetStateId returns 1 without a query, so saving a new invoice straight into state 2
            // also takes the snapshot path.
            if (invoiceData[0] == "0") //not existing yet, so save in database
            {
                SQL = @"insert into tblinvoice (invoice_date, invoice_customer_id, invoice_state_id, invoice_template_id) values ( @invoice_date, @invoice_customer_id, @invoice_state_id, @invoice_template_id);";
                newId = new SQLConnect().ExecutePreparedQuery(myAdministration, SQL, invoiceData);
            }
            else
            {
                SQL = @"update tblinvoice set invoice_date = @invoice_date, invoice_customer_id = @invoice_customer_id, invoice_state_id = @invoice_state_id, invoice_template_id = @invoice_template_id where invoice_id = @invoice_id;";
                new SQLConnect().ExecutePreparedQuery(myAdministration, SQL, invoiceData);
                newId = System.Convert.ToInt32(invoiceData[0]);
            }

            // This runs only on the 1 to 2 transition. Later changes, such as 2 to 3, keep the
            // earlier snapshot and number, and saving again in state 2 does not renumber.
            if (oldStateId == 1 && newStateId == 2) // Store data to ensure that the invoice remains readable
            {
                // The administration, customer, template and unit/layout settings are copied into
                // the invoice's own columns. From state 2 on, QueryInvoices and
                // QueryInvoiceProperties read these copies instead of the live tables.
                SQL = @"update tblinvoice set
                                invoice_administration_name = (select administration_name from tbladministration where administration_id = 1),
                                invoice_administration_address = (select administration_address from tbladministration where administration_id = 1),
                                invoice_administration_postcode = (select administration_postcode from tbladministration where administration_id = 1),
                                invoice_administration_town = (select administration_town from tbladministration where administration_id = 1),
                                invoice_administration_accountnumber = (select administration_accountnumber from tbladministration where administration_id = 1),
                                invoice_administration_country = (select administration_country from tbladministration where administration_id = 1),
                                invoice_administration_email = (select administration_email from tbladministration where administration_id = 1),
                                invoice_administration_vat_number = (select administration_vat_number from tbladministration where administration_id = 1),
                                invoice_administration_kvk_number = (select administration_kvk_number from tbladministration where administration_id = 1),

                                invoice_customer_name = (select customer_name from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_attention = (select customer_attention from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_address = (select customer_address from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_postcode = (select customer_postcode from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_town = (select customer_town from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_country = (select customer_country from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_email = (select customer_email from tblcustomer where invoice_customer_id = customer_id),
                                invoice_customer_vat_number = (select customer_vat_number from tblcustomer where invoice_customer_id = customer_id),
  
                                invoice_template_message = (select template_message from tbltemplate where template_id = invoice_template_id),
                                invoice_template_footer1 = (select template_footer1 from tbltemplate where template_id = invoice_template_id),
                                invoice_template_footer2 = (select template_footer2 from tbltemplate where template_id = invoice_template_id),

                                invoice_setting_unit = (select setting_unit from tblsetting where setting_id = 1),
                                invoice_setting_layout = (select setting_layout from tblsetting where setting_id = 1)

                                where tblinvoice.invoice_id = " + newId + ";"; 
                new SQLConnect().ExecuteQuery(myAdministration, SQL);

                // The number is assigned after the header write, because GetNewInvoiceNumber reads
                // this invoice's invoice_date from the database.
                string invoiceNumber = GetNewInvoiceNumber(newId);
                // Single quotes are doubled because the number is spliced into the SQL text as a
                // literal.
                SQL = "update tblinvoice set invoice_number = '" + invoiceNumber.Replace("'", "''") + "' where tblinvoice.invoice_id = " + newId + ";";
                new SQLConnect().ExecuteQuery(myAdministration, SQL);
            }
            return newId;
        }

        /// <summary> Method to update invoice details </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="invoiceDetailData">The details of the selected invoice.</param>
        /// <param name="invoice_id">The id of the invoice the details belong to.</param>
        /// <param name="unitSetting">Determines whether there are multiple units per item or not.</param>
        public void SaveInvoiceDetail(string myAdministration, List<string> invoiceDetailData, int invoice_id, int unitSetting)
        {
            // The caller's list is changed in place and extended below. Index 1 is the item date
            // and is normalised by Conversions.ToDate before binding.
            invoiceDetailData[1] = Conversions.ToDate(invoiceDetailData[1]); 

            string SQL;
            // List layout with units: 0 detail id, 1 date, 2 number, 3 description, 4 VAT, 5
            // amount, 6 total. Without units, index 2 is the description, 3 the VAT and 4 the
            // amount.
            if (unitSetting != 1)
            {
                long number = Conversions.StringDecimalToLong(invoiceDetailData[2], 2); // Convert decimal to long
                invoiceDetailData[2] = number.ToString();

                invoiceDetailData[4] = Conversions.StringDecimalToLong(invoiceDetailData[4], 2).ToString(); // Convert decimal to long

                long amount = Conversions.StringDecimalToLong(invoiceDetailData[5], 2); // Convert decimal to long
                invoiceDetailData[5] = amount.ToString();

                // Both factors were converted with 2 decimal places, so the product carries 4. For
                // example, 1.50 × 2.00 gives 150 × 200 = 30000, which is reduced before it is
                // stored as the total.
                long total = number * amount;
                invoiceDetailData[6] = Conversions.StripRedundantDigits(total, 2).ToString();

                // The invoice id is appended last, after the converted values, as index 7.
                invoiceDetailData.Add(invoice_id.ToString());

                if (invoiceDetailData[0] == "0") //not existing yet, so save new record
                {
                    SQL = @"insert into tblinvoice_detail (invoice_detail_item_date, invoice_detail_number, invoice_detail_description, invoice_detail_vat, invoice_detail_amount, invoice_detail_total_amount, invoice_detail_invoice_id) values ( @invoice_detail_item_date, @invoice_detail_number, @invoice_detail_description, @invoice_detail_vat, @invoice_detail_amount, @invoice_detail_total_amount, @invoice_detail_invoice_id);";
                }
                else //update exiting invoice detail
                {
                    SQL = @"update tblinvoice_detail set invoice_detail_item_date = @invoice_detail_item_date, invoice_detail_number = @invoice_detail_number, invoice_detail_description = @invoice_detail_description, invoice_detail_vat = @invoice_detail_vat, invoice_detail_amount = @invoice_detail_amount, invoice_detail_total_amount = @invoice_detail_total_amount, invoice_detail_invoice_id = @invoice_detail_invoice_id where invoice_detail_id = @invoice_detail_id;";
                }
            }
            else
            {
                invoiceDetailData[3] = Conversions.StringDecimalToLong(invoiceDetailData[3], 2).ToString(); // Convert decimal to long
                invoiceDetailData[4] = Conversions.StringDecimalToLong(invoiceDetailData[4], 2).ToString(); // Convert decimal to long

                // With a single unit, the amount is also stored as the total (index 5), followed
                // by the invoice id (index 6). QueryInvoiceDetails reads
                // invoice_detail_total_amount as "amount" in this mode.
                invoiceDetailData.Add(invoiceDetailData[4]);
                invoiceDetailData.Add(invoice_id.ToString());

                if (invoiceDetailData[0] == "0") 
                {
                    SQL = @"insert into tblinvoice_detail (invoice_detail_item_date, invoice_detail_description, invoice_detail_vat, invoice_detail_amount, invoice_detail_total_amount, invoice_detail_invoice_id) values ( @invoice_detail_item_date, @invoice_detail_description, @invoice_detail_vat, @invoice_detail_amount, @invoice_detail_total_amount, @invoice_detail_invoice_id);";
                }
                else 
                {
                    SQL = @"update tblinvoice_detail set invoice_detail_item_date = @invoice_detail_item_date, invoice_detail_description = @invoice_detail_description, invoice_detail_vat = @invoice_detail_vat, invoice_detail_amount = @invoice_detail_amount, invoice_detail_total_amount = @invoice_detail_total_amount, invoice_detail_invoice_id = @invoice_detail_invoice_id where invoice_detail_id = @invoice_detail_id;";
                }
            }

            new SQLConnect().ExecutePreparedQuery(myAdministration, SQL, invoiceDetailData);
        }

        /// <summary> Method to copy invoice </summary>
        /// <param name="myAdministration">String name of administration database.</param>
        /// <param name="myId">The id of the selected invoice.</param>
        public void CopyInvoice(string myAdministration, int myId)
        {
            List<string> myArray = new List<string>();

            string sqlQuery = "select invoice_customer_id from tblinvoice where invoice_id = " + myId + ";";
            string customerId = new SQLConnect().QueryField(myAdministration, sqlQuery);

            sqlQuery = "select invoice_template_id from tblinvoice where invoice_id = " + myId + ";";
            string templateId = new SQLConnect().QueryField(myAdministration, sqlQuery);

            myArray.Clear();
            // The leading empty entry takes the id position; date, customer and template follow
            // the column order of the insert. The copy gets today's date, no explicit state and no
            // invoice number.
            myArray.Add(string.Empty);
            myArray.Add(DateTime.Today.ToString("yyyy-MM-dd"));
            myArray.Add(customerId);
            myArray.Add(templateId);

            string SQL = @"insert into tblinvoice (invoice_date, invoice_customer_id, invoice_template_id) values ( @invoice_date, @invoice_customer_id, @invoice_template_id);";
            int newId = new SQLConnect().ExecutePreparedQuery(myAdministration, SQL, myArray);

            // Detail values are copied as stored integers through ToString, so no decimal
            // conversion is applied on the way.
            DataTable invoiceDetailTable = new SQLConnect().SelectQuery(myAdministration, @"Select invoice_detail_item_date, invoice_detail_description,
                    invoice_detail_number, invoice_detail_amount, invoice_detail_total_amount,
                    invoice_detail_vat from tblinvoice_detail where invoice_detail_invoice_id = " + myId + ";"
            );

            foreach (DataRow myRow in invoiceDetailTable.Rows)
            {
                myArray.Clear();
                // After the leading empty entry, the values follow the column order of the insert
                // below.
                myArray.Add(string.Empty);
                myArray.Add(newId.ToString());
                myArray.Add(myRow["invoice_detail_item_date"].ToString());
                myArray.Add(myRow["invoice_detail_description"].ToString());
                myArray.Add(myRow["invoice_detail_number"].ToString());
                myArray.Add(myRow["invoice_detail_amount"].ToString());
                myArray.Add(myRow["invoice_detail_total_amount"].ToString());
                myArray.Add(myRow["invoice_detail_vat"].ToString());

                SQL = @"insert into tblinvoice_detail (invoice_detail_invoice_id, invoice_detail_item_date, invoice_detail_description, invoice_detail_number, invoice_detail_amount, invoice_detail_total_amount, invoice_detail_vat) values ( @invoice_detail_invoice_id,  @invoice_detail_item_date, @invoice_detail_description, @invoice_detail_number, @invoice_detail_amount, @invoice_detail_total_amount, @invoice_detail_vat);";
                new SQLConnect().ExecutePreparedQuery(myAdministration, SQL, myArray);
            }
        }
        #endregion

        #region Check

        /// <summary>
        /// Method to check  invoice data
        /// </summary>
        /// <param name="myDataTable">Datatable to be checked.</param>
        /// <returns> Return warning for missing values, if any.</returns>
        public string GetWarning(DataTable myDataTable)
        {
            // Only a saved invoice (Globals.invoiceId not 0) is checked; the id-0 placeholder row
            // from QueryInvoiceProperties has all customer columns null, so it gets no warning.
            // Note that this reads the global id, not anything in the table. The table must hold
            // at least one row, because Rows[0] is indexed directly.
            if (Globals.invoiceId != 0)
            {
                // Columns are read by position, so this depends on the select-list order in
                // QueryInvoiceProperties: 5 name, 6 address, 7 postcode-and-town, 10 account
                // number, 11 VAT number and 12 KvK number of the administration. Column 7 is built
                // as postcode || ' - ' || town, so a length of 3 is the bare " - " left when both
                // parts are empty strings.
                if (myDataTable.Rows[0][5].ToString().Length == 0 ||
                    myDataTable.Rows[0][6].ToString().Length == 0 ||
                    myDataTable.Rows[0][7].ToString().Length == 3 ||
                    myDataTable.Rows[0][10].ToString().Length == 0 ||
                    myDataTable.Rows[0][11].ToString().Length == 0 ||
                    myDataTable.Rows[0][12].ToString().Length == 0)
                {
                    return "Vergeet niet alle verplichte bedrijfsgegevens in te vullen.";
                }
                else if (myDataTable.Rows[0][13].ToString().Length == 0 ||
                         myDataTable.Rows[0][15].ToString().Length == 0 ||
                         myDataTable.Rows[0][16].ToString().Length == 3)
                {
                    return "Vergeet niet alle verplichte klantgegevens in te vullen.";
                }
                else
                {
                    return string.Empty;
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
