/*
 * Reads and writes the single administration row and single settings row (both id 1) of the SQLite
 * database named by Globals.currentDatabase, plus the layout and unit lookup lists. Private Query
 * methods only return SQL text; each public Get or Save method creates a new SQLConnect, passes
 * that text to it and returns the result. The layout and unit lists are copied into tables whose
 * id column is a string, and SaveSettings replaces empty entries with "0" before the update. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;




namespace Zalvofen
{
    class Administration
    {
        /// <summary>
        /// stores the administration data query
        /// </summary>
        /// <returns></returns>
        private string QueryAdministration()
        {
            // The aliases, not the stored column names, are the column names callers must use to
            // read the DataTable that GetAdministration returns; only the row with
            // administration_id 1 is read.
            string queryAdministration = @"Select
            administration_id as id,
            administration_name as xname,
            administration_address as xaddress,
            administration_postcode as xpostalcode,
            administration_town as xtown,
            administration_country as country,
            administration_vat_number as xvat_number,
            administration_email as email,
            administration_accountnumber as xbankaccount,
            administration_kvk_number as xkvk,
            administration_signature as signature
            from tbladministration
            where administration_id = 1;";

            return queryAdministration;

        }

        /// <summary>
        /// stores the settings query
        /// </summary>
        /// <returns></returns>
        private string QuerySettings()
        {
            // Only the setting row with id 1 is read, so the resulting table has at most one row;
            // callers read it by the aliased names such as top_margin or logo_filename.
            string querySettings = @"Select
            setting_id as id,
            setting_top_margin as top_margin,
            setting_bottom_margin as bottom_margin,
            setting_left_margin as left_margin,
            setting_right_margin as right_margin,
            setting_address_horizontal as address_horizontal,
            setting_address_vertical as address_vertical,
            setting_customer_address_horizontal as customer_address_horizontal,
            setting_customer_address_vertical as customer_address_vertical,
            setting_logo_horizontal as logo_horizontal,
            setting_logo_vertical as logo_vertical,
            setting_logo_size as logo_size,
            setting_logo_filename as logo_filename,
            setting_invoice_line_vertical as invoice_line_vertical,
            setting_unit as unit,
            setting_layout as layout
            from tblsetting
            where setting_id = 1;";

            return querySettings;
        }
        /// <summary>
        /// stores the layout query
        /// </summary>
        /// <returns></returns>
        private string QueryLayout()
        {
            // Ordering by layout_id fixes the row order that ConvertLayoutsDataTable keeps, so the
            // list shown to the user follows the ids.
            string queryLayout = @"select
                        layout_id,
                        layout_name
                        from tbllayout
                        order by layout_id; ";

            return queryLayout;
        }
        /// <summary>
        /// stores the units query
        /// </summary>
        /// <returns></returns>
        private string QueryUnits()
        {
            // Ordering by unit_id gives the row order that ConvertUnitsDataTable keeps.
            string queryUnits = @"select
                        unit_id,
                        unit_name
                        from tblunit
                        order by unit_id; ";
            return queryUnits;
        }

        /// <summary>
        /// stores the user administration query
        /// </summary>
        /// <returns></returns>
        private String QueryAdministrationName()
        {
            string queryAdministrationName = @"Select  administration_name from tbladministration
                     where administration_id = 1;";

            return queryAdministrationName;
        }

        /// <summary>
        /// stores the query for the current unit (combobox in administration form)
        /// </summary>
        /// <returns></returns>
        private string QueryCurrentUnit()
        {
            // Unlike the query in GetUnitId, this one has no coalesce, so a NULL setting_unit is
            // not replaced by 1 here.
            string queryCurrentUnit = "Select setting_unit from tblsetting where setting_id = 1;";

            return queryCurrentUnit;
        }



        /// <summary>
        /// fills the datatable with administration data
        /// </summary>
        /// <returns></returns>
        public DataTable GetAdministration()
        {
            SQLConnect connection = new SQLConnect();
            // The table comes back exactly as SelectQuery builds it, with the aliased column
            // names, and no conversion is applied.
            DataTable myDataTable = connection.SelectQuery(Globals.currentDatabase, QueryAdministration());

           return myDataTable;
        }

        /// <summary>
        /// fills the datatable with settings data
        /// </summary>
        /// <returns></returns>
        public DataTable GetSettings()
        {
            SQLConnect connection = new SQLConnect();
            DataTable myDataTable = connection.SelectQuery(Globals.currentDatabase, QuerySettings());

            return myDataTable;
        }
        /// <summary>
        /// fills the datatable with layout data
        /// </summary>
        /// <returns></returns>
        public DataTable GetLayouts()
        {
            SQLConnect connection = new SQLConnect();
            DataTable myDataTable = connection.SelectQuery(Globals.currentDatabase, QueryLayout());

            // The raw table is not returned; its rows are copied into a table whose layout_id
            // column holds strings.
            return ConvertLayoutsDataTable(myDataTable);
        }

        /// <summary>
        /// returns the unit for interface
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnits()
        {
            SQLConnect connection = new SQLConnect();
            DataTable myDataTable = connection.SelectQuery(Globals.currentDatabase, QueryUnits());
            
            // As in GetLayouts, the rows are copied into a table whose unit_id column holds
            // strings.
            return ConvertUnitsDataTable(myDataTable);
        }

        /// <summary>
        /// returns the unit specified in the settings as an unit id
        /// </summary>
        /// <returns></returns>
        public int GetUnitId()
        {
            SQLConnect connection = new SQLConnect();
            // Coalesce turns a NULL setting_unit into 1, so an unset unit yields id 1; int.Parse
            // throws a FormatException if the returned text is not a whole number.
            string unit_id = connection.QueryField(Globals.currentDatabase, "select coalesce(setting_unit, 1) from tblsetting where setting_id = 1;");
            return int.Parse(unit_id);
        }

        /// <summary>
        /// returns the layout specified in the settings
        /// </summary>
        /// <returns></returns>
        public int GetLayoutId()
        {
            SQLConnect connection = new SQLConnect();
            // Same pattern as GetUnitId: a NULL setting_layout becomes 1 before parsing, so an
            // unset layout yields id 1.
            string layout_id = connection.QueryField(Globals.currentDatabase, "select coalesce(setting_layout, 1) from tblsetting where setting_id = 1;");
            return int.Parse(layout_id);
        }

        /// <summary>
        /// Returns the administrationname from the tbladministration table  
        /// </summary>
        /// <returns></returns>
        public string GetAdministrationName()
        {
            SQLConnect connection = new SQLConnect();
            return connection.QueryField(Globals.currentDatabase, QueryAdministrationName());
        }

        /// <summary>
        /// returns the settings current unit for the combobox on the adminstration form
        /// </summary>
        /// <returns></returns>
        public int GetSettingsUnit()
        {
            SQLConnect connection = new SQLConnect();
            // The field text is parsed directly, so a value that is not a whole number makes
            // int.Parse throw a FormatException.
            return int.Parse(connection.QueryField(Globals.currentDatabase, QueryCurrentUnit()));


        }


        /// <summary>
        /// Builds a copy of the layout rows in which both columns hold strings.
        /// </summary>
        private DataTable ConvertLayoutsDataTable(DataTable myDataTable)
        {
            
            // Clone copies only the schema, not the rows, so the table is still empty when the id
            // column's DataType is changed.
            DataTable dataTableNew = myDataTable.Clone();
            dataTableNew.Columns["layout_id"].DataType = typeof(string);
            foreach (DataRow row in myDataTable.Rows)
            {
                var dataRow = dataTableNew.NewRow();
                // ToString turns each id into text (for example 3 becomes "3"), and a DBNull value
                // becomes an empty string.
                dataRow["layout_id"] = row["layout_id"].ToString();
                dataRow["layout_name"] = row["layout_name"].ToString();
                // Rows are added in the order they were read, which keeps the query's layout_id
                // ordering.
                dataTableNew.Rows.Add(dataRow);
            }
            return dataTableNew;
        }
        /// <summary>
        /// Same conversion as ConvertLayoutsDataTable, applied to the unit_id and unit_name
        /// columns.
        /// </summary>
        private DataTable ConvertUnitsDataTable(DataTable myDataTable)
        {
            
            // Clone copies only the schema, so the column's type can be changed before any rows
            // are added.
            DataTable dataTableNew = myDataTable.Clone();
            dataTableNew.Columns["unit_id"].DataType = typeof(string);
            foreach (DataRow row in myDataTable.Rows)
            {
                var dataRow = dataTableNew.NewRow();
                // Ids become text, for example 2 becomes "2", and a DBNull value becomes an empty
                // string.
                dataRow["unit_id"] = row["unit_id"].ToString();
                dataRow["unit_name"] = row["unit_name"].ToString();
                dataTableNew.Rows.Add(dataRow);
            }
            return dataTableNew;
        }

        /// <summary>
        /// saves companydata in the database 
        /// </summary>
        /// <param name="myAdministration"></param>
        /// <param name="adminData"></param>
        public void SaveAdministration(string myAdministration, List<string> adminData)
        {
            SQLConnect connection = new SQLConnect();
            // Every column is bound as a named parameter; the row is chosen by the
            // @administration_id value, not fixed to 1 as in the reads, and which list entry fills
            // which parameter depends on ExecutePreparedQuery.
            string query = @"update tbladministration set administration_name = @administration_name, administration_address = @administration_address, administration_postcode = @administration_postcode, administration_town = @administration_town, administration_country = @administration_country, administration_vat_number = @administration_vat_number, administration_email = @administration_email, administration_accountnumber = @administration_accountnumber, administration_kvk_number = @administration_kvk_number, administration_signature = @administration_signature where administration_id = @administration_id;";

            // myAdministration is passed where the read methods pass Globals.currentDatabase.
            connection.ExecutePreparedQuery(myAdministration, query, adminData);
        }


        /// <summary>
        /// saves settingsdata in the database
        /// </summary>
        /// <param name="myAdministration"></param>
        /// <param name="settingData"></param>
        public void SaveSettings(string myAdministration, List<string> settingData)
        {
            SQLConnect connection = new SQLConnect();

            // Entries 1 to 13 of settingData are read by index, so the list must hold at least 14
            // entries or the indexer throws ArgumentOutOfRangeException; entry 0 and any entries
            // after 13 are left as they are.
            for (int i = 1; i <= 13;  i++)
            {
                // Entry 12 is skipped, so an empty string there is saved unchanged rather than as
                // "0".
                if (i !=  12)
                {
                    // Empty entries become "0" so each of these fields is saved as a number, for
                    // example a list whose entry 3 is "" is saved with "0" there; whitespace or
                    // other non-empty text is left unchanged.
                    settingData[i] = (settingData[i] == string.Empty) ? "0" : settingData[i];
                }
            }


            // The update covers fifteen setting columns plus setting_id in the where clause, and
            // as in SaveAdministration the parameter values come from settingData through
            // ExecutePreparedQuery.
            string query = @"update tblsetting set setting_top_margin = @setting_top_margin, setting_bottom_margin = @setting_bottom_margin, setting_left_margin = @setting_left_margin, setting_right_margin = @setting_right_margin, setting_address_horizontal = @setting_address_horizontal, setting_address_vertical = @setting_address_vertical, setting_customer_address_horizontal = @setting_customer_address_horizontal, setting_customer_address_vertical = @setting_customer_address_vertical, setting_logo_horizontal = @setting_logo_horizontal, setting_logo_vertical = @setting_logo_vertical, setting_logo_size = @setting_logo_size, setting_logo_filename = @setting_logo_filename, setting_invoice_line_vertical = @setting_invoice_line_vertical, setting_unit = @setting_unit, setting_layout = @setting_layout where setting_id = @setting_id;";

            connection.ExecutePreparedQuery(myAdministration, query, settingData);
        }
    }
}
