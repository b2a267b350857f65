using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zalvofen.Tests
{
    // A new administration file, made as Bestand > Nieuw makes it, and opened.
    static class Admin
    {
        public static string New()
        {
            // Expected texts use Dutch formats ("€ 260,00", "15-3-2024"), so every test must run
            // under nl-NL.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("nl-NL");
            // A fresh name per call keeps tests from sharing or reusing an administration.
            string path = Path.Combine(Path.GetTempPath(), "zalvofen-" + Guid.NewGuid().ToString("N") + ".bdb");
            Assert.True(new Database().CreateDatabase(path, Constants.constProgramVersion, Constants.constDatabaseVersion));
            Globals.currentDatabase = path;
            // Clears the invoice left over from the previous test, since Globals outlive each
            // test.
            Globals.invoiceId = 0;
            return path;
        }

        public static string Field(string query) => new SQLConnect().QueryField(Globals.currentDatabase, query);

        public static void Sql(string query) => Assert.True(new SQLConnect().ExecuteQuery(Globals.currentDatabase, query));

        // Writes the PDF; Mono cannot hand it to a viewer (see README), so the file is the result.
        public static string Pdf(Action generate, string number)
        {
            string file = Path.GetTempPath() + number + ".pdf";
            // Removes a PDF from an earlier run, so the Exists check in Text only passes on a file
            // written now.
            File.Delete(file);
            // Only the hand-off to a viewer throws here; the file is already written.
            try { generate(); } catch (Win32Exception) { }
            return Text(file);
        }

        public static string Text(string file)
        {
            Assert.True(File.Exists(file));
            // -layout keeps the columns, which the spacing regexes in the invoice tests depend on.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read before WaitForExit, so a full pipe cannot leave both processes
            // waiting.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }
    }

    // The main window on a new administration, driven as a user drives it.
    sealed class Window : IDisposable
    {
        public readonly FrmZalvofen Form;

        public Window()
        {
            Admin.New();
            Form = new FrmZalvofen();
            Form.Show();
            Call("StartScreen");
        }

        public T Get<T>(string name) => (T)typeof(FrmZalvofen).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public object Call(string name, params object[] args)
        {
            try { return typeof(FrmZalvofen).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // A tab of the main window clicked
        public void Tab(int index)
        {
            var tabs = Get<TabControl>("TabContainer");
            // A change of SelectedIndex in code raises no Click, so the handler is called
            // directly.
            tabs.SelectedIndex = index;
            Call("TabContainer_Click", tabs, EventArgs.Empty);
        }

        // One of the eight buttons on the left pressed
        public void Press(int button)
        {
            var b = Get<Button>("Button" + button);
            // PerformClick on a hidden or disabled button does nothing, so the test would run on
            // unaware.
            Assert.True(b.Visible && b.Enabled, b.Text + " can not be pressed");
            b.PerformClick();
        }

        public void Press(string name) => Get<Button>(name).PerformClick();

        public DataGridView Grid(string name) => Get<DataGridView>(name);

        // Rows of the grid selected, as a user selects them
        public void Select(string grid, params int[] rows)
        {
            var g = Grid(grid);
            g.ClearSelection();
            foreach (int r in rows) g.Rows[r].Selected = true;
        }

        // Values typed into the value column of a detail screen, from its second row on
        public void Type(string grid, params string[] values)
        {
            var g = Grid(grid);
            // Values start at the second row of column 2; a null leaves that row as it is.
            for (int i = 0; i < values.Length; i++)
                if (values[i] != null) g.Rows[i + 1].Cells[2].Value = values[i];
        }

        // A value typed into the row of a detail screen that shows this field name
        public void Enter(string grid, string field, string value)
        {
            foreach (DataGridViewRow r in Grid(grid).Rows)
                if (r.Cells[1].Value.ToString() == field) r.Cells[2].Value = value;
        }

        public string Cell(string grid, int row, int column) => Grid(grid).Rows[row].Cells[column].FormattedValue.ToString();

        // Runs the action and closes each dialog or message box it opens; returns their titles
        public List<string> Dialogs(Action action)
        {
            var titles = new List<string>();
            // A modal dialog blocks action() in its own message loop; this timer ticks on the UI
            // thread inside that loop and closes it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Copied to a list because closing a form changes OpenForms while it is
                    // enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Modal) { titles.Add(f.Text); f.Close(); }
                };
                timer.Start();
                action();
            }
            return titles;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
