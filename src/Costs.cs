/*
 * Reads, saves, archives, restores and deletes cost records in tblcost. The read methods build a
 * SELECT, run it through SQLConnect on Globals.currentDatabase, and pass the raw rows to
 * ConvertCostsDataTable, which retypes the columns, turns stored hundredths into decimal amounts
 * and parses the date text. Writes go to the administration the caller names. SaveCost normalises
 * amounts and dates with Conversions before one insert or update, and the archive methods set
 * cost_active, the flag that decides whether GetCosts(true) or GetCosts(false) returns a row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Zalvofen
{
    class Costs
    {
        /// <summary>
        /// total_amount is computed in SQL with coalesce, so a missing amount or VAT counts as 0
        /// instead of making the sum null. Passing true selects rows whose cost_active is not 0,
        /// and false selects rows where it is 0, which are the rows ArchiveCost produces.
        /// </summary>
        private string QueryCosts(bool active)
        {
            return ("Select\r\n" +
            "            cost_id as id,\r\n" +
            "            cost_invoice_date as invoice_date,\r\n" +
            "            cost_category as category,\r\n" +
            "            cost_description as description,\r\n" +
            "            cost_amount_exclusive_vat as amount,\r\n" +
            "            cost_vat_amount as vat_amount,\r\n" +
            "            coalesce(cost_amount_exclusive_vat, 0) + coalesce(cost_vat_amount, 0) as total_amount,\r\n" +
            "            cost_payment_date as payment_date\r\n" +
            "            from tblcost\r\n" +
            "            where cost_active " + (active ? "<>" : "=") + " 0\r\n" +
            "            order by cost_invoice_date;");
        }

        /// <summary>
        /// The columns come in a different order from QueryCosts, with invoice_date after
        /// vat_amount, matching the single-record layout that ConvertCostsDataTable builds and the
        /// indexes that SaveCost reads.
        /// </summary>
        private string QueryCost(int myId)
        {
            return ("Select\r\n" +
            "            cost_id as id,\r\n" +
            "            cost_category as category,\r\n" +
            "            cost_description as description,\r\n" +
            "            cost_amount_exclusive_vat as amount,\r\n" +
            "            cost_vat_amount as vat_amount,\r\n" +
            "            cost_invoice_date as invoice_date,\r\n" +
            "            cost_payment_date as payment_date\r\n" +
            "            from tblcost\r\n" +
            "            where cost_id = " + myId + ";");
        }

        /// <summary>
        /// Without total_amount, moving invoice_date to ordinal 5 gives the order id, category,
        /// description, amount, vat_amount, invoice_date, payment_date. That puts the amounts at
        /// indexes 3 and 4 and the dates at 5 and 6, as SaveCost expects.
        /// </summary>
        private DataTable ConvertCostsDataTable(DataTable myDataTable, bool isMultiple)
        {
            DataTable dataTableNew = new DataTable();
            dataTableNew.Columns.Add("id", typeof(int));
            dataTableNew.Columns.Add("invoice_date", typeof(DateTime));
            dataTableNew.Columns.Add("category", typeof(string));
            dataTableNew.Columns.Add("description", typeof(string));
            dataTableNew.Columns.Add("amount", typeof(decimal));
            dataTableNew.Columns.Add("vat_amount", typeof(decimal));
            if (isMultiple)
            {
                dataTableNew.Columns.Add("total_amount", typeof(decimal));
            }
            dataTableNew.Columns.Add("payment_date", typeof(DateTime));
            if (!isMultiple)
            {
                dataTableNew.Columns["invoice_date"].SetOrdinal(5);
            }
            foreach (DataRow dataRow in myDataTable.Rows)
            {
                DataRow myRow = dataTableNew.NewRow();
                myRow["id"] = dataRow["id"];
                myRow["category"] = dataRow["category"];
                myRow["description"] = dataRow["description"];
                decimal amount;
                // The cast to long only succeeds for a stored integer; a null or any other type
                // throws, and the empty catch leaves the cell null. A zero amount is also left
                // null, so zero shows as an empty cell.
                try
                {
                    amount = Conversions.ConvertIntToDecimal((long)dataRow["amount"]);
                    if (amount != 0.00m)
                    {
                        myRow["amount"] = amount;
                    }
                }
                catch { }
                try
                {
                    amount = Conversions.ConvertIntToDecimal((long)dataRow["vat_amount"]);
                    if (amount != 0.00m)
                    {
                        myRow["vat_amount"] = amount;
                    }
                }
                catch { }
                if (isMultiple)
                {
                    try
                    {
                        amount = Conversions.ConvertIntToDecimal((long)dataRow["total_amount"]);
                        if (amount != 0.00m)
                        {
                            myRow["total_amount"] = amount;
                        }
                    }
                    catch { }
                }
                DateTime date;
                // A date that does not parse leaves date at DateTime.MinValue, so the row shows 1
                // January of year 1 instead of staying empty. Parsing follows the current culture.
                DateTime.TryParse((string)dataRow["invoice_date"], out date);
                myRow["invoice_date"] = date.Date;
                DateTime.TryParse((string)dataRow["payment_date"], out date);
                myRow["payment_date"] = date.Date;
                dataTableNew.Rows.Add(myRow);
            }
            return (dataTableNew);
        }

        /// <summary>
        /// Passing true gives the active costs and false the archived ones; both include
        /// total_amount and are ordered by invoice date.
        /// </summary>
        public DataTable GetCosts(bool active)
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCosts(active));
            return (ConvertCostsDataTable(dataTableOld, true));
        }

        public DataTable GetCost(int myId)
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCost(myId));
            return (ConvertCostsDataTable(dataTableOld, false));
        }

        /// <summary>
        /// Changes the caller's list in place. The amounts at indexes 3 and 4 become hundredths as
        /// text, so "12,50" gives "1250", and the dates at 5 and 6 become yyyy-MM-dd or empty. An
        /// empty id at index 0 inserts a new row; any other id updates the row with that id.
        /// </summary>
        public void SaveCost(string myAdministration, List<string> costData)
        {
            costData[3] = Conversions.StringDecimalToLong(costData[3], 2).ToString();
            costData[3] = costData[3] == string.Empty ? "0" : costData[3];
            costData[4] = Conversions.StringDecimalToLong(costData[4], 2).ToString();
            costData[4] = costData[4] == string.Empty ? "0" : costData[4];
            costData[5] = Conversions.ToDate(costData[5]);
            costData[6] = Conversions.ToDate(costData[6]);
            string query;
            if (costData[0] == String.Empty)
            {
                query = "insert into tblcost (cost_category, cost_description, cost_amount_exclusive_vat, cost_vat_amount, cost_invoice_date, cost_payment_date) values ( @cost_category, @cost_description, @cost_amount_exclusive_vat, @cost_vat_amount, @cost_invoice_date, @cost_payment_date);";
            } else
            {
                query = "update tblcost set cost_category = @cost_category, cost_description = @cost_description, cost_amount_exclusive_vat = @cost_amount_exclusive_vat, cost_vat_amount = @cost_vat_amount, cost_invoice_date = @cost_invoice_date, cost_payment_date = @cost_payment_date where cost_id = @cost_id;";
            }
            new SQLConnect().ExecutePreparedQuery(myAdministration, query, costData);
        }

        /// <summary>
        /// Setting cost_active to 0 moves the row from GetCosts(true) to GetCosts(false);
        /// RestoreCost reverses this by setting it to 1.
        /// </summary>
        public void ArchiveCost(string myAdministration, int myId)
        {
            string query = "update tblcost set cost_active = 0\r\n" +
            "            where cost_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, query);
        }

        public void RestoreCost(string myAdministration, int myId)
        {
            string query = "update tblcost set cost_active = 1\r\n" +
                        "            where cost_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, query);
        }

        /// <summary>
        /// Removes the row for good, unlike ArchiveCost, which can be undone.
        /// </summary>
        public void DeleteCost(string myAdministration, int myId)
        {
            string query = "delete from tblcost where cost_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, query);
        }
    }
}
