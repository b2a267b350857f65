/*
 * Main window of the invoicing program. Once a database file is opened or created, a column of
 * eight generic buttons and a set of tabbed grids drive every screen. Each screen has a number
 * kept in Globals.currentScreen. SetButtons labels the buttons from Constants.buttonText, and a
 * press becomes the code 10 × screen + button, which ShowScreen routes to one ShowScreenNN method.
 * That method first acts on the code (save, archive, restore, delete, add a line, print a PDF)
 * through the Invoices, Customers, Costs, Templates, Administration, Payments and Reports classes,
 * then reloads its grid through ShowGrid. Single records are edited in a transposed grid and read
 * back with GridToStringList, and change events turn the save button green.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvofen
{
    public partial class FrmZalvofen : Form
    {
        /// <summary>
        /// The designer setup must run before anything else, because every handler below reads
        /// controls that InitializeComponent creates and wires.
        /// </summary>
        public FrmZalvofen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until a database is opened or created, only the menu and status strip are usable. The
        /// tab container, the button column and the invoice header panel stay hidden until
        /// StartScreen shows the first two.
        /// </summary>
        private void FrmZalvofen_Load(object sender, EventArgs e)
        {
            TabContainer.Visible = false;
            PnlMenu.Visible = false;
            PnlInvoice.Visible = false;
            // The two status labels are designer items 0 and 1, so inserting at index 1 puts the
            // separator between the company-name label and the file-name label.
            StaZalvofen.Items.Insert(1, new ToolStripSeparator() );
        }

        /// <summary>
        /// Runs once when the window has closed. In the designer, the form's Location and
        /// ClientSize are bound to the application settings with OnPropertyChanged, so the settings
        /// already hold the last position and size, and Save only writes them to disk.
        /// </summary>
        private void FrmZalvofen_FormClosed(object sender, FormClosedEventArgs e)
        {

            // Verwijder het temporaty pdf bestand
            //
            if (System.IO.File.Exists(System.IO.Path.GetTempPath() + "Laatste-factuur.pdf"))
                System.IO.File.Delete(System.IO.Path.GetTempPath() + "Laatste-factuur.pdf");

            // En onthoud de lay-out voor de volgende keer
            //
            Zalvofen.Properties.Settings.Default.Save();

        }

        /// <summary>
        /// Called only after Globals.currentDatabase has been set by the New or Open menu item,
        /// because every screen method queries that database.
        /// </summary>
        private void StartScreen()
        {

            // Toon het hoofdscherm
            //
            TabContainer.Visible = true;
            PnlMenu.Visible = true;
            // Assigning SelectedTab in code does not raise the tab container's Click event, so
            // TabContainer_Click never runs here. The invoice list is loaded by the explicit call
            // that follows.
            TabContainer.SelectedTab = TabInvoices;
            // Code 0 matches no action branch in ShowScreen09, so this only builds the invoice
            // list screen.
            ShowScreen09(null, null, 0);

        }

        /// <summary>
        /// KeyPreview is switched on in the designer, so the form sees every key before the focused
        /// grid cell or control does. KeyDown comes before KeyPress, so the flag set here is read
        /// in FrmZalvofen_KeyPress for the same keystroke.
        /// </summary>
        private void FrmZalvofen_KeyDown(object sender, KeyEventArgs e)
        {

            // Detecteer de decimal separator (op de numpad)
            // Keypress gebeurt na Keydown en wordt niet door getoond??
            //
            if (e.KeyCode == Keys.Decimal)
            {
                // Only the numeric keypad's decimal key sets this flag. A period typed on the main
                // keyboard reports a different key code and is left unchanged.
                Globals.decimalSeparatorReceived = true;
            }
        }

        /// <summary>
        /// Works together with FrmZalvofen_KeyDown to turn the keypad decimal key into a comma
        /// before the character reaches the control with focus.
        /// </summary>
        private void FrmZalvofen_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Pas decimal separator aan naar NL komma (op de numpad)
            //
            if (Globals.decimalSeparatorReceived)
            {
                // The flag is cleared right away, so exactly one character is replaced for each
                // keypad press and later keystrokes pass through untouched.
                Globals.decimalSeparatorReceived = false;
                // Assigning KeyChar replaces the character that the focused control receives, for
                // example in a grid cell being edited.
                e.KeyChar = ',';
            }
        }

        /// <summary>
        /// Each screen owns ten slots in Constants.buttonText: screen number S uses entries 10·S+1
        /// through 10·S+8, one per button. For example, screen 9 reads entries 91 to 98. An empty
        /// text hides that button, so a screen with fewer actions shows fewer buttons. The index
        /// scheme matches ButtonClick, so a button's label and its dispatch code share one number.
        /// </summary>
        private void SetButtons(int ScreenNumber)
        {
            Button1.Text = Constants.buttonText[10 * ScreenNumber + 1].ToString();
            Button1.Visible = Button1.Text.Length == 0 ? false : true;
            Button2.Text = Constants.buttonText[10 * ScreenNumber + 2].ToString();
            Button2.Visible = Button2.Text.Length == 0 ? false : true;
            Button3.Text = Constants.buttonText[10 * ScreenNumber + 3].ToString();
            Button3.Visible = Button3.Text.Length == 0 ? false : true;
            Button4.Text = Constants.buttonText[10 * ScreenNumber + 4].ToString();
            Button4.Visible = Button4.Text.Length == 0 ? false : true;
            // Button4 and Button6 are the save buttons that EnableButton4 and EnableButton6 paint
            // PaleGreen. Resetting their colour and enabled state here makes every screen start
            // neutral. Screen methods that need a disabled save button turn it off after this
            // call.
            Button4.ResetBackColor();
            Button4.UseVisualStyleBackColor = true;
            Button4.Enabled = true;
            Button5.Text = Constants.buttonText[10 * ScreenNumber + 5].ToString();
            Button5.Visible = Button5.Text.Length == 0 ? false : true;
            Button6.Text = Constants.buttonText[10 * ScreenNumber + 6].ToString();
            Button6.Visible = Button6.Text.Length == 0 ? false : true;
            Button6.ResetBackColor();
            Button6.UseVisualStyleBackColor = true;
            Button6.Enabled = true;
            Button7.Text = Constants.buttonText[10 * ScreenNumber + 7].ToString();
            Button7.Visible = Button7.Text.Length == 0 ? false : true;
            Button8.Text = Constants.buttonText[10 * ScreenNumber + 8].ToString();
            Button8.Visible = Button8.Text.Length == 0 ? false : true;
        }

        /// <summary>
        /// Turns a one-record table into a field list for editing. Each input column becomes an
        /// output row with Id (1-based column position), Veldnaam (column name) and Waarde (value).
        /// For example, input columns id, name, city holding one row (7, "A", "B") give rows (1,
        /// id, 7), (2, name, A), (3, city, B).
        /// </summary>
        DataTable GenerateTransposedTable(DataTable inputTable)
        {
            DataTable outputTable = new DataTable();

            // Toevoegen oude id-kolommen als rij-id's
            // Daarna oude kolomnamen als rijnamen
            //
            outputTable.Columns.Add("Id");
            // Columns added by name only are string columns. That is why GridToStringList can cast
            // the edited Waarde cells to string later.
            outputTable.Columns.Add("Veldnaam");
            outputTable.Columns.Add("Waarde");

            // The loop runs once per input column. Output row order therefore equals input column
            // order, which the save methods rely on when they read the values back by position.
            for (int c = 0; c <= inputTable.Columns.Count - 1; c++)
            {
                DataRow dr = outputTable.NewRow();
                // The Id counter starts at 1, so the record's own id column, at position 0, ends
                // up in output row 0. ShowGrid hides that row in transposed mode.
                dr[0] = c + 1;
                dr[1] = inputTable.Columns[c].ColumnName.ToString();

                for (int r = 0; r <= inputTable.Rows.Count - 1; r++)
                {
                    // Every value is copied as text. A date becomes its culture-formatted string
                    // with a time part, which ShowGrid then trims.
                    string colValue = inputTable.Rows[r][c].ToString();
                    // The output table has only three columns, so input row r lands in column r +
                    // 2. Only a single input row has a place, and its values fill Waarde.
                    dr[r + 2] = colValue;
                }
                outputTable.Rows.Add(dr);
            }
            return outputTable;
        }

        /// <summary>
        /// Reads column 2 (Waarde) of every grid row in display order, including the hidden row 0
        /// with the record id. List index i therefore lines up with column i of the record before
        /// it was transposed, and the Save methods of the data classes receive the values in that
        /// order.
        /// </summary>
        List<string> GridToStringList(DataGridView dgView)
        {

            // Uitlezen gewijzigde getransporseerde gegevens. In de eerste rij staan de ID's die niet
            // worden opgeslagen. In de tweede rij de verschillende kolomnamen en in de derde rij de 
            // waarden die kunnen worden opgeslagen.
            //
            List<string> gridList = new List<string>();

            foreach (DataGridViewRow r in dgView.Rows)
            {
                // A field that holds no value comes back as DBNull, for example a blank date that
                // ShowGrid emptied. It is stored as an empty string so every list entry stays a
                // string.
                if (r.Cells[2].Value == System.DBNull.Value)
                {
                    gridList.Add(string.Empty);
                }
                else
                {
                    // The cast holds for ordinary cells because the transposed table's columns are
                    // all string typed.
                    gridList.Add((string)r.Cells[2].Value);
                }
            }
            return gridList;
        }

        /// <summary>
        /// Loads a DataTable into a grid and formats it for one of two modes. In list mode
        /// (transpose false) the rows are read-only and selected as whole rows, with decimals and
        /// dates aligned. In record mode (transpose true) the table becomes a Veldnaam/Waarde list
        /// whose values can be edited. hideFirst hides grid column 0: the id in list mode, or the
        /// Id counter in record mode. A null table leaves the grid empty.
        /// </summary>
        private void ShowGrid(DataGridView myDgv, DataTable myDataTable, bool hideFirst, bool transpose)
        {

            // Datagridview wordt gevuld. Met elimineren datasource
            // dan bijwerken en daarna opnieuw toekennen van de originele datasource.
            // Anders wordt de waarde niet correct bijgewerkt.
            // 
            // Hideprimary: getransporseerde colom op een niet zichtbaar zetten (00 headerId)
            // De eerste colom dient voor het weergeven van de naam van het veld
            //
            // Waar nodig worden de kolomnamen vertaald naar nederlands
            //
            myDgv.DataSource = null;
            // Custom header colours only take effect once EnableHeadersVisualStyles is false,
            // which happens two lines down. Otherwise the grid keeps drawing headers in the system
            // theme.
            myDgv.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
            myDgv.ColumnHeadersDefaultCellStyle.Font = new Font(myDgv.Font, FontStyle.Bold);
            myDgv.EnableHeadersVisualStyles = false;
            // Automatic column sizing is turned off while the data source and styles change, and
            // turned back on to AllCells at the end, so widths are worked out for the finished
            // content.
            myDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            if (myDataTable != null)
            {
                // Sommige kolom namen worden vetaald
                //
                foreach (DataColumn col in myDataTable.Columns)
                {
                    // The rename happens on the caller's DataTable itself, so its columns keep the
                    // translated names from then on. The checks for "Btw (%)" and "Aantal" further
                    // down compare against these translated names, not the database names.
                    if (Constants.fieldNames.ContainsKey(col.ColumnName))
                        col.ColumnName = Constants.fieldNames[col.ColumnName].ToString();
                    else
                        col.ColumnName = col.ColumnName;
                }

                // Transponeer evt. de tabel
                // 
                myDataTable = transpose ? GenerateTransposedTable(myDataTable) : myDataTable;

                // Zet de datatabel in de datagridview
                //
                myDgv.DataSource = myDataTable;

                // Als de Datatable leeg is dat wordt verder niets gedaan
                //
                if (myDataTable.Rows.Count > 0)
                {

                    // Als de Datatable niet getransponeerd is, dan opmaken waarden 
                    //
                    if (!transpose)
                    {
                        // Grid columns generated from a DataTable follow the table's column order,
                        // so one counter can step through both lists side by side.
                        int col = 0;
                        myDgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        myDgv.ReadOnly = true;

                        foreach (DataColumn c in myDataTable.Columns)
                        {
                            // Decimal columns are shown as money with two decimals, right-aligned.
                            // The two named exceptions, a percentage and a quantity, are only
                            // centred. With "N2", the value 1234.5 is shown with two decimals and
                            // group separators in the current culture's style.
                            if (c.DataType == Type.GetType("System.Decimal"))
                            {
                                if (c.ColumnName == "Btw (%)")
                                {
                                    myDgv.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                }
                                else if (c.ColumnName == "Aantal")
                                {
                                    myDgv.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                }
                                else
                                {
                                    myDgv.Columns[col].DefaultCellStyle.Format = "N2";
                                    myDgv.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                }
                            }
                            else if (c.DataType == Type.GetType("System.DateTime"))
                            {
                                // Date columns are centred. Their display format is left at the
                                // grid default.
                                myDgv.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            }
                            col++;
                        }
                    }
                    else
                    {
                        // Verwijder de tijd uit het getransponeerde datatable waarde veld
                        //
                        int p;
                        // Starts at 1 to skip row 0, which holds the record id and is hidden
                        // below. Only the Waarde column (index 2) is examined.
                        for (int r = 1; r < myDataTable.Rows.Count; r++)
                        {
                            // Only values ending in a midnight time part are changed. A value with
                            // another time part, or with no time at all, gives -1 and is left as
                            // it is.
                            p = myDataTable.Rows[r][2].ToString().LastIndexOf(" 00:00:00");
                            if (!(p == -1))
                            {
                                // Een lege datum (1-1-0001) wordt leeg getoond
                                //                              
                                if (myDataTable.Rows[r][2].ToString() == "1-1-0001 00:00:00")
                                {
                                    // This text comparison matches DateTime.MinValue only in a
                                    // culture that writes it in exactly this form. The field is
                                    // then cleared so an unset date shows as blank.
                                    myDataTable.Rows[r][2] = null;
                                }
                                else
                                {
                                    // Keeps the text up to the space before the time part, leaving
                                    // only the date as the culture wrote it.
                                    myDataTable.Rows[r][2] = myDataTable.Rows[r][2].ToString().Substring(0, p);
                                }
                            }
                        }
                        // Record mode allows cell-by-cell editing of the values. List mode keeps
                        // the grid read-only with whole-row selection.
                        myDgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
                        myDgv.ReadOnly = false;
                        // The current cell is moved to the first visible value before row 0 is
                        // hidden. A bound grid does not allow its current row to be made
                        // invisible.
                        myDgv.CurrentCell = myDgv.Rows[1].Cells[2];
                        myDgv.Rows[0].Visible = false;
                        // The field names in column 1 are labels only. Only the Waarde column
                        // stays editable.
                        myDgv.Columns[1].ReadOnly = true;
                    }
                }
                // Clear de geselecteerde cellen
                // Hide evt ID voor niet getransponeerde gegevens
                myDgv.ClearSelection();
                // Runs for every non-null table, empty or not. An empty table gets no formatting
                // but still has its first column hidden when requested.
                myDgv.Columns[0].Visible = !hideFirst;
            }
            myDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Every ShowScreenNN method calls this before it loads its grid. Handlers that test
        /// Globals.currentScreen, such as the CellValueChanged and double-click handlers, then see
        /// the new screen. ButtonClick also uses the stored number to build the next dispatch code.
        /// </summary>
        private void SetButtonsAndScreen(int myScreenId)
        {

            // globale variabele wordt gezet die wordt gebruikt bij de evenhandlers
            // om te weten op welk scherm ie staat
            //
            SetButtons(myScreenId);
            // This is the only place where the current screen number changes. The number is later
            // multiplied by 10 in ButtonClick to form the code for the next button press.
            Globals.currentScreen = myScreenId;

            // Zet in de titel welk scherm zichtbaar is
            if (Constants.screenNames[Globals.currentScreen].ToString().Length > 0)
                Text = "Zalvofen Factuur - [" + Constants.screenNames[Globals.currentScreen].ToString() + "]";
            else
                Text = "Zalvofen Factuur";
        }

        /// <summary>
        /// Takes one character per grid column, starting at column 0: 'c' centres, 'r'
        /// right-aligns, and any other character, such as 'l' or '-', leaves the existing
        /// alignment. Columns beyond the string's length keep theirs. For example, "-crl" leaves
        /// column 0, centres column 1, right-aligns column 2 and keeps column 3 left.
        /// </summary>
        private void AlignDataGridColumns(DataGridView myDgv, string myAlignment)
        {
            // c = Center
            // l = left (default)
            // r = right
            //
            for (int i = 0; i < myAlignment.Length; i++)
            {
                if (myAlignment[i] == 'c')
                    myDgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if (myAlignment[i] == 'r')
                    myDgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// The PaleGreen colour marks unsaved changes on the current screen. SetButtons clears it
        /// on the next screen change.
        /// </summary>
        private void EnableButton4()
        {
            Button4.BackColor = Color.PaleGreen;
            Button4.Enabled = true;
        }

        /// <summary>
        /// Same marking for Button6, the save button on the administration, settings and template
        /// detail screens.
        /// </summary>
        private void EnableButton6()
        {
            Button6.BackColor = Color.PaleGreen;
            Button6.Enabled = true;
        }

        /// <summary>
        /// Builds the header field list in a fixed order: id, date, customer id, state id, template
        /// id. It then passes the list to Invoices.SaveInvoiceHeader and returns the id that call
        /// gives back. ShowScreen10 stores that id in Globals.invoiceId, so an invoice that starts
        /// with id 0 keeps the id it gets on its first save.
        /// </summary>
        private int SaveInvoiceHeader(int myId)
        {

            // Save Invoice Header
            //
            Invoices myInvoices = new Invoices();

            // The date is written as yyyy-MM-dd no matter which culture the machine uses.
            List<string> fields = new List<string> { myId.ToString(), DatInvoice.Value.ToString("yyyy-MM-dd") };

            // SelectedIndex -1 means no customer is chosen. "0" is then sent in place of a
            // customer id. The template field below follows the same rule.
            if (CmbInvoiceCustomer.SelectedIndex != -1)
                fields.Add(CmbInvoiceCustomer.SelectedValue.ToString());
            else
                fields.Add("0");

            fields.Add(CmbInvoiceState.SelectedValue.ToString());

            if (CmbInvoiceTemplate.SelectedIndex != -1)
                fields.Add(CmbInvoiceTemplate.SelectedValue.ToString());
            else
                fields.Add("0");

            return myInvoices.SaveInvoiceHeader(Globals.currentDatabase, fields);
        }

        /// <summary>
        /// Sends each line of the invoice grid to Invoices.SaveInvoiceDetail. Every column of the
        /// bound row goes as text in column order, hidden columns included, together with the
        /// invoice id and the unit from the settings. Only edits already committed to the DataTable
        /// are included.
        /// </summary>
        private void SaveInvoice(int myId)
        {

            // Save Invoice
            //
            List<string> fields = new List<string>();
            Invoices myInvoices = new Invoices();
            // Reads the bound DataTable, not the grid cells. ShowGrid assigned it as the data
            // source, so grid edits are stored in it directly.
            DataTable sourceTable = (DataTable)DgvInvoices.DataSource;

            foreach (DataRow r in sourceTable.Rows)
            {
                // A single list is reused for every row. It is cleared here so each call receives
                // only the current row's values.
                fields.Clear();

                foreach (DataColumn c in sourceTable.Columns)
                {
                    fields.Add(r[c].ToString());
                }
                myInvoices.SaveInvoiceDetail(Globals.currentDatabase, fields, myId, new Administration().GetSettingsUnit());
            }
        }

        /// <summary>
        /// Fills the header panel of the invoice screen and returns the invoice's state id.
        /// ShowScreen10 uses that state to decide which controls stay editable. The three combo
        /// boxes are rebuilt on every call. For an existing invoice their values are then set from
        /// the record. For id 0 the panel shows empty totals and the current date.
        /// </summary>
        private int ShowInvoiceHeader(int myId)
        {

            // Toon de factuur header gegevens in de panel controls 
            // Als invoice id = 0 dan worden eerst alle lege velden gevuld
            // Als invoice id <> 0 dan worden de velden gevuld met waarden uit de database
            //
            int myStateId;

            // A new invoice (id 0) is treated as state 1. ShowScreen10 and ShowScreen09 treat
            // states below 2 as still editable or deletable.
            myStateId = (myId == 0) ? 1 : new Invoices().GetStateId(myId);

            Customers myCustomers = new Customers();
            Invoices myInvoices = new Invoices();
            Templates myTemplates = new Templates();
            DataTable recordSet;

            // Commbobox klant vullen
            //
            recordSet = myCustomers.GetCustomerCombobox();
            // The data source is assigned before DisplayMember and ValueMember, so the selection
            // set later through SelectedValue is matched against customer_id.
            CmbInvoiceCustomer.DataSource = recordSet;
            CmbInvoiceCustomer.DisplayMember = "customer_name";
            CmbInvoiceCustomer.ValueMember = "customer_id";

            // Combobox templates vullen
            //
            recordSet = myTemplates.GetTemplateCombobox();
            CmbInvoiceTemplate.DataSource = recordSet;
            CmbInvoiceTemplate.DisplayMember = "template_name";
            CmbInvoiceTemplate.ValueMember = "template_id";

            // Combobox status vullen
            //
            recordSet = new Invoices().GetStates(myStateId);
            CmbInvoiceState.DataSource = recordSet;
            CmbInvoiceState.DisplayMember = "state_name";
            CmbInvoiceState.ValueMember = "state_id";

            // Datatable met invoice gegevens ophalen
            //
            DataTable myRecordSet = myInvoices.GetInvoiceProperties(myId, myStateId);

            // Waarschuwingen ophalen en tonen als het een nieuwe factuur is
            // else no warning om caste error te voorkomen
            //
            string myWarning = myId == 0 ? string.Empty : myInvoices.GetWarning(myRecordSet);

            // Administration tonen
            //
            LblInvoiceHeaderAdmin.Text = myRecordSet.Rows[0][5] + "\r\n";
            LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + myRecordSet.Rows[0][6] + "\r\n";
            LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + myRecordSet.Rows[0][7] + "\r\n";
            if (myRecordSet.Rows[0][8].ToString().Length > 0)
                LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + myRecordSet.Rows[0][8] + "\r\n";
            if (myRecordSet.Rows[0][9].ToString().Length > 0)
                LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + myRecordSet.Rows[0][9] + "\r\n";
            LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + myRecordSet.Rows[0][10] + "\r\n"; // plaatsnaam
            LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + "Btw nummer: " + myRecordSet.Rows[0][11] + "\r\n";
            LblInvoiceHeaderAdmin.Text = LblInvoiceHeaderAdmin.Text + "KvK nummer: " + myRecordSet.Rows[0][12];

            // Number, totals, payment and customer block apply to saved invoices only. A new
            // invoice goes to the else branch, which clears them.
            if (myId != 0)
            {
                // Factuur nummer tonen als het een al bestaande factuur is
                //
                LblInvoiceNumber.Text = "Factuur nummer:  " + myRecordSet.Rows[0][0];

                // Totalen tonen
                //
                LblInvoiceTotalAmount.Text = "Netto:  € " + Conversions.LongToStringDecimal(Convert.ToInt64(myRecordSet.Rows[0][23]), 2);
                LblInvoiceTotalVatAmount.Text = "Btw:  € " + Conversions.LongToStringDecimal(Convert.ToInt64(myRecordSet.Rows[0][24]), 2);
                LblInvoiceTotal.Text = "Totaal:  € " + Conversions.LongToStringDecimal(Convert.ToInt64(myRecordSet.Rows[0][25]), 2);

                // Betaald
                //
                if (myStateId > 1)
                {
                    // Voorkomen fout: System.InvalidCastException : Object cannot be cast from DBNull to other types.
                    //
                    if (!DBNull.Value.Equals(myRecordSet.Rows[0][26]))
                        LblInvoicePaid.Text = "Betaald:  € " + Conversions.LongToStringDecimal(Convert.ToInt64(myRecordSet.Rows[0][26]), 2);
                    else
                        LblInvoicePaid.Text = "Betaald:  €";
                }
                else
                    LblInvoicePaid.Text = string.Empty;

                // Datum factuur
                //
                DatInvoice.Value = Convert.ToDateTime(myRecordSet.Rows[0][1]);

                // Klant
                //
                CmbInvoiceCustomer.SelectedValue = Convert.ToInt64(myRecordSet.Rows[0][2]);

                // Status
                //
                CmbInvoiceState.SelectedValue = Convert.ToInt64(myRecordSet.Rows[0][3]);

                // Template
                //
                CmbInvoiceTemplate.SelectedValue = Convert.ToInt64(myRecordSet.Rows[0][4]);

                // Klant gegevens
                //
                LblInvoiceHeaderCustomer.Text = myRecordSet.Rows[0][13] + "\r\n";
                if (myRecordSet.Rows[0][14].ToString().Length > 0)
                    LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + "T.a.v. " + myRecordSet.Rows[0][14] + "\r\n";
                LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + myRecordSet.Rows[0][15] + "\r\n";
                LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + myRecordSet.Rows[0][16] + "\r\n";
                if (myRecordSet.Rows[0][17].ToString().Length > 0)
                    LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + myRecordSet.Rows[0][17] + "\r\n";
                if (myRecordSet.Rows[0][18].ToString().Length > 0)
                    LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + myRecordSet.Rows[0][18] + "\r\n";
                if (myRecordSet.Rows[0][19].ToString().Length > 0)
                    LblInvoiceHeaderCustomer.Text = LblInvoiceHeaderCustomer.Text + "Btw nummer: " + myRecordSet.Rows[0][19];
            }
            else
            {    // Lege velden tonen als het een nieuwe factuur is
                 //
                DatInvoice.Value = DateTime.Now;
                LblInvoiceNumber.Text = String.Empty;
                LblInvoiceTotalAmount.Text = String.Empty;
                LblInvoiceTotalVatAmount.Text = String.Empty;
                LblInvoiceTotal.Text = String.Empty;
                LblInvoicePaid.Text = String.Empty;
                LblInvoiceHeaderCustomer.Text = String.Empty;
            }

            // Waarschuwing tonen: Factuur kan niet meer worden gemuteerd!
            //
            LblWarning.Text = myWarning;

            return myStateId;
        }

        /// <summary>
        /// RowHeaderSelect lets cells be edited while whole rows can still be selected by their
        /// header. Button 107 in ShowScreen10 and button 127 in ShowScreen12 delete the rows
        /// selected this way.
        /// </summary>
        private void DgvInvoicesEnableEdit()
        {
            DgvInvoices.ReadOnly = false;
            DgvInvoices.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            DgvInvoices.MultiSelect = true;
        }

        /// <summary>
        /// Read-only full-row selection for the list screens. MultiSelect stays on so archive,
        /// delete and restore can act on several rows at once.
        /// </summary>
        private void DgvInvoicesDisableEdit()
        {
            DgvInvoices.ReadOnly = true;
            DgvInvoices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvInvoices.MultiSelect = true;
        }

        /// <summary>
        /// On the settings screen only, a click on the value cell of row 12 opens an image picker
        /// instead of starting an edit. Row 12 is the thirteenth settings field, because the
        /// transposed grid lists fields in table column order.
        /// </summary>
        private void DgvAdmin_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((Globals.currentScreen == Constants.constSettings) & (e.ColumnIndex == 2) & (e.RowIndex == 12))
            {
                try
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.Filter = "Afbeeldingen (*.jpg, *.jpeg, *.bmp, *.tiff, *.png) | *.jpg; *.jpeg; *.bmp; *.tiff; *.png";
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen path is written into the grid cell, which raises
                            // CellValueChanged. DgvAdmin_CellValueChanged then enables the save
                            // button for this screen.
                            DgvAdmin[e.ColumnIndex, e.RowIndex].Value = dlg.FileName;
                            // The current cell is moved to row 11 of the value column, away from
                            // the logo cell.
                            DgvAdmin.CurrentCell = DgvAdmin.Rows[11].Cells[2];
                        }
                    }
                }
                catch
                {
                    // Any exception from the dialog ends up in this message. The grid keeps its
                    // previous value.
                    MessageBox.Show("Er is een fout opgetreden met het inlezen\nvan het logo. Probeer het nog een keer of een ander (kleiner) bestand.", "Waarschuwing", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Creates a new database file through the save dialog. The designer turns off the dialog's
        /// overwrite prompt and path check, so an existing file is rejected with the explicit
        /// File.Exists test below. A file that is created but fails CheckDatabase is deleted again.
        /// </summary>
        private void MnuItemNew_Click(object sender, EventArgs e)
        {

            FileSave.Title = "Nieuwe administratie";
            if (FileSave.ShowDialog() == DialogResult.OK)
            {
                if (!System.IO.File.Exists(FileSave.FileName))
                {
                    // The program and database version constants are stored in the new file. If
                    // CreateDatabase returns false, nothing else happens and no message is shown.
                    if (new Database().CreateDatabase(FileSave.FileName, Constants.constProgramVersion, Constants.constDatabaseVersion))
                    {

                        // Controleer of het aangemaakt bestand een juist Zalvofen formaat heeft
                        //
                        if (new Database().CheckDatabase(FileSave.FileName))
                        {
                            // The current database is set before the status bar and StartScreen
                            // query it.
                            Globals.currentDatabase = FileSave.FileName;
                            MessageBox.Show("Er is een nieuwe administratie aangemaakt.\nBegin met het invullen van de bedrijfsgegevens.", "Welkom bij Zalvofen Factuur");

                            // Zet bedrijfsnaam in statusbalk + bestandsnaam
                            //
                            StaZalvofenLabel1.Text = "Bedrijfsnaam: " + new Administration().GetAdministrationName();
                            StaZalvofenLabel2.Text = "Bestandsnaam: " + Globals.currentDatabase;

                            // Start het hoofdscherm
                            //
                            StartScreen();
                        }
                        else
                        {
                            MessageBox.Show("Het aanmaken van een nieuwe adminstratie \nis mislukt. Controleer of er voldoende schijfruimte is.", "Foutmelding", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (System.IO.File.Exists(FileSave.FileName))
                            {
                                // The failed file is removed, so a later New with the same name
                                // does not hit the "already exists" branch.
                                System.IO.File.Delete(FileSave.FileName);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Het bestand bestaat al, er is geen nieuwe administratie aangemaakt.", "Waarschuwing!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The designer sets CheckFileExists to false, so any name can be entered. CheckDatabase
        /// alone decides whether the file becomes the current database.
        /// </summary>
        private void MnuItemOpen_Click(object sender, EventArgs e)
        {

            if (FileOpen.ShowDialog() == DialogResult.OK)
            {
                if (new Database().CheckDatabase(FileOpen.FileName))
                {
                    Globals.currentDatabase = FileOpen.FileName;

                    // Zet bedrijfsnaam in statusbalk + bestandsnaam
                    //
                    StaZalvofenLabel1.Text = "Bedrijfsnaam: " + new Administration().GetAdministrationName();
                    StaZalvofenLabel2.Text = "Bestandsnaam: " + Globals.currentDatabase;

                    // Start het hoofdscherm
                    //
                    StartScreen();
                }
                else
                {
                    MessageBox.Show("De administratie is niet gevonden. Is de bestandsnaam correct?",
                                    "Waarschuwing!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        private void MnuItemClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which removes the temporary PDF and saves the window
            // settings.
            Close();
        }

        /// <summary>
        /// Returns the id in column 0 of the first selected customer row, or 0 when nothing is
        /// selected. Callers treat 0 as "no selection" and fall back to the customer list. The four
        /// methods below follow the same pattern for costs, templates, invoices and reminders.
        /// </summary>
        private int GetCustomerObjectIndex(object sender, EventArgs e)
        {
            if (DgvCustomers.SelectedRows.Count > 0)
            {
                // With several rows selected, only SelectedRows[0] is used, so detail screens open
                // a single record.
                int i = DgvCustomers.SelectedRows[0].Index;
                return Convert.ToInt32(DgvCustomers.Rows[i].Cells[0].Value);
            }
            else
                return 0;
        }

        private int GetCostObjectIndex(object sender, EventArgs e)
        {
            if (DgvCosts.SelectedRows.Count > 0)
            {
                int i = DgvCosts.SelectedRows[0].Index;
                return Convert.ToInt32(DgvCosts.Rows[i].Cells[0].Value);
            }
            else
                return 0;
        }

        private int GetTemplateObjectIndex(object sender, EventArgs e)
        {
            if (DgvAdmin.SelectedRows.Count > 0)
            {
                int i = DgvAdmin.SelectedRows[0].Index;
                return Convert.ToInt32(DgvAdmin.Rows[i].Cells[0].Value);
            }
            else
                return 0;
        }

        private int GetInvoiceObjectIndex(object sender, EventArgs e)
        {
            if (DgvInvoices.SelectedRows.Count > 0)
            {
                int i = DgvInvoices.SelectedRows[0].Index;
                return Convert.ToInt32(DgvInvoices.Rows[i].Cells[0].Value);
            }
            else
                return 0;
        }

        private int GetInvoiceReminderObjectIndex(object sender, EventArgs e)
        {
            if (DgvReminder.SelectedRows.Count > 0)
            {
                int i = DgvReminder.SelectedRows[0].Index;
                return Convert.ToInt32(DgvReminder.Rows[i].Cells[0].Value);
            }
            else
                return 0;
        }

        /// <summary>
        /// Administratie 
        /// Buttin 1: Gegevens wijzigen
        /// Button 6: Opslaan 
        /// Hetzelfde scherm maar met extrat actie bij opslaan
        /// </summary>

        public void ShowScreen01(object sender, EventArgs e, int buttonNumber)
        {
            // Code 16 comes from Button6 when Globals.currentScreen is 1. The edited field list is
            // saved before the grid is reloaded, so the refreshed grid shows the stored values.
            if (buttonNumber == 16)
                new Administration().SaveAdministration(Globals.currentDatabase, GridToStringList(DgvAdmin));

            SetButtonsAndScreen(Constants.constAdministration);
            ShowGrid(DgvAdmin, new Administration().GetAdministration(), true, true);
            // The save button starts disabled after every reload. DgvAdmin_CellValueChanged
            // enables it again at the first edit.
            Button6.Enabled = false;
        }

        /// <summary>
        /// Instellingen
        /// Button 2: Parameters wijzigen
        /// Button 6: Opslaan
        /// Button 8: Uitproberen
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen02(object sender, EventArgs e, int buttonNumber)
        {
            // Codes 26 and 28 come from buttons 6 and 8 on screen 2. Both save the edited settings
            // first. Code 28 then produces a test PDF, so the settings it reads are the ones just
            // saved.
            if (buttonNumber == 26)
            {
                new Administration().SaveSettings(Globals.currentDatabase, GridToStringList(DgvAdmin));
            }
            else if (buttonNumber == 28)
            {
                new Administration().SaveSettings(Globals.currentDatabase, GridToStringList(DgvAdmin));
                PDF.GenerateInvoice(1, false, 0);
            }

            SetButtonsAndScreen(Constants.constSettings);
            ShowGrid(DgvAdmin, new Administration().GetSettings(), true, true);

            // Grid rows 14 and 15 hold choices from lookup tables. Their plain text cells are
            // replaced by combo cells, bound to units and layouts by id, after ShowGrid has built
            // the grid.
            DataGridViewComboBoxCell comboBoxUnit = new DataGridViewComboBoxCell();
            DataTable recordSet = new Administration().GetUnits();
            comboBoxUnit.DataSource = recordSet;
            comboBoxUnit.DisplayMember = "unit_name";
            comboBoxUnit.ValueMember = "unit_id";
            // The replacement cell is placed directly in the value column. It is put back on every
            // ShowScreen02 call, because ShowGrid rebuilds the grid each time.
            DgvAdmin.Rows[14].Cells[2] = comboBoxUnit;

            DataGridViewComboBoxCell comboBoxLayout = new DataGridViewComboBoxCell();
            recordSet = new Administration().GetLayouts();
            comboBoxLayout.DataSource = recordSet;
            comboBoxLayout.DisplayMember = "layout_name";
            comboBoxLayout.ValueMember = "layout_id";
            DgvAdmin.Rows[15].Cells[2] = comboBoxLayout;

            Button6.Enabled = false;
        }

        /// <summary>
        /// Templates
        /// Button 3: naar template details
        /// Button 6: opslaan en ga terug naar vorige scherm
        /// Button 8: factuur template archiveren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen03(object sender, EventArgs e, int buttonNumber)
        {
            // Code 46 is Button6 on screen 4, the template detail screen, so saving a template
            // brings the user back to this list. Code 38 is Button8 here and archives every
            // selected template.
            if (buttonNumber == 46)
            {
                new Templates().SaveTemplate(Globals.currentDatabase, GridToStringList(DgvAdmin));
            }
            else if (buttonNumber == 38)
            {
                // Multiselect is enabled
                // Dit kan zonder OFFSET te gebruiken
                //
                if (DgvAdmin.SelectedRows.Count > 0)
                {
                    // SelectedRows is read again on each pass. The grid is not reloaded until the
                    // loop ends, so every index still points to the row that was selected.
                    for (int i = 0; i < DgvAdmin.SelectedRows.Count; i++)
                    {
                        int n = DgvAdmin.SelectedRows[i].Index;
                        new Templates().ArchiveTemplate(Globals.currentDatabase, Convert.ToInt32(DgvAdmin.Rows[n].Cells[0].Value));
                    }
                }
            }
            SetButtonsAndScreen(Constants.constTemplates);
            // The argument true asks GetTemplates for the active list. ShowScreen05 passes false
            // for the archived one.
            ShowGrid(DgvAdmin, new Templates().GetTemplates(true), true, false);
        }

        /// <summary>
        /// Template details
        /// Buton 1 Nieuw toevoegen
        /// Button 6 Opslaan
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen04(object sender, EventArgs e, int buttonNumber)
        {
            // Code 36 (Button6 on screen 3) opens the selected template, and code 37 (Button7)
            // opens a blank one through GetTemplate(0). Both show the result as an editable
            // transposed field list.
            int templateId = 0;
            DataTable recordSet = new DataTable();

            SetButtonsAndScreen(Constants.constTemplate);
            if (buttonNumber == 36)
            {
                templateId = GetTemplateObjectIndex(sender, e);
                recordSet = new Templates().GetTemplate(templateId);
            }
            else if (buttonNumber == 37)
                recordSet = new Templates().GetTemplate(0);
            // If code 36 found no selected row, the template id stays 0 and control returns to the
            // template list. ShowScreen03 then sets the screen again.
            if (templateId != 0 || buttonNumber == 37)
            {
                ShowGrid(DgvAdmin, recordSet, true, true);
                // The grid starts unchanged, so saving is disabled until a cell is edited.
                Button6.Enabled = false;
            }
            else
                ShowScreen03(null, null, 0);
        }

        /// <summary>
        /// Template verwijderen Scherm 5
        /// Terug zetten naar Admin niet mogelijk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen05(object sender, EventArgs e, int buttonNumber)
        {
            // Screen 5 is the archived template list. Code 56 restores and code 57 deletes every
            // selected row, and then the archived list is reloaded either way.
            if (buttonNumber == 56)
            {
                if (DgvAdmin.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvAdmin.SelectedRows.Count; i++)
                    {
                        int n = DgvAdmin.SelectedRows[i].Index;
                        new Templates().RestoreTemplate(Globals.currentDatabase, Convert.ToInt32(DgvAdmin.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 57)
            {
                if (DgvAdmin.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvAdmin.SelectedRows.Count; i++)
                    {
                        int n = DgvAdmin.SelectedRows[i].Index;
                        new Templates().DeleteTemplate(Globals.currentDatabase, Convert.ToInt32(DgvAdmin.Rows[n].Cells[0].Value));
                    }
                }
            }
            SetButtonsAndScreen(Constants.constArchivedTemplates);
            ShowGrid(DgvAdmin, new Templates().GetTemplates(false), true, false);
        }

        /// <summary>
        /// Klanten
        /// Button 1: klant details toevoegen + opslaan
        /// Button 6: klant archiveren
        /// Button 7: klant verwijderen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen06(object sender, EventArgs e, int buttonNumber)
        {
            // Code 74 is Button4 on screen 7, the customer detail screen, so saving a customer
            // brings the user back to this list. Codes 66 and 67 archive or delete every selected
            // customer.
            if (buttonNumber == 74)
            {
                new Customers().SaveCustomer(Globals.currentDatabase, GridToStringList(DgvCustomers));
            }
            else if (buttonNumber == 66)
            {
                if (DgvCustomers.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCustomers.SelectedRows.Count; i++)
                    {
                        int n = DgvCustomers.SelectedRows[i].Index;
                        new Customers().ArchiveCustomer(Globals.currentDatabase, Convert.ToInt32(DgvCustomers.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 67)
            {
                if (DgvCustomers.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCustomers.SelectedRows.Count; i++)
                    {
                        int n = DgvCustomers.SelectedRows[i].Index;
                        new Customers().DeleteCustomer(Globals.currentDatabase, Convert.ToInt32(DgvCustomers.Rows[n].Cells[0].Value));
                    }
                }
            }
            SetButtonsAndScreen(Constants.constCustomers);
            // Customer lists share one grid with the customer detail view, so the grid is reloaded
            // on every call.
            ShowGrid(DgvCustomers, new Customers().GetCustomers(true), true, false);
        }

        /// <summary>
        /// Klant details
        /// Button 5 Naar overzicht
        /// Button 4 Opslaan 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen07(object sender, EventArgs e, int buttonNumber)
        {
            // Code 64 (Button4 on screen 6, or a row header double-click) opens the selected
            // customer, and code 65 (Button5) opens a blank record through GetCustomer(0).
            int customerId = 0;
            DataTable recordSet = new DataTable();

            // Toegang via datagridview, zo niet dan klant = 0 (add)
            // als expliciet button pressend dan pas klant opvragen (dit kan ook via DGV)
            //
            if (buttonNumber == 64)
            {
                customerId = GetCustomerObjectIndex(sender, e);
                if (customerId != 0)
                    recordSet = new Customers().GetCustomer(customerId);
            }
            else if (buttonNumber == 65)
                recordSet = new Customers().GetCustomer(0);
            // Only code 64 without a selection falls back to the list. Code 65 always shows the
            // blank record.
            if (buttonNumber == 64 && customerId == 0)
                ShowScreen06(null, null, 0); // if selected customer = 0, continue scherm 6

            else
            {
                SetButtonsAndScreen(Constants.constCustomer);
                ShowGrid(DgvCustomers, recordSet, true, true);
                // On the customer detail screen the save button is Button4.
                // DgvCustomers_CellValueChanged enables it again after an edit.
                Button4.Enabled = false;
            }
        }

        /// <summary>
        /// Klant verwijderen Scherm 8
        /// Buton 4: restore
        /// Button 5: verwijderen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen08(object sender, EventArgs e, int buttonNumber)
        {
            // Screen 8 lists archived customers. Code 84 restores and code 85 deletes the selected
            // rows before the list is reloaded.
            if (buttonNumber == 84)
            {
                if (DgvCustomers.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCustomers.SelectedRows.Count; i++)
                    {
                        int n = DgvCustomers.SelectedRows[i].Index;
                        new Customers().RestoreCustomer(Globals.currentDatabase, Convert.ToInt32(DgvCustomers.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 85)
            {
                if (DgvCustomers.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCustomers.SelectedRows.Count; i++)
                    {
                        int n = DgvCustomers.SelectedRows[i].Index;
                        new Customers().DeleteCustomer(Globals.currentDatabase, Convert.ToInt32(DgvCustomers.Rows[n].Cells[0].Value));
                    }
                }
            }

            SetButtonsAndScreen(Constants.constArchivedCustomers);
            ShowGrid(DgvCustomers, new Customers().GetCustomers(false), true, false);

        }

        /// <summary>
        /// Factuur overzicht - De regels worden getoond in de grid
        /// met de header info er boven
        /// LET OP scripts voor klant, status en template worden opgebouwd
        /// en datagridview wordt gevuld. Datagridview op releted event abboneren!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 

        private void ShowScreen09(object sender, EventArgs e, int buttonNumber)
        {

            // Button id't
            // 96 = Archiveren
            // 97 = Factuur verwijderen 
            //
            PnlInvoice.Visible = false; // Voordat gegevens worden gewist (Datasource niet beschikbaar)

            // Only invoices in a state above 1 are archived. Concept invoices in the selection are
            // skipped without a message.
            if (buttonNumber == 96)
            {
                // Factuur archiveren

                if (DgvInvoices.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvInvoices.SelectedRows.Count; i++)
                    {
                        int n = DgvInvoices.SelectedRows[i].Index;
                        int myId = Convert.ToInt32(DgvInvoices.Rows[n].Cells[0].Value);
                        int myState = new Invoices().GetStateId(myId);
                        if (myState > 1)
                        {
                            new Invoices().ArchiveInvoice(Globals.currentDatabase, myId);
                        }
                    }
                }
            }
            // Deleting is the reverse: only states below 2 are deleted, and invoices past concept
            // in the selection stay untouched.
            if (buttonNumber == 97)
            {
                // Factuur verwijderen
                //
                if (DgvInvoices.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvInvoices.SelectedRows.Count; i++)
                    {
                        int n = DgvInvoices.SelectedRows[i].Index;
                        int myId = Convert.ToInt32(DgvInvoices.Rows[n].Cells[0].Value);
                        int myState = new Invoices().GetStateId(myId);
                        if (myState < 2)
                        {
                            new Invoices().DeleteInvoice(Globals.currentDatabase, myId);
                        }
                    }
                }
            }

            // Scherm details tonen
            //
            SetButtonsAndScreen(Constants.constInvoices);
            // true asks for the active invoices. The archived list comes from ShowScreen11 with
            // false.
            ShowGrid(DgvInvoices, new Invoices().GetInvoices(true), true, false);
            // ShowScreen10 may have left the shared invoice grid editable. It is returned to
            // read-only row selection for the list.
            DgvInvoicesDisableEdit();

        }


        /// <summary>
        /// Factuur details 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 

        private void ShowScreen10(object sender, EventArgs e, int buttonNumber)
        {

            // The unit setting is read once per call. It is used both for the line query and to
            // lock column 6 further down.
            int unit = new Administration().GetSettingsUnit();

            if (buttonNumber == 94)
            {
                // Code 94 comes from Button4 on the list or a row header double-click. A result of
                // 0 (no selection) sends control back to the list at the check below.
                Globals.invoiceId = GetInvoiceObjectIndex(sender, e);
            }
            else if (buttonNumber == 95)
            // Nieuwe inkomende factuur 
            // Kopieeren via button4 ook naar factuur scherm
            {
                // Code 95 starts a new invoice with id 0. The header is filled again for the same
                // id in the display part below.
                ShowInvoiceHeader(0);
                Globals.invoiceId = 0;
            }
            else if (buttonNumber == 104)
            {
                // Terug naar vorig scherm is opslaan
                //
                Globals.invoiceId = SaveInvoiceHeader(Globals.invoiceId);
                SaveInvoice(Globals.invoiceId);
            }
            else if (buttonNumber == 106)
            {
                // Nieuwe regel toevoegen en scherm bijwerken 
                //
                Globals.invoiceId = SaveInvoiceHeader(Globals.invoiceId);
                SaveInvoice(Globals.invoiceId);
                // A line is added only after header and lines have been saved, so the new line has
                // an invoice id and edits made before are not lost when the grid is reloaded.
                new Invoices().AddInvoiceItem(Globals.currentDatabase, Globals.invoiceId);
            }
            else if (buttonNumber == 107)
            {
                // Regel verwijderen 
                //
                SaveInvoice(Globals.invoiceId);
                if (DgvInvoices.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvInvoices.SelectedRows.Count; i++)
                    {
                        int n = DgvInvoices.SelectedRows[i].Index;
                        new Invoices().DeleteInvoiceItem(Globals.currentDatabase, Convert.ToInt32(DgvInvoices.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 900)
            {
                // Voor het wijzigen van een verzonden factuur
                //
                LblWarning.Text = "Er wordt een verzonden factuur aangepast!";
            }

            // Only code 94 without a selection falls back to the list. Every other code redraws
            // the invoice screen.
            if (Globals.invoiceId == 0 && buttonNumber == 94)
                ShowScreen09(null, null, 0); // if selected invoice = 0, continue scherm 9

            else
            {
                // Scherm tonen
                // datagrid eerst terugzetten en weer ophangen anders gaat command status fout
                // er wordt een eventhandler opgehangen 
                //
                DatInvoice.ValueChanged -= DatInvoice_ValueChanged;
                CmbInvoiceCustomer.SelectedIndexChanged -= CmbInvoiceCustomer_SelectedIndexChanged;
                CmbInvoiceState.SelectedIndexChanged -= CmbInvoiceState_SelectedIndexChanged;
                CmbInvoiceTemplate.SelectedIndexChanged -= CmbInvoiceTemplate_SelectedIndexChanged;

                SetButtonsAndScreen(Constants.constInvoice);
                // Saving starts disabled. Edits to lines or header controls enable it again
                // through the handlers reattached below.
                Button4.Enabled = false;

                // Invoice Header tonen
                int invoiceState = ShowInvoiceHeader(Globals.invoiceId);

                // Invoice Items tonen
                ShowGrid(DgvInvoices, new Invoices().GetInvoiceItems(Globals.invoiceId, unit), true, false);

                // Als de factuur status in concept is (1) dan tonen wat mag
                //
                if (invoiceState < 2)
                {
                    DgvInvoicesEnableEdit();
                    Button8.Visible = false;
                    ButtonCorrection.Visible = false;
                    DatInvoice.Enabled = true;
                    CmbInvoiceCustomer.Enabled = true;
                    CmbInvoiceTemplate.Enabled = true;
                    // A new invoice (id 0) cannot change state and shows no PDF or copy button
                    // until it has been saved once.
                    CmbInvoiceState.Enabled = Globals.invoiceId == 0 ? false : true;
                    ButtonPDF.Visible = Globals.invoiceId == 0 ? false : true;
                    ButtonCopy.Visible = Globals.invoiceId == 0 ? false : true;
                }
                else
                {
                    // Anders een bevroren factuur en is stil alleen 0k mede verzonden factuur wijzigen
                    //
                    CmbInvoiceState.Enabled = true;
                    ButtonPDF.Visible = true;
                    ButtonCopy.Visible = true;

                    // Invoices past concept are frozen: lines read-only, line buttons 6 and 7
                    // hidden, date, customer and template locked. The payment button (Button8) and
                    // the correction button are shown.
                    if (buttonNumber != 900)
                    {
                        DgvInvoicesDisableEdit();
                        Button6.Visible = false;
                        Button7.Visible = false;
                        Button8.Visible = true;
                        ButtonCorrection.Visible = true;
                        DatInvoice.Enabled = false;
                        CmbInvoiceCustomer.Enabled = false;
                        CmbInvoiceTemplate.Enabled = false;
                    }
                    else
                    {
                        // Code 900 comes only from ButtonCorrection_Click after the user confirms.
                        // Lines, date and template become editable again, while the customer stays
                        // locked.
                        DgvInvoicesEnableEdit();
                        Button6.Visible = true;
                        Button7.Visible = true;
                        Button8.Visible = false;
                        ButtonCorrection.Visible = false;
                        DatInvoice.Enabled = true;
                        CmbInvoiceCustomer.Enabled = false;
                        CmbInvoiceTemplate.Enabled = true;
                        LblWarning.Text = "Er wordt een verzonden factuur aangepast!";
                    }

                }
                PnlInvoice.Visible = true;

                // For unit settings above 1, column 6 of the line grid is locked and greyed.
                if (unit > 1)
                {
                    DgvInvoices.Columns[6].ReadOnly = true;
                    DgvInvoices.Columns[6].DefaultCellStyle.BackColor = SystemColors.Control;
                }

                // Weer de standaardbehavior zetten / ophangen
                DatInvoice.ValueChanged += DatInvoice_ValueChanged;
                CmbInvoiceCustomer.SelectedIndexChanged += CmbInvoiceCustomer_SelectedIndexChanged;
                CmbInvoiceState.SelectedIndexChanged += CmbInvoiceState_SelectedIndexChanged;
                CmbInvoiceTemplate.SelectedIndexChanged += CmbInvoiceTemplate_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Verwijderde facturen(Scherm 11)
        /// button 114 = Factuur terugzetten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 

        private void ShowScreen11(object sender, EventArgs e, int buttonNumber)
        {

            // Single row restore or multiple rows restore
            //
            PnlInvoice.Visible = false; // Voordat gegevens worden gewist (Datasource niet beschikbaar)

            // Code 114 is Button4 on screen 11 and restores every selected archived invoice before
            // the archived list is reloaded.
            if (buttonNumber == 114)
            {
                if (DgvInvoices.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvInvoices.SelectedRows.Count; i++)
                    {
                        int n = DgvInvoices.SelectedRows[i].Index;
                        int myId = Convert.ToInt32(DgvInvoices.Rows[n].Cells[0].Value);
                        new Invoices().RestoreInvoice(Globals.currentDatabase, myId);
                    }
                }
            }

            SetButtonsAndScreen(Constants.constArchivedInvoices);
            ShowGrid(DgvInvoices, new Invoices().GetInvoices(false), true, false);

        }

        /// <summary>
        /// Scherm voor de betalingen van een factuur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen12(object sender, EventArgs e, int buttonNumber)
        {
            // The payment screen works on the invoice already open in ShowScreen10. It reads
            // Globals.invoiceId and never changes it.
            int myId = Globals.invoiceId;

            // ButtonId 124 = Opslaan
            // ButtonId: 126 = Regel toevoegen
            // ButtonId: 127 = Regel verwijderen
            if (buttonNumber == 124)
            {
                // Code 124 saves every payment row. Each row's columns go as text in column order,
                // the same scheme SaveInvoice uses for lines.
                List<string> fields = new List<string>();
                DataTable sourceTable = (DataTable)DgvInvoices.DataSource;

                foreach (DataRow r in sourceTable.Rows)
                {
                    fields.Clear();

                    foreach (DataColumn c in sourceTable.Columns)
                    {
                        fields.Add(r[c].ToString());
                    }
                    new Payments().SaveInvoicePayment(fields, myId);
                }
            }
            else if (buttonNumber == 126)
            {
                // Code 126 adds a payment row before the reload, so it appears in the refreshed
                // grid.
                new Payments().AddInvoicePayment(myId);
            }
            else if (buttonNumber == 127)
            {

                if (DgvInvoices.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvInvoices.SelectedRows.Count; i++)
                    {
                        int n = DgvInvoices.SelectedRows[i].Index;
                        new Payments().DeleteInvoicePayment(Convert.ToInt32(DgvInvoices.Rows[n].Cells[0].Value));
                    }
                }
            }

            SetButtonsAndScreen(Constants.constInvoicePayments);
            // The header panel is refreshed, so the paid amount from column 26 reflects the
            // changes just made.
            ShowInvoiceHeader(myId);
            ShowGrid(DgvInvoices, new Payments().GetInvoicePayments(myId), true, false);
            DgvInvoicesEnableEdit();
            Button4.Enabled = false;

            // Column 0 is left as it is, the next column is centred, the third is right-aligned
            // and the fourth keeps left alignment.
            AlignDataGridColumns(DgvInvoices, "-crl");
        }

        /// <summary>
        /// Scherm 'Herinneringen' tonen
        /// Hergebruik van function ShowGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen13(object sender, EventArgs e, int buttonNumber)
        {

            // Toon grid op scherm (behoud titel)
            //
            SetButtonsAndScreen(Constants.constInvoiceCorrection);
            // The sent-invoice list goes into the reminder grid. Its id column is hidden, and the
            // alignment string starts with '-' to match.
            ShowGrid(DgvReminder, new Invoices().GetSendInvoices(), true, false);
            AlignDataGridColumns(DgvReminder, "-ccllrr");
        }

        /// <summary>
        /// Cost overzicht - De regels worden getoond in de grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 

        private void ShowScreen14(object sender, EventArgs e, int buttonNumber)
        {

            // Button id's
            // 154 = Opslaan
            // 146 = Archiveren
            // 147 = Kosten verwijderen 
            //
            if (buttonNumber == 154)
            {
                // Code 154 is Button4 on screen 15, the cost detail screen, so saving a cost
                // brings the user back to this list. Codes 146 and 147 archive or delete the
                // selected rows.
                new Costs().SaveCost(Globals.currentDatabase, GridToStringList(DgvCosts));
            }
            else if (buttonNumber == 146)
            {
                // Kosten archiveren

                if (DgvCosts.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCosts.SelectedRows.Count; i++)
                    {
                        int n = DgvCosts.SelectedRows[i].Index;
                        new Costs().ArchiveCost(Globals.currentDatabase, Convert.ToInt32(DgvCosts.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 147)
            {
                // Kosten verwijderen
                //
                if (DgvCosts.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCosts.SelectedRows.Count; i++)
                    {
                        int n = DgvCosts.SelectedRows[i].Index;
                        new Costs().DeleteCost(Globals.currentDatabase, Convert.ToInt32(DgvCosts.Rows[n].Cells[0].Value));
                    }
                }
            }

            // Scherm details tonen
            SetButtonsAndScreen(Constants.constCosts);
            ShowGrid(DgvCosts, new Costs().GetCosts(true), true, false);
        }

        /// <summary>
        /// Cost details
        /// buttonnumber 144 = Details tonen
        /// buttonnumber 145 = Nieuw toevoegen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen15(object sender, EventArgs e, int buttonNumber)
        {
            // Code 144 (Button4 on screen 14, or a row header double-click) opens the selected
            // cost, and code 145 (Button5) opens a blank cost record.
            int costId = 0;
            DataTable recordSet = new DataTable();

            // Toegang via datagridview, zo niet dan kosten = 0 (add)
            // als expliciet button pressend dan pas kosten opvragen (dit kan ook via DGV)
            //
            if (buttonNumber == 144)
            {
                costId = GetCostObjectIndex(sender, e);

                if (costId != 0)
                    recordSet = new Costs().GetCost(costId);
            }
            else if (buttonNumber == 145)
                recordSet = new Costs().GetCost(0);

            // As with customers and templates, only code 144 without a selection falls back to the
            // cost list.
            if (costId == 0 && buttonNumber == 144)
                ShowScreen14(null, null, 0); // if selected cost = 0, continue scherm 14

            else
            {
                SetButtonsAndScreen(Constants.constCost);
                ShowGrid(DgvCosts, recordSet, true, true);
                // On the cost detail screen the save button is Button4. DgvCosts_CellValueChanged
                // enables it again after an edit.
                Button4.Enabled = false;
            }
        }

        /// <summary>
        /// Verwijderde kosten
        /// button 164 = Terplaatste zetten
        /// button 165 = Verwijderen in Menu()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 

        private void ShowScreen16(object sender, EventArgs e, int buttonNumber)
        {

            // Single row delete or multiple rows delete
            //
            if (buttonNumber == 164)
            {
                // Code 164 restores and code 165 deletes every selected archived cost before the
                // archived list is reloaded.
                if (DgvCosts.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCosts.SelectedRows.Count; i++)
                    {
                        int n = DgvCosts.SelectedRows[i].Index;
                        new Costs().RestoreCost(Globals.currentDatabase, Convert.ToInt32(DgvCosts.Rows[n].Cells[0].Value));
                    }
                }
            }
            else if (buttonNumber == 165)
            {
                if (DgvCosts.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < DgvCosts.SelectedRows.Count; i++)
                    {
                        int n = DgvCosts.SelectedRows[i].Index;
                        new Costs().DeleteCost(Globals.currentDatabase, Convert.ToInt32(DgvCosts.Rows[n].Cells[0].Value));
                    }
                }
            }

            SetButtonsAndScreen(Constants.constArchivedCosts);
            ShowGrid(DgvCosts, new Costs().GetCosts(false), true, false);
        }
        /// <summary>
        /// Scherm 'Herinneringen' tonen
        /// printen van de herinneringen.
        /// button 171 = algemene herinnering
        /// button 172 = vriendelijke herinnering
        /// button 173 = formele herinnering
        /// button 174 = laatste waarschuwing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        /// 
        private void ShowScreen17(object sender, EventArgs e, int buttonNumber)
        {
            // The reminder codes act on the single selected row. With nothing selected no PDF is
            // made, and the list is simply shown again.
            int invoiceId = GetInvoiceReminderObjectIndex(sender, e);
            if (invoiceId != 0)
            {
                // Buttons 1 to 4 on screen 17 map to the third GenerateInvoice argument 0 to 3.
                // For example, Button3 gives code 173 and argument 2. The second argument, true,
                // is the same one ButtonPDF_Click uses.
                if (buttonNumber == 171)
                {
                    PDF.GenerateInvoice(invoiceId, true, 0); // Soft reminder
                }
                else if (buttonNumber == 172)
                {
                    PDF.GenerateInvoice(invoiceId, true, 1); // soft reminder
                }
                else if (buttonNumber == 173)
                {
                    PDF.GenerateInvoice(invoiceId, true, 2); // formal reminder
                }
                else if (buttonNumber == 174)
                {
                    PDF.GenerateInvoice(invoiceId, true, 3); // final warning
                }
            }

            // Toon grid op scherm (behoud titel)
            //
            SetButtonsAndScreen(Constants.constSommations);
            // The list is reloaded after a PDF is made. The reminder grid is single-select in the
            // designer, so only one invoice can be chosen.
            ShowGrid(DgvReminder, new Invoices().GetSendInvoices(), true, false);
            DgvInvoicesDisableEdit();
            AlignDataGridColumns(DgvReminder, "-ccllrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Inkomende facturen' tonen
        /// Hergebruik van function ShowGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen18(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport1);
            // Report screens pass hideFirst false, so their first column is visible and each
            // alignment string begins at that column.
            ShowGrid(DgvReports, new Reports().GetInvoiceReport(), false, false);
            AlignDataGridColumns(DgvReports, "crrrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Uitgaande facturen' tonen
        /// Hergebruik van function ShowGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen19(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport2);
            // Six characters align six columns: the first centred, the other five right-aligned.
            ShowGrid(DgvReports, new Reports().GetCostReport(), false, false);
            AlignDataGridColumns(DgvReports, "crrrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Kasstroom details' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen20(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport3);
            // The cash flow report centres column 0, keeps column 1 left and right-aligns the
            // three amount columns.
            ShowGrid(DgvReports, new Reports().GetCashflowReport(), false, false);
            AlignDataGridColumns(DgvReports, "clrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Inkomsten details' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen21(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport4);
            ShowGrid(DgvReports, new Reports().GetDetailedCustomerInvoicesReport(), false, false);
            AlignDataGridColumns(DgvReports, "lcrrr");

        }

        /// <summary>
        /// Scherm 'Rapport - Openstaande uitgaven' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen22(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport5);
            ShowGrid(DgvReports, new Reports().GetOpenCostsReport(), false, false);
            AlignDataGridColumns(DgvReports, "clrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Omzet per maand' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen23(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport6);
            ShowGrid(DgvReports, new Reports().GetMonthlyInvoicesReport(), false, false);
            // The monthly report has fifteen aligned columns: two centred, one left, then twelve
            // right-aligned.
            AlignDataGridColumns(DgvReports, "cclrrrrrrrrrrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Omzet per kwartaal' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen24(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport7);
            ShowGrid(DgvReports, new Reports().GetQuarterlyInvoicesReport(), false, false);
            AlignDataGridColumns(DgvReports, "cclrrrr");
        }
        /// <summary>
        /// Scherm 'Rapport - Omzet per jaar' tonen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="buttonNumber"></param>
        private void ShowScreen25(object sender, EventArgs e, int buttonNumber)
        {
            // Toon rapportage provided by a View, for performance reasons
            //
            SetButtonsAndScreen(Constants.constReport8);
            ShowGrid(DgvReports, new Reports().GetYearlyInvoicesReport(), false, false);
            AlignDataGridColumns(DgvReports, "cclr");
        }

        /// <summary>
        /// Scherm tonen (on event change / tab click)
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="myIndex"></param>
        private void ShowScreen(object sender, EventArgs e, int myIndex)
        {
            // Routes a combined code (10 × screen + button) to the screen method that handles it.
            // The code is passed on unchanged, so the target can tell which button was pressed.
            // Codes without a case, for example 15 or 63, do nothing, and the current screen stays
            // as it is.
            switch (myIndex)
            {
                case 11:
                    {
                        ShowScreen01(sender, e, 11);
                        break;
                    }
                case 12:
                    {
                        ShowScreen02(sender, e, 12);
                        break;
                    }
                case 13:
                    {
                        ShowScreen03(sender, e, 13);
                        break;
                    }
                case 14:
                    {
                        // Button4 on screen 1 leads to the archived template list. Codes 24, 34,
                        // 44 and 54 do the same from screens 2 to 5.
                        ShowScreen05(sender, e, 14);
                        break;
                    }

                // Button6 on screen 1 returns to the same screen and saves the administration data
                // there.
                case 16:
                    {
                        ShowScreen01(sender, e, 16);
                        break;
                    }
                case 17:
                    {
                        ShowScreen01(sender, e, 17);
                        break;
                    }
                // Codes 11, 21, 31, 41 and 51 all open the administration screen from screens 1 to
                // 5, and the x2 and x3 codes open settings and templates. The first buttons of
                // these screens therefore act as a shared submenu.
                case 21:
                    {
                        ShowScreen01(sender, e, 21);
                        break;
                    }
                case 22:
                    {
                        ShowScreen02(sender, e, 22);
                        break;
                    }
                case 23:
                    {
                        ShowScreen03(sender, e, 23);
                        break;
                    }
                case 24:
                    {
                        ShowScreen05(sender, e, 24);
                        break;
                    }

                // Codes 26 and 28 save the settings on screen 2, and 28 also makes a test PDF.
                // Code 27 only redraws the screen.
                case 26:
                    {
                        ShowScreen02(sender, e, 26);
                        break;
                    }
                case 27:
                    {
                        ShowScreen02(sender, e, 27);
                        break;
                    }
                case 28:
                    {
                        ShowScreen02(sender, e, 28);
                        break;
                    }
                case 31:
                    {
                        ShowScreen01(sender, e, 31);
                        break;
                    }
                case 32:
                    {
                        ShowScreen02(sender, e, 32);
                        break;
                    }
                case 33:
                    {
                        ShowScreen03(sender, e, 33);
                        break;
                    }
                case 34:
                    {
                        ShowScreen05(sender, e, 34);
                        break;
                    }

                // Buttons 6 and 7 on the template list open the selected template or a blank one.
                // Button8 (38) archives the selection.
                case 36:
                    {
                        ShowScreen04(sender, e, 36);
                        break;
                    }
                case 37:
                    {
                        ShowScreen04(sender, e, 37);
                        break;
                    }
                case 38:
                    {
                        ShowScreen03(sender, e, 38);
                        break;
                    }
                case 41:
                    {
                        ShowScreen01(sender, e, 41);
                        break;
                    }
                case 42:
                    {
                        ShowScreen02(sender, e, 42);
                        break;
                    }
                case 43:
                    {
                        ShowScreen03(sender, e, 43);
                        break;
                    }
                case 44:
                    {
                        ShowScreen05(sender, e, 44);
                        break;
                    }

                // From the template detail screen, 46 saves and returns to the list, while 47
                // returns without saving.
                case 46:
                    {
                        ShowScreen03(sender, e, 46);
                        break;
                    }
                case 47:
                    {
                        ShowScreen03(sender, e, 47);
                        break;
                    }
                case 51:
                    {
                        ShowScreen01(sender, e, 51);
                        break;
                    }
                case 52:
                    {
                        ShowScreen02(sender, e, 52);
                        break;
                    }
                case 53:
                    {
                        ShowScreen03(sender, e, 53);
                        break;
                    }
                case 54:
                    {
                        ShowScreen05(sender, e, 54);
                        break;
                    }

                case 56:
                    {
                        ShowScreen05(sender, e, 56);
                        break;
                    }
                case 57:
                    {
                        ShowScreen05(sender, e, 57);
                        break;
                    }
                case 61:
                    {
                        ShowScreen06(sender, e, 61);
                        break;
                    }
                case 62:
                    {
                        ShowScreen08(sender, e, 62);
                        break;
                    }

                // Buttons 4 and 5 on the customer list open the selected customer or a blank one.
                // Buttons 6 and 7 archive or delete.
                case 64:
                    {
                        ShowScreen07(sender, e, 64);
                        break;
                    }
                case 65:
                    {
                        ShowScreen07(sender, e, 65);
                        break;
                    }
                case 66:
                    {
                        ShowScreen06(sender, e, 66);
                        break;
                    }
                case 67:
                    {
                        ShowScreen06(sender, e, 67);
                        break;
                    }

                case 71:
                    {
                        ShowScreen06(sender, e, 71);
                        break;
                    }
                case 72:
                    {
                        ShowScreen08(sender, e, 72);
                        break;
                    }
                // From the customer detail screen, 74 saves and returns to the list, while 75
                // returns without saving.
                case 74:
                    {
                        ShowScreen06(sender, e, 74);
                        break;
                    }
                case 75:
                    {
                        ShowScreen06(sender, e, 75);
                        break;
                    }
                case 81:
                    {
                        ShowScreen06(sender, e, 81);
                        break;
                    }
                case 82:
                    {
                        ShowScreen08(sender, e, 82);
                        break;
                    }
                case 84:
                    {
                        ShowScreen08(sender, e, 84);
                        break;
                    }
                case 85:
                    {
                        ShowScreen08(sender, e, 85);
                        break;
                    }

                case 91:
                    {
                        ShowScreen09(sender, e, 91);
                        break;
                    }
                case 92:
                    {
                        ShowScreen11(sender, e, 92);
                        break;
                    }

                // Buttons 4 and 5 on the invoice list open the selected invoice or a new one.
                // Buttons 6 and 7 archive or delete.
                case 94:
                    {
                        ShowScreen10(sender, e, 94);
                        break;
                    }
                case 95:
                    {
                        ShowScreen10(sender, e, 95);
                        break;
                    }

                case 96:
                    {
                        ShowScreen09(sender, e, 96);
                        break;
                    }
                case 97:
                    {
                        ShowScreen09(sender, e, 97);
                        break;
                    }

                // From the invoice screen, 101 and 102 go to the active and archived lists, and
                // 105 returns to the list without saving.
                case 101:
                    {
                        ShowScreen09(sender, e, 101);
                        break;
                    }
                case 102:
                    {
                        ShowScreen11(sender, e, 102);
                        break;
                    }

                // Codes 104, 106 and 107 stay on the invoice screen after saving, after adding a
                // line or after deleting lines.
                case 104:
                    {
                        ShowScreen10(sender, e, 104);
                        break;
                    }
                case 105:
                    {
                        ShowScreen09(sender, e, 105);
                        break;
                    }

                case 106:
                    {
                        ShowScreen10(sender, e, 106);
                        break;
                    }
                case 107:
                    {
                        ShowScreen10(sender, e, 107);
                        break;
                    }

                // Button8 on the invoice screen opens the payments for that invoice. ShowScreen10
                // makes this button visible only after the concept state.
                case 108:
                    {
                        ShowScreen12(sender, e, 108);
                        break;
                    }

                case 111:
                    {
                        ShowScreen09(sender, e, 111);
                        break;
                    }
                case 112:
                    {
                        ShowScreen11(sender, e, 112);
                        break;
                    }

                case 114:
                    {
                        ShowScreen11(sender, e, 114);
                        break;
                    }

                case 121:
                    {
                        ShowScreen09(sender, e, 121);
                        break;
                    }
                case 122:
                    {
                        ShowScreen11(sender, e, 122);
                        break;
                    }
                // On the payment screen, 124 saves, 126 adds and 127 deletes a payment. Code 125
                // goes back to the invoice list without saving.
                case 124:
                    {
                        ShowScreen12(sender, e, 124);
                        break;
                    }

                case 125:
                    {
                        ShowScreen09(sender, e, 125);
                        break;
                    }

                case 126:
                    {
                        ShowScreen12(sender, e, 126);
                        break;
                    }
                case 127:
                    {
                        ShowScreen12(sender, e, 127);
                        break;
                    }

                case 131:
                    {
                        ShowScreen09(sender, e, 131);
                        break;
                    }
                case 132:
                    {
                        ShowScreen11(sender, e, 132);
                        break;
                    }

                // The cost screens 14 to 16 follow the same plan: x1 active list, x2 archived
                // list, 144/145 details, 146/147 archive or delete, 154 save, 155 back, 164/165
                // restore or delete.
                case 141:
                    {
                        ShowScreen14(sender, e, 141);
                        break;
                    }
                case 142:
                    {
                        ShowScreen16(sender, e, 142);
                        break;
                    }

                case 144:
                    {
                        ShowScreen15(sender, e, 144);
                        break;
                    }
                case 145:
                    {
                        ShowScreen15(sender, e, 145);
                        break;
                    }
                case 146:
                    {
                        ShowScreen14(sender, e, 146);
                        break;
                    }
                case 147:
                    {
                        ShowScreen14(sender, e, 147);
                        break;
                    }

                case 151:
                    {
                        ShowScreen14(sender, e, 151);
                        break;
                    }
                case 152:
                    {
                        ShowScreen16(sender, e, 152);
                        break;
                    }

                case 154:
                    {
                        ShowScreen14(sender, e, 154);
                        break;
                    }
                case 155:
                    {
                        ShowScreen14(sender, e, 155);
                        break;
                    }

                case 161:
                    {
                        ShowScreen14(sender, e, 161);
                        break;
                    }
                case 162:
                    {
                        ShowScreen16(sender, e, 162);
                        break;
                    }

                case 164:
                    {
                        ShowScreen16(sender, e, 164);
                        break;
                    }
                case 165:
                    {
                        ShowScreen16(sender, e, 165);
                        break;
                    }

                // Buttons 1 to 4 on the reminder screen each print one level of reminder for the
                // selected invoice.
                case 171:
                    {
                        ShowScreen17(sender, e, 171);
                        break;
                    }
                case 172:
                    {
                        ShowScreen17(sender, e, 172);
                        break;
                    }
                case 173:
                    {
                        ShowScreen17(sender, e, 173);
                        break;
                    }
                case 174:
                    {
                        ShowScreen17(sender, e, 174);
                        break;
                    }
                // Every report screen (18 to 25) uses its buttons 1 to 8 to switch between the
                // same eight reports. For example, Button3 on screen 20 gives 203 and shows the
                // cash flow report again.
                case 181:
                    {
                        ShowScreen18(sender, e, 181);
                        break;
                    }
                case 182:
                    {
                        ShowScreen19(sender, e, 182);
                        break;
                    }
                case 183:
                    {
                        ShowScreen20(sender, e, 183);
                        break;
                    }
                case 184:
                    {
                        ShowScreen21(sender, e, 184);
                        break;
                    }
                case 185:
                    {
                        ShowScreen22(sender, e, 185);
                        break;
                    }
                case 186:
                    {
                        ShowScreen23(sender, e, 186);
                        break;
                    }
                case 187:
                    {
                        ShowScreen24(sender, e, 187);
                        break;
                    }
                case 188:
                    {
                        ShowScreen25(sender, e, 188);
                        break;
                    }

                case 191:
                    {
                        ShowScreen18(sender, e, 191);
                        break;
                    }
                case 192:
                    {
                        ShowScreen19(sender, e, 192);
                        break;
                    }
                case 193:
                    {
                        ShowScreen20(sender, e, 193);
                        break;
                    }
                case 194:
                    {
                        ShowScreen21(sender, e, 194);
                        break;
                    }
                case 195:
                    {
                        ShowScreen22(sender, e, 195);
                        break;
                    }
                case 196:
                    {
                        ShowScreen23(sender, e, 196);
                        break;
                    }
                case 197:
                    {
                        ShowScreen24(sender, e, 197);
                        break;
                    }
                case 198:
                    {
                        ShowScreen25(sender, e, 198);
                        break;
                    }

                case 201:
                    {
                        ShowScreen18(sender, e, 201);
                        break;
                    }
                case 202:
                    {
                        ShowScreen19(sender, e, 202);
                        break;
                    }
                case 203:
                    {
                        ShowScreen20(sender, e, 203);
                        break;
                    }
                case 204:
                    {
                        ShowScreen21(sender, e, 204);
                        break;
                    }
                case 205:
                    {
                        ShowScreen22(sender, e, 205);
                        break;
                    }
                case 206:
                    {
                        ShowScreen23(sender, e, 206);
                        break;
                    }
                case 207:
                    {
                        ShowScreen24(sender, e, 207);
                        break;
                    }
                case 208:
                    {
                        ShowScreen25(sender, e, 208);
                        break;
                    }

                case 211:
                    {
                        ShowScreen18(sender, e, 211);
                        break;
                    }
                case 212:
                    {
                        ShowScreen19(sender, e, 212);
                        break;
                    }
                case 213:
                    {
                        ShowScreen20(sender, e, 213);
                        break;
                    }
                case 214:
                    {
                        ShowScreen21(sender, e, 214);
                        break;
                    }
                case 215:
                    {
                        ShowScreen22(sender, e, 215);
                        break;
                    }
                case 216:
                    {
                        ShowScreen23(sender, e, 216);
                        break;
                    }
                case 217:
                    {
                        ShowScreen24(sender, e, 217);
                        break;
                    }
                case 218:
                    {
                        ShowScreen25(sender, e, 218);
                        break;
                    }

                case 221:
                    {
                        ShowScreen18(sender, e, 221);
                        break;
                    }
                case 222:
                    {
                        ShowScreen19(sender, e, 222);
                        break;
                    }
                case 223:
                    {
                        ShowScreen20(sender, e, 223);
                        break;
                    }
                case 224:
                    {
                        ShowScreen21(sender, e, 224);
                        break;
                    }
                case 225:
                    {
                        ShowScreen22(sender, e, 225);
                        break;
                    }
                case 226:
                    {
                        ShowScreen23(sender, e, 226);
                        break;
                    }
                case 227:
                    {
                        ShowScreen24(sender, e, 227);
                        break;
                    }
                case 228:
                    {
                        ShowScreen25(sender, e, 228);
                        break;
                    }

                case 231:
                    {
                        ShowScreen18(sender, e, 231);
                        break;
                    }
                case 232:
                    {
                        ShowScreen19(sender, e, 232);
                        break;
                    }
                case 233:
                    {
                        ShowScreen20(sender, e, 233);
                        break;
                    }
                case 234:
                    {
                        ShowScreen21(sender, e, 234);
                        break;
                    }
                case 235:
                    {
                        ShowScreen22(sender, e, 235);
                        break;
                    }
                case 236:
                    {
                        ShowScreen23(sender, e, 236);
                        break;
                    }
                case 237:
                    {
                        ShowScreen24(sender, e, 237);
                        break;
                    }
                case 238:
                    {
                        ShowScreen25(sender, e, 238);
                        break;
                    }

                case 241:
                    {
                        ShowScreen18(sender, e, 241);
                        break;
                    }
                case 242:
                    {
                        ShowScreen19(sender, e, 242);
                        break;
                    }
                case 243:
                    {
                        ShowScreen20(sender, e, 243);
                        break;
                    }
                case 244:
                    {
                        ShowScreen21(sender, e, 244);
                        break;
                    }
                case 245:
                    {
                        ShowScreen22(sender, e, 245);
                        break;
                    }
                case 246:
                    {
                        ShowScreen23(sender, e, 246);
                        break;
                    }
                case 247:
                    {
                        ShowScreen24(sender, e, 247);
                        break;
                    }
                case 248:
                    {
                        ShowScreen25(sender, e, 248);
                        break;
                    }

                case 251:
                    {
                        ShowScreen18(sender, e, 251);
                        break;
                    }
                case 252:
                    {
                        ShowScreen19(sender, e, 252);
                        break;
                    }
                case 253:
                    {
                        ShowScreen20(sender, e, 253);
                        break;
                    }
                case 254:
                    {
                        ShowScreen21(sender, e, 254);
                        break;
                    }
                case 255:
                    {
                        ShowScreen22(sender, e, 255);
                        break;
                    }
                case 256:
                    {
                        ShowScreen23(sender, e, 256);
                        break;
                    }
                case 257:
                    {
                        ShowScreen24(sender, e, 257);
                        break;
                    }
                case 258:
                    {
                        ShowScreen25(sender, e, 258);
                        break;
                    }
            }
        }

        // Screen 01, 02, 04 administration
        //
        private void DgvAdmin_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Show save button when value is changed
            //
            if (Globals.currentScreen == Constants.constAdministration || Globals.currentScreen == Constants.constSettings || Globals.currentScreen == Constants.constTemplate)
                EnableButton6();
        }

        // Screen 07 Customer
        //
        private void DgvCustomers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Show save button when value is changed
            //
            if (Globals.currentScreen == Constants.constCustomer)
                EnableButton4();

        }

        // Screen 15 Costs
        //
        private void DgvCosts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Show save button when value is changed
            //
            if (Globals.currentScreen == Constants.constCost)
                EnableButton4();
        }

        /// <summary>
        /// Lines on the invoice screen and rows on the payment screen both use Button4 as their
        /// save button. Any committed cell change on either screen enables it.
        /// </summary>
        private void DgvInvoices_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Show save button when value is changed
            //
            if (Globals.currentScreen == Constants.constInvoicePayments)
                EnableButton4();

            if (Globals.currentScreen == Constants.constInvoice)
                EnableButton4();
        }

        /// <summary>
        /// Factuur scherm wijziging in header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DatInvoice_ValueChanged(object sender, EventArgs e)
        {
            // Show save button when value is changed
            //
            EnableButton4();
        }

        /// <summary>
        /// Wired in the designer and reattached by ShowScreen10. The handlers for date, state and
        /// template below do the same. They run only for user changes, because ShowScreen10
        /// detaches them while it fills the header.
        /// </summary>
        private void CmbInvoiceCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Show save button when value is changed
            //
            EnableButton4();
        }

        private void CmbInvoiceState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Show save button when value is changed
            //
            EnableButton4();
        }

        private void CmbInvoiceTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Show save button when value is changed
            //
            EnableButton4();
        }

        /// <summary>
        /// Buttonpress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClick(object sender, EventArgs e, int buttonNumber)
        {
            // Forms the dispatch code from the current screen and the pressed button. For example,
            // Button6 on screen 9 gives 96, which ShowScreen sends to ShowScreen09 to archive the
            // selected invoices.
            ShowScreen(sender, e, (10 * Globals.currentScreen) + buttonNumber);
        }

        /// <summary>
        /// Links in het Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click(object sender, EventArgs e)
        {
            // Each of the eight buttons passes only its own position. What it does depends
            // entirely on the current screen.
            ButtonClick(sender, e, 1);
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 2);
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 3);
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 4);
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 5);
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 6);
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 7);
        }

        private void Button8_Click(object sender, EventArgs e)
        {
            ButtonClick(sender, e, 8);
        }

        /// <summary>
        /// The header and lines are saved before printing, so the PDF is built from what is on
        /// screen. ShowScreen10 hides this button while the invoice id is 0, so an id always exists
        /// here.
        /// </summary>
        private void ButtonPDF_Click(object sender, EventArgs e)
        {

            // Save Invoice
            //
            SaveInvoiceHeader(Globals.invoiceId);
            SaveInvoice(Globals.invoiceId);
            PDF.GenerateInvoice(Globals.invoiceId, true, 0);

        }

        private void ButtonCopy_Click(object sender, EventArgs e)
        {
            // After the user confirms, the copy is made in the database and the invoice list is
            // shown, so the new copy can be opened from there.
            DialogResult dialogResult = MessageBox.Show("Wilt u een kopie van deze factuur maken?", "Waarschuwing", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                new Invoices().CopyInvoice(Globals.currentDatabase, Globals.invoiceId);

                // Terugvallen naar de listview
                //
                ShowScreen09(null, null, 0);
            }
        }

        private void ButtonCorrection_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Wilt u deze verzonden factuur nog aanpassen?\n\n" +
                                                        "Het factuurnummer kan niet meer worden aangepast.\n" +
                                                        "Let erop dat de factuurnummering en de factuurdatum blijven\n" +
                                                        "kloppen met de eerdere en volgende facturen!\n\n" +
                                                        "Dit is een vereiste van de Belastingdienst.", "Waarschuwing", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Code 900 redraws the invoice screen in correction mode. The current invoice remains
            // in Globals.invoiceId.
            if (dialogResult == DialogResult.Yes)
            {
                ShowScreen10(null, null, 900);
            }
        }

        /// <summary>
        /// Help in MBenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnuZalvofenHelp_Click(object sender, EventArgs e)
        {
            // The help PDF is opened by a relative file name through the shell. The name is
            // resolved against the process's current working directory.
            System.Diagnostics.Process.Start("Zalvofen Factuur Windows.pdf");
        }

        private void MnuAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Zalvofen Factuur\n\nGeschreven door Piet de Vries.\nVersie 0.7\n\nGratis te gebruiken voor ZZP'ers en kleine\nbedrijven (minder dan 4 werknemers)", "Over");
        }
        /// <summary>
        /// Header tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabContainer_Click(object sender, EventArgs e)
        {
            // Default screen
            //
            switch ((sender as TabControl).SelectedIndex)
            {
                case 0:
                    ShowScreen01(null, null, 0);
                    break;
                case 1:
                    ShowScreen06(null, null, 0);
                    break;
                case 2:
                    ShowScreen09(null, null, 0);
                    break;
                case 3:
                    ShowScreen14(null, null, 0);
                    break;
                case 4:
                    ShowScreen17(null, null, 0);
                    break;
                case 5:
                    ShowScreen18(null, null, 0);
                    break;
            }
        }

        /// <summary>
        /// Handling DataError stops the grid's default error dialog. The user sees this message
        /// instead when a typed value cannot be stored in the bound column, and the cell stays in
        /// edit mode.
        /// </summary>
        private void DgvInvoices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Zalvofen Factuur\n\nVul een waarde in die geldig is!", "Waarschuwing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A double-click on a row header acts as the detail button, but only on the list screen.
        /// The customer, invoice and cost handlers below pass codes 64, 94 and 144 in the same way.
        /// </summary>
        private void DgvAdmin_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Globals.currentScreen == Constants.constTemplates)
            {
                ShowScreen04(sender, e, 36);
            }
        }

        private void DgvCustomers_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Globals.currentScreen == Constants.constCustomers)
            {
                ShowScreen07(sender, e, 64);
            }
        }

        private void DgvInvoices_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Globals.currentScreen == Constants.constInvoices)
            {
                ShowScreen10(sender, e, 94);
            }
        }
        private void DgvCosts_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Globals.currentScreen == Constants.constCosts)
            {
                ShowScreen15(sender, e, 144);
            }
        }
    }
}
