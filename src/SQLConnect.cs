/*
 * Wraps SQLite access: each public method opens its own connection on the database file path it is
 * given, runs one statement or a batch, and closes it, so no connection is shared between calls.
 * Failures are caught inside each method and appended to a log file through LogError. ExecuteQuery
 * and ExecutePreparedQuery also show an error dialog, while the read methods quietly return an
 * empty result. ExecutePreparedQuery uses the two Extract methods to recover the @ parameter names
 * from the SQL text and pairs them with a list of values by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Zalvofen
{
    class SQLConnect
    {
        public const string logFile = "ZalvofenLog.txt";

        /// <summary>
        /// The local flag starts true and is set to false only in the catch block, so true means
        /// the statement ran; the text is run as given, with no parameters.
        /// </summary>
        public bool ExecuteQuery(string myAdministration, string myQuery)
        {
            bool error = true;

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + myAdministration))
                {
                    conn.Open();
                    SQLiteCommand sqlite_cmd = new SQLiteCommand(myQuery, conn);
                    sqlite_cmd.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                LogError(logFile, "Function ExecuteQuery:\n\n" + myQuery + "\n\n" + e.Message);
                MessageBox.Show("Er is een fout opgetreden bij het opslaan in de administratie.\nDe wijziging is niet opgeslagen.", "Foutmelding", MessageBoxButtons.OK, MessageBoxIcon.Error);
                error = false;
            }

            return error;
        }

        //Returns id when inserting.
        public int ExecutePreparedQuery(string myAdministration, string myQuery, List<string> myData)
        {
            // Stays 0 for updates and for any failure, so a failed insert and an update return the
            // same value.
            int lastpk = 0;
            bool isUpdate;
            List<string> fieldnames;

            // The check is case sensitive: only text starting with lowercase update is treated as
            // an update, and anything else, including UPDATE, is parsed as an insert.
            if (myQuery.StartsWith("update"))
            {
                isUpdate = true;
                fieldnames = ExtractFieldnames(myQuery);
            }
            else
            {
                isUpdate = false;
                fieldnames = ExtractInsertFieldnames(myQuery);
            }

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + myAdministration))
                {
                    conn.Open();
                    SQLiteCommand command = new SQLiteCommand(myQuery, conn);

                    // myData[0] holds the row id and the values follow from index 1 in placeholder
                    // order. For the update in Templates.SaveTemplate the names are
                    // @template_name, @template_message, @template_footer1, @template_footer2,
                    // @template_id, so i = 0..3 bind myData[1..4] and the last name binds
                    // myData[0]. Inserts bind every name to myData[i + 1] and never read
                    // myData[0].
                    for (int i = 0; i < fieldnames.Count; i++)
                    {
                        if ((i == fieldnames.Count-1) & isUpdate)
                        {
                            command.Parameters.AddWithValue(fieldnames[i], myData[0]);
                        }
                        else
                        {
                            command.Parameters.AddWithValue(fieldnames[i], myData[i + 1]);
                        }
                    }

                    command.ExecuteNonQuery();
                    // last_insert_rowid belongs to the connection, so it has to run on this same
                    // open connection right after the insert.
                    if (!isUpdate)
                    {
                        command.CommandText = "select last_insert_rowid()";
                        lastpk = int.Parse(command.ExecuteScalar().ToString());
                    }

                    conn.Close();
                }
            }
            catch (Exception e)
            {
                LogError(logFile, "Function ExecuteQuery:\n\n" + myQuery + "\n\n" + e.Message);
                MessageBox.Show("Er is een fout opgetreden bij het opslaan in de administratie.\nDe wijziging is niet opgeslagen.", "Foutmelding", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return lastpk;
        }

        /// <summary>
        /// Runs every statement inside one transaction and reaches the commit only if all of them
        /// succeeded; the outcome comes back as the string OK or Not OK, with no dialog.
        /// </summary>
        public string ExecuteQueries(string myAdministration, List<string> myQueries)
        {
            string returnValue = "OK";
            int i = 0; //You can not use "i" outside the fully qualified scope.

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + myAdministration))
                {
                    SQLiteCommand sqlite_cmd = new SQLiteCommand();
                    conn.Open();
                    SQLiteTransaction transaction = conn.BeginTransaction();

                    for (i = 0; i < myQueries.Count; i++)
                    {
                        sqlite_cmd = new SQLiteCommand(myQueries[i], conn, transaction);
                        sqlite_cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // i still points at the statement that threw; if the commit fails, i equals the
                // count and ElementAtOrDefault gives null instead of throwing.
                LogError(logFile, "ExecuteQueries ExecuteQuery:\n\n" + myQueries.ElementAtOrDefault(i) + "\n\n" + e.Message);
                returnValue = "Not OK";
            }


            return returnValue;
        }

        public DataTable SelectQuery(string myDatabase, string myQuery)
        {
            DataTable dt = new DataTable();

            // An empty path skips the database and returns a table with no columns.
            if (myDatabase != string.Empty)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + myDatabase))
                    {
                        conn.Open();
                        SQLiteCommand cmd = new SQLiteCommand(myQuery, conn);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            dt.Load(reader);
                        }
                        conn.Close();
                    }
                }
                catch (Exception e)
                {
                    // A failed select is only logged, so the caller sees the same empty table as
                    // for no rows.
                    LogError(logFile, "Function SelectQuery:\n\n" + myQuery + "\n\n" + e.Message);
                }
            }

            return dt;
        }

        public string QueryField(string myDatabase, string myQuery)
        {
            string result = string.Empty;

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + myDatabase))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(myQuery, conn);
                    // ExecuteScalar gives null when no row comes back, which makes ToString throw
                    // into the catch, so no row, a NULL value (DBNull prints as empty) and an
                    // error all return an empty string.
                    result = cmd.ExecuteScalar().ToString();
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                LogError(logFile, "Function QueryField:\n\n" + myQuery + "\n\n" + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Each entry holds the local date and time, the message and a dashed separator. It is
        /// called from inside catch blocks, so an exception while writing the file reaches the
        /// caller of the public method.
        /// </summary>
        private void LogError(string logfile, string logMessage)
        {
            using (System.IO.StreamWriter error = System.IO.File.AppendText(logfile))
            {
                error.Write("Log Entry : ");
                error.WriteLine($"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToLongTimeString()}");
                error.WriteLine($": {logMessage}");
                error.WriteLine("-------------------------------\r\n");
            }
        }

        /// <summary>
        /// Extracts the names of the paramaters from the where onwards. for example @PK from 'set(..) where PK = @PK'.
        /// These names will be used later in matching the data that is send in. Upper / lower case does not matter!
        /// </summary>
        /// <param name="mySaveQuery"></param>
        /// <returns></returns>
        private List<string> ExtractFieldnames(string mySaveQuery)
        {
            // Splitting on = puts each placeholder at the start of the piece after its =, for
            // example ' @template_name, template_message ' or ' @template_id;'. Substring(1) drops
            // the single leading space, and the name ends at the first comma, else the semicolon,
            // else the next space, as in ' @template_footer2 where template_id '. Names come out
            // in query order.
            List<string> allStrings = mySaveQuery.Split('=').ToList();
            List<string> fieldnames = new List<string>();

            for (int i = 0; i < allStrings.Count; i++)
            {
                if (allStrings[i].Contains(" @"))
                {
                    if (allStrings[i].Contains(","))
                    {
                        //last part is always with a comma or with a semi-colon.
                        allStrings[i] = allStrings[i].Substring(1, allStrings[i].IndexOf(",") - 1);
                    }
                    else if (allStrings[i].Contains(";"))
                    {
                        allStrings[i] = allStrings[i].Substring(1, allStrings[i].IndexOf(";") - 1);
                    }
                    else
                    {
                        allStrings[i] = allStrings[i].Substring(1);
                        allStrings[i] = allStrings[i].Substring(0, allStrings[i].IndexOf(" "));
                    }

                    fieldnames.Add(allStrings[i]);
                }
            }

            return fieldnames;
        }

        private List<string> ExtractInsertFieldnames(string mySaveQuery)
        {
            // Drops everything up to and including the first lowercase 'values (', so the query
            // needs exactly that text.
            string lastpart = mySaveQuery.Remove(0, mySaveQuery.IndexOf("values (") + "values (".Length);
            List<string> allStrings = lastpart.Split(',').ToList();
            List<string> fieldnames = new List<string>();

            for (int i = 0; i < allStrings.Count; i++)
            {
                if (allStrings[i].Contains(" @"))
                {
                    // Stripping spaces, the closing parenthesis and the semicolon turns '
                    // @template_footer2);' into '@template_footer2'.
                    allStrings[i] = allStrings[i].Replace(" ", string.Empty);
                    allStrings[i] = allStrings[i].Replace(")", string.Empty);
                    allStrings[i] = allStrings[i].Replace(";", string.Empty);

                    fieldnames.Add(allStrings[i]);
                }
            }

            return fieldnames;
        }
    }
}
