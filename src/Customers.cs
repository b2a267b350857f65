/*
 * Builds SQL text for tblcustomer and runs it through SQLConnect. Private methods return query
 * strings, and each public method pairs one of them with SelectQuery, ExecuteQuery or
 * ExecutePreparedQuery. Reads always target Globals.currentDatabase, while writes target the path
 * passed in as myAdministration. ArchiveCustomer and RestoreCustomer toggle customer_active, which
 * the list and combobox queries filter on.
 */
using System.Collections.Generic;
using System.Data;

namespace Zalvofen
{
    class Customers
    {
        /// <summary>
        /// Passing active as true yields "customer_active &lt;&gt; 0" and false yields "= 0", so
        /// the two lists split the table between them. Aliases such as id and xname become the
        /// DataTable column names. collate nocase sorts names ignoring ASCII case.
        /// </summary>
        private string QueryCustomers(bool active)
        {
            string queryMyCustomers = @"Select
            customer_id as id,
            customer_name as xname,
            customer_attention as attention,
            customer_address as xaddress,
            customer_postcode as xpostalcode,
            customer_town as xtown,
            customer_country as country,
            customer_vat_number as xvat_number2,
            customer_telephone as phone,
            customer_email as email,
            customer_remark as remark
            from tblcustomer
            where customer_active " + (active ? "<>" : "=") + @" 0
            order by customer_name collate nocase;";
            return queryMyCustomers;
        }

        /// <summary>
        /// myId is appended as digits, so 42 gives "where customer_id = 42;". Since customer_id is
        /// the primary key, this returns at most one row, whether the customer is active or not.
        /// </summary>
        private string QueryCustomer(int myId)
        {
            string queryMyCustomer = @"Select
            customer_id as id,
            customer_name as xname,
            customer_attention as attention,
            customer_address as xaddress,
            customer_postcode as xpostalcode,
            customer_town as xtown,
            customer_country as country,
            customer_vat_number as xvat_number2,
            customer_telephone as phone,
            customer_email as email,
            customer_remark as remark
            from tblcustomer
            where customer_id = " + myId + ";";
            return queryMyCustomer;
        }

        /// <summary>
        /// Keeps the raw column names customer_id and customer_name, which the placeholder row in
        /// GetCustomerCombobox needs. Lists only active customers and sorts with SQLite's default
        /// binary collation, so uppercase names come before lowercase ones.
        /// </summary>
        private string QueryCustomerCombobox()
        {
            string queryCustomerCombobox = @"select customer_id, customer_name from tblcustomer
              where tblcustomer.customer_active <> 0
              order by customer_name;";
            return queryCustomerCombobox;
        }

        public DataTable GetCustomers(bool active)
        {
            DataTable dataTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCustomers(active));
            return dataTable;
        }

        public DataTable GetCustomer(int myId)
        {
            DataTable dataTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCustomer(myId));
            return dataTable;
        }

        public DataTable GetCustomerCombobox()
        {
            DataTable dataTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCustomerCombobox());
            // When no customer is active, one row with id 0 and an empty name is added, so callers
            // always get at least one row. AUTOINCREMENT ids start at 1, so 0 matches no stored
            // customer.
            if (dataTable.Rows.Count == 0)
            {
                DataRow newRow = dataTable.NewRow();
                newRow["customer_id"] = 0;
                newRow["customer_name"] = string.Empty;
                dataTable.Rows.Add(newRow);
            }
            return dataTable;
        }

        public void SaveCustomer(string myAdministration, List<string> customerData)
        {
            string sqlQuery;
            // An empty first element selects the insert, and any other value selects the update
            // keyed by @customer_id. The insert leaves customer_active to its table default of 1,
            // so new customers start active.
            if (customerData[0] == string.Empty)
            {
                sqlQuery = "insert into tblcustomer (" +
                              "customer_name, " +
                              "customer_attention, " +
                              "customer_address, " +
                              "customer_postcode, " +
                              "customer_town, " +
                              "customer_country, " +
                              "customer_vat_number, " +
                              "customer_telephone, " +
                              "customer_email, " +
                              "customer_remark" +
                              ") values ( " +
                              "@customer_name, " +
                              "@customer_attention, " +
                              "@customer_address, " +
                              "@customer_postcode, " +
                              "@customer_town, " +
                              "@customer_country, " +
                              "@customer_vat_number, " +
                              "@customer_telephone, " +
                              "@customer_email, " +
                              "@customer_remark" +
                              ");";
            }
            else
            {
                sqlQuery = "update tblcustomer set " +
                                 "customer_name = @customer_name, " +
                                 "customer_attention = @customer_attention, " +
                                 "customer_address = @customer_address, " +
                                 "customer_postcode = @customer_postcode, " +
                                 "customer_town = @customer_town, " +
                                 "customer_country = @customer_country, " +
                                 "customer_vat_number = @customer_vat_number, " +
                                 "customer_telephone = @customer_telephone, " +
                                 "customer_email = @customer_email, " +
                                 "customer_remark = @customer_remark " +
                          "where customer_id = @customer_id" +
                          ";";
            }
            new SQLConnect().ExecutePreparedQuery(myAdministration, sqlQuery, customerData);
        }

        public void ArchiveCustomer(string myAdministration, int myId)
        {
            // Only clears the flag, so the row moves out of GetCustomers(true) and the combobox
            // into GetCustomers(false), and RestoreCustomer can bring it back.
            string sqlQuery = @"update tblcustomer set customer_active = 0
            where customer_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, sqlQuery);
        }

        public void RestoreCustomer(string myAdministration, int myId)
        {
            string sqlQuery = @"update tblcustomer set customer_active = 1
            where customer_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, sqlQuery);
        }

        public void DeleteCustomer(string myAdministration, int myId)
        {
            // Unlike archiving, this removes the row itself. Because the table uses AUTOINCREMENT,
            // the freed id is not handed out again.
            string sqlQuery = "delete from tblcustomer where customer_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(myAdministration, sqlQuery);
        }
    }
}
