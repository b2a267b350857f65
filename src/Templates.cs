/*
 * Builds the SQL that reads and changes rows of tbltemplate and runs it through a new SQLConnect
 * on every call. The three Get methods read from Globals.currentDatabase, while the write methods
 * take the database path as a parameter. Archiving and restoring switch template_active between 0
 * and 1 instead of removing the row, and the list queries filter on that flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Zalvofen
{
    class Templates
    {
        /// <summary>
        /// active true selects rows whose template_active is nonzero; false selects the archived
        /// rows, where it is 0.
        /// </summary>
        private string QueryTemplates(bool active)
        {
            return "select" +
            "\r\n            template_id as id," +
            "\r\n            template_name as name," +
            "\r\n            template_message as message," +
            "\r\n            template_footer1 as footer1," +
            "\r\n            template_footer2 as footer2" +
            "\r\n            from tbltemplate" +
            "\r\n            where template_active " + (active ? "<>" : "=") + " 0" +
            "\r\n            order by template_name;";
        }

        private string QueryTemplate(int myId)
        {
            return "Select" +
            "\r\n                        template_id as id," +
            "\r\n                        template_name as name," +
            "\r\n                        template_message as message," +
            "\r\n                        template_footer1 as footer1," +
            "\r\n                        template_footer2 as footer2" +
            "\r\n                        from tbltemplate" +
            "\r\n                        where template_id = " + myId.ToString() + ";";
        }

        private string QueryTemplateCombobox()
        {
            return "select template_id, template_name" +
                     "\r\n                     from tbltemplate" +
                     "\r\n                     where template_active <> 0" +
                     "\r\n                     order by template_name;";
        }

        public DataTable GetTemplates(bool active)
        {
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryTemplates(active));
        }

        public DataTable GetTemplate(int myId)
        {
            return new SQLConnect().SelectQuery(Globals.currentDatabase, QueryTemplate(myId));
        }

        public DataTable GetTemplateCombobox()
        {
            DataTable dt = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryTemplateCombobox());

            // When no active template exists, a placeholder row with id 0 and an empty name is
            // added, so the returned table is never empty.
            if (dt.Rows.Count == 0)
            {
                DataRow dr = dt.NewRow();
                dr["template_id"] = 0;
                dr["template_name"] = string.Empty;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        public void SaveTemplate(string myAdministration, List<string> templateData)
        {
            string myQuery;

            if (templateData[0] == string.Empty)
            {
                myQuery = "insert into tbltemplate (" +
                    "template_name, " +
                    "template_message, " +
                    "template_footer1, " +
                    "template_footer2)" +
                    " values (" +
                    " @template_name," +
                    " @template_message," +
                    " @template_footer1," +
                    " @template_footer2);";
            }
            else
            {
                // It has to start with lowercase update and keep a space between each = and its @
                // name, because ExecutePreparedQuery recognises and parses it by that text.
                myQuery = "update tbltemplate set" +
                        " template_name = @template_name," +
                        " template_message = @template_message," +
                        " template_footer1 = @template_footer1," +
                        " template_footer2 = @template_footer2" +
                        " where template_id = @template_id;";
            }

            new SQLConnect().ExecutePreparedQuery(myAdministration, myQuery, templateData);
        }

        /// <summary>
        /// Setting template_active to 0 moves the row from the active lists to the archived one;
        /// RestoreTemplate sets it back to 1.
        /// </summary>
        public void ArchiveTemplate(string myAdministration, int myId)
        {
            string myQuery = "update tbltemplate set template_active = 0" +
            "\r\n            where template_id = " + myId.ToString() + ";";

            new SQLConnect().ExecuteQuery(myAdministration, myQuery);
        }

        public void RestoreTemplate(string myAdministration, int myId)
        {
            string myQuery = "update tbltemplate set template_active = 1" +
            "\r\n            where template_id = " + myId.ToString() + ";";

            new SQLConnect().ExecuteQuery(myAdministration, myQuery);
        }

        /// <summary>
        /// Removes the row outright, unlike ArchiveTemplate.
        /// </summary>
        public void DeleteTemplate(string myAdministration, int myId)
        {
            string myQuery = "delete from tbltemplate where template_id = " + myId.ToString() + ";";

            new SQLConnect().ExecuteQuery(myAdministration, myQuery);
        }
    }
}
