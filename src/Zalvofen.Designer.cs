namespace Zalvofen
{
    partial class FrmZalvofen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZalvofen));
            this.MnuZalvofen = new System.Windows.Forms.MenuStrip();
            this.MnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuItemSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.MnuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuZalvofenHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuLineHelp = new System.Windows.Forms.ToolStripSeparator();
            this.MnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.StaZalvofen = new System.Windows.Forms.StatusStrip();
            this.StaZalvofenLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StaZalvofenLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.FileOpen = new System.Windows.Forms.OpenFileDialog();
            this.FileSave = new System.Windows.Forms.SaveFileDialog();
            this.PnlMenu = new System.Windows.Forms.Panel();
            this.Button8 = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button1 = new System.Windows.Forms.Button();
            this.TabContainer = new System.Windows.Forms.TabControl();
            this.TabAdmin = new System.Windows.Forms.TabPage();
            this.DgvAdmin = new System.Windows.Forms.DataGridView();
            this.TabCustomers = new System.Windows.Forms.TabPage();
            this.DgvCustomers = new System.Windows.Forms.DataGridView();
            this.TabInvoices = new System.Windows.Forms.TabPage();
            this.DgvInvoices = new System.Windows.Forms.DataGridView();
            this.PnlInvoice = new System.Windows.Forms.Panel();
            this.ButtonCorrection = new System.Windows.Forms.Button();
            this.ButtonCopy = new System.Windows.Forms.Button();
            this.ButtonPDF = new System.Windows.Forms.Button();
            this.LblWarning = new System.Windows.Forms.Label();
            this.LblInvoiceNumber = new System.Windows.Forms.Label();
            this.LblInvoiceHeaderCustomer = new System.Windows.Forms.Label();
            this.LblInvoiceHeaderAdmin = new System.Windows.Forms.Label();
            this.LblInvoicePaid = new System.Windows.Forms.Label();
            this.LblInvoiceTotal = new System.Windows.Forms.Label();
            this.LblInvoiceTotalVatAmount = new System.Windows.Forms.Label();
            this.LblInvoiceTotalAmount = new System.Windows.Forms.Label();
            this.LblInvoiceTemplate = new System.Windows.Forms.Label();
            this.LblInvoiceState = new System.Windows.Forms.Label();
            this.LblInvoiceCustomer = new System.Windows.Forms.Label();
            this.LblInvoiceDate = new System.Windows.Forms.Label();
            this.CmbInvoiceTemplate = new System.Windows.Forms.ComboBox();
            this.CmbInvoiceState = new System.Windows.Forms.ComboBox();
            this.CmbInvoiceCustomer = new System.Windows.Forms.ComboBox();
            this.DatInvoice = new System.Windows.Forms.DateTimePicker();
            this.TabCosts = new System.Windows.Forms.TabPage();
            this.DgvCosts = new System.Windows.Forms.DataGridView();
            this.TabReminders = new System.Windows.Forms.TabPage();
            this.DgvReminder = new System.Windows.Forms.DataGridView();
            this.TabReports = new System.Windows.Forms.TabPage();
            this.DgvReports = new System.Windows.Forms.DataGridView();
            this.MnuZalvofen.SuspendLayout();
            this.StaZalvofen.SuspendLayout();
            this.PnlMenu.SuspendLayout();
            this.TabContainer.SuspendLayout();
            this.TabAdmin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvAdmin)).BeginInit();
            this.TabCustomers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCustomers)).BeginInit();
            this.TabInvoices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvInvoices)).BeginInit();
            this.PnlInvoice.SuspendLayout();
            this.TabCosts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCosts)).BeginInit();
            this.TabReminders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvReminder)).BeginInit();
            this.TabReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvReports)).BeginInit();
            this.SuspendLayout();
            // 
            // MnuZalvofen
            // 
            this.MnuZalvofen.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MnuZalvofen.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MnuZalvofen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuFile,
            this.MnuHelp});
            this.MnuZalvofen.Location = new System.Drawing.Point(0, 0);
            this.MnuZalvofen.Name = "MnuZalvofen";
            this.MnuZalvofen.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.MnuZalvofen.Size = new System.Drawing.Size(1033, 31);
            this.MnuZalvofen.TabIndex = 0;
            // 
            // MnuFile
            // 
            this.MnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuItemOpen,
            this.MnuItemNew,
            this.MnuItemSeparator01,
            this.MnuItemClose});
            this.MnuFile.Name = "MnuFile";
            this.MnuFile.Size = new System.Drawing.Size(87, 29);
            this.MnuFile.Text = "Bestand";
            // 
            // MnuItemOpen
            // 
            this.MnuItemOpen.Name = "MnuItemOpen";
            this.MnuItemOpen.Size = new System.Drawing.Size(153, 30);
            this.MnuItemOpen.Text = "Open";
            this.MnuItemOpen.Click += new System.EventHandler(this.MnuItemOpen_Click);
            // 
            // MnuItemNew
            // 
            this.MnuItemNew.Name = "MnuItemNew";
            this.MnuItemNew.Size = new System.Drawing.Size(153, 30);
            this.MnuItemNew.Text = "Nieuw";
            this.MnuItemNew.Click += new System.EventHandler(this.MnuItemNew_Click);
            // 
            // MnuItemSeparator01
            // 
            this.MnuItemSeparator01.Name = "MnuItemSeparator01";
            this.MnuItemSeparator01.Size = new System.Drawing.Size(150, 6);
            // 
            // MnuItemClose
            // 
            this.MnuItemClose.Name = "MnuItemClose";
            this.MnuItemClose.Size = new System.Drawing.Size(153, 30);
            this.MnuItemClose.Text = "Afsluiten";
            this.MnuItemClose.Click += new System.EventHandler(this.MnuItemClose_Click);
            // 
            // MnuHelp
            // 
            this.MnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnuZalvofenHelp,
            this.MnuLineHelp,
            this.MnuAbout});
            this.MnuHelp.Name = "MnuHelp";
            this.MnuHelp.Size = new System.Drawing.Size(61, 29);
            this.MnuHelp.Text = "Help";
            // 
            // MnuZalvofenHelp
            // 
            this.MnuZalvofenHelp.Name = "MnuZalvofenHelp";
            this.MnuZalvofenHelp.Size = new System.Drawing.Size(122, 30);
            this.MnuZalvofenHelp.Text = "Help";
            this.MnuZalvofenHelp.Click += new System.EventHandler(this.MnuZalvofenHelp_Click);
            // 
            // MnuLineHelp
            // 
            this.MnuLineHelp.Name = "MnuLineHelp";
            this.MnuLineHelp.Size = new System.Drawing.Size(119, 6);
            // 
            // MnuAbout
            // 
            this.MnuAbout.Name = "MnuAbout";
            this.MnuAbout.Size = new System.Drawing.Size(122, 30);
            this.MnuAbout.Text = "Over";
            this.MnuAbout.Click += new System.EventHandler(this.MnuAbout_Click);
            // 
            // StaZalvofen
            // 
            this.StaZalvofen.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.StaZalvofen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StaZalvofenLabel1,
            this.StaZalvofenLabel2});
            this.StaZalvofen.Location = new System.Drawing.Point(0, 519);
            this.StaZalvofen.Name = "StaZalvofen";
            this.StaZalvofen.Size = new System.Drawing.Size(1033, 22);
            this.StaZalvofen.TabIndex = 1;
            this.StaZalvofen.Text = "statusStrip1";
            // 
            // StaZalvofenLabel1
            // 
            this.StaZalvofenLabel1.Name = "StaZalvofenLabel1";
            this.StaZalvofenLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // StaZalvofenLabel2
            // 
            this.StaZalvofenLabel2.Name = "StaZalvofenLabel2";
            this.StaZalvofenLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // FileOpen
            // 
            this.FileOpen.CheckFileExists = false;
            this.FileOpen.CheckPathExists = false;
            this.FileOpen.DefaultExt = "bdb";
            this.FileOpen.Filter = "Zalvofen database|*.bdb";
            // 
            // FileSave
            // 
            this.FileSave.CheckPathExists = false;
            this.FileSave.Filter = "Zalvofen database|*.bdb";
            this.FileSave.OverwritePrompt = false;
            // 
            // PnlMenu
            // 
            this.PnlMenu.Controls.Add(this.Button8);
            this.PnlMenu.Controls.Add(this.Button7);
            this.PnlMenu.Controls.Add(this.Button6);
            this.PnlMenu.Controls.Add(this.Button5);
            this.PnlMenu.Controls.Add(this.Button4);
            this.PnlMenu.Controls.Add(this.Button3);
            this.PnlMenu.Controls.Add(this.Button2);
            this.PnlMenu.Controls.Add(this.Button1);
            this.PnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.PnlMenu.Location = new System.Drawing.Point(0, 31);
            this.PnlMenu.Name = "PnlMenu";
            this.PnlMenu.Size = new System.Drawing.Size(225, 488);
            this.PnlMenu.TabIndex = 2;
            // 
            // Button8
            // 
            this.Button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button8.Location = new System.Drawing.Point(12, 299);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(198, 27);
            this.Button8.TabIndex = 11;
            this.Button8.Text = "button8";
            this.Button8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button8.UseVisualStyleBackColor = true;
            this.Button8.Click += new System.EventHandler(this.Button8_Click);
            // 
            // Button7
            // 
            this.Button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button7.Location = new System.Drawing.Point(12, 260);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(198, 27);
            this.Button7.TabIndex = 10;
            this.Button7.Text = "button7";
            this.Button7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button7.UseVisualStyleBackColor = true;
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            // 
            // Button6
            // 
            this.Button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button6.Location = new System.Drawing.Point(12, 221);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(198, 27);
            this.Button6.TabIndex = 9;
            this.Button6.Text = "button6";
            this.Button6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button6.UseVisualStyleBackColor = true;
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            // 
            // Button5
            // 
            this.Button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button5.Location = new System.Drawing.Point(12, 182);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(198, 27);
            this.Button5.TabIndex = 8;
            this.Button5.Text = "button5";
            this.Button5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button5.UseVisualStyleBackColor = true;
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            // 
            // Button4
            // 
            this.Button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button4.Location = new System.Drawing.Point(12, 143);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(198, 27);
            this.Button4.TabIndex = 7;
            this.Button4.Text = "button4";
            this.Button4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button4.UseVisualStyleBackColor = true;
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            // 
            // Button3
            // 
            this.Button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button3.Location = new System.Drawing.Point(12, 104);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(198, 27);
            this.Button3.TabIndex = 6;
            this.Button3.Text = "button3";
            this.Button3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button3.UseVisualStyleBackColor = true;
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // Button2
            // 
            this.Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button2.Location = new System.Drawing.Point(12, 65);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(198, 27);
            this.Button2.TabIndex = 5;
            this.Button2.Text = "button2";
            this.Button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button2.UseVisualStyleBackColor = true;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // Button1
            // 
            this.Button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button1.Location = new System.Drawing.Point(12, 26);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(198, 27);
            this.Button1.TabIndex = 4;
            this.Button1.Text = "button1";
            this.Button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // TabContainer
            // 
            this.TabContainer.Controls.Add(this.TabAdmin);
            this.TabContainer.Controls.Add(this.TabCustomers);
            this.TabContainer.Controls.Add(this.TabInvoices);
            this.TabContainer.Controls.Add(this.TabCosts);
            this.TabContainer.Controls.Add(this.TabReminders);
            this.TabContainer.Controls.Add(this.TabReports);
            this.TabContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabContainer.Location = new System.Drawing.Point(225, 31);
            this.TabContainer.Name = "TabContainer";
            this.TabContainer.SelectedIndex = 0;
            this.TabContainer.Size = new System.Drawing.Size(808, 488);
            this.TabContainer.TabIndex = 3;
            this.TabContainer.Click += new System.EventHandler(this.TabContainer_Click);
            // 
            // TabAdmin
            // 
            this.TabAdmin.Controls.Add(this.DgvAdmin);
            this.TabAdmin.Location = new System.Drawing.Point(4, 27);
            this.TabAdmin.Name = "TabAdmin";
            this.TabAdmin.Size = new System.Drawing.Size(800, 457);
            this.TabAdmin.TabIndex = 0;
            this.TabAdmin.Text = "Administratie";
            this.TabAdmin.UseVisualStyleBackColor = true;
            // 
            // DgvAdmin
            // 
            this.DgvAdmin.AllowUserToAddRows = false;
            this.DgvAdmin.AllowUserToDeleteRows = false;
            this.DgvAdmin.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DgvAdmin.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvAdmin.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvAdmin.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvAdmin.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DgvAdmin.Location = new System.Drawing.Point(0, 0);
            this.DgvAdmin.Name = "DgvAdmin";
            this.DgvAdmin.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvAdmin.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DgvAdmin.RowHeadersWidth = 30;
            this.DgvAdmin.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvAdmin.Size = new System.Drawing.Size(800, 457);
            this.DgvAdmin.TabIndex = 0;
            this.DgvAdmin.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvAdmin_CellClick);
            this.DgvAdmin.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvAdmin_CellValueChanged);
            this.DgvAdmin.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvAdmin_RowHeaderMouseDoubleClick);
            // 
            // TabCustomers
            // 
            this.TabCustomers.Controls.Add(this.DgvCustomers);
            this.TabCustomers.Location = new System.Drawing.Point(4, 27);
            this.TabCustomers.Name = "TabCustomers";
            this.TabCustomers.Size = new System.Drawing.Size(800, 462);
            this.TabCustomers.TabIndex = 1;
            this.TabCustomers.Text = "Klanten";
            this.TabCustomers.UseVisualStyleBackColor = true;
            // 
            // DgvCustomers
            // 
            this.DgvCustomers.AllowUserToAddRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvCustomers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DgvCustomers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvCustomers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DgvCustomers.Location = new System.Drawing.Point(0, 0);
            this.DgvCustomers.Name = "DgvCustomers";
            this.DgvCustomers.ReadOnly = true;
            this.DgvCustomers.RowHeadersWidth = 30;
            this.DgvCustomers.Size = new System.Drawing.Size(800, 462);
            this.DgvCustomers.TabIndex = 0;
            this.DgvCustomers.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCustomers_CellValueChanged);
            this.DgvCustomers.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCustomers_RowHeaderMouseDoubleClick);
            // 
            // TabInvoices
            // 
            this.TabInvoices.Controls.Add(this.DgvInvoices);
            this.TabInvoices.Controls.Add(this.PnlInvoice);
            this.TabInvoices.Location = new System.Drawing.Point(4, 27);
            this.TabInvoices.Name = "TabInvoices";
            this.TabInvoices.Size = new System.Drawing.Size(800, 462);
            this.TabInvoices.TabIndex = 2;
            this.TabInvoices.Text = "Facturen";
            this.TabInvoices.UseVisualStyleBackColor = true;
            // 
            // DgvInvoices
            // 
            this.DgvInvoices.AllowUserToAddRows = false;
            this.DgvInvoices.AllowUserToDeleteRows = false;
            this.DgvInvoices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvInvoices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DgvInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvInvoices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DgvInvoices.Location = new System.Drawing.Point(0, 260);
            this.DgvInvoices.Name = "DgvInvoices";
            this.DgvInvoices.ReadOnly = true;
            this.DgvInvoices.RowHeadersWidth = 30;
            this.DgvInvoices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvInvoices.Size = new System.Drawing.Size(800, 202);
            this.DgvInvoices.TabIndex = 1;
            this.DgvInvoices.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvInvoices_CellValueChanged);
            this.DgvInvoices.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvInvoices_DataError);
            this.DgvInvoices.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvInvoices_RowHeaderMouseDoubleClick);
            // 
            // PnlInvoice
            // 
            this.PnlInvoice.Controls.Add(this.ButtonCorrection);
            this.PnlInvoice.Controls.Add(this.ButtonCopy);
            this.PnlInvoice.Controls.Add(this.ButtonPDF);
            this.PnlInvoice.Controls.Add(this.LblWarning);
            this.PnlInvoice.Controls.Add(this.LblInvoiceNumber);
            this.PnlInvoice.Controls.Add(this.LblInvoiceHeaderCustomer);
            this.PnlInvoice.Controls.Add(this.LblInvoiceHeaderAdmin);
            this.PnlInvoice.Controls.Add(this.LblInvoicePaid);
            this.PnlInvoice.Controls.Add(this.LblInvoiceTotal);
            this.PnlInvoice.Controls.Add(this.LblInvoiceTotalVatAmount);
            this.PnlInvoice.Controls.Add(this.LblInvoiceTotalAmount);
            this.PnlInvoice.Controls.Add(this.LblInvoiceTemplate);
            this.PnlInvoice.Controls.Add(this.LblInvoiceState);
            this.PnlInvoice.Controls.Add(this.LblInvoiceCustomer);
            this.PnlInvoice.Controls.Add(this.LblInvoiceDate);
            this.PnlInvoice.Controls.Add(this.CmbInvoiceTemplate);
            this.PnlInvoice.Controls.Add(this.CmbInvoiceState);
            this.PnlInvoice.Controls.Add(this.CmbInvoiceCustomer);
            this.PnlInvoice.Controls.Add(this.DatInvoice);
            this.PnlInvoice.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlInvoice.Location = new System.Drawing.Point(0, 0);
            this.PnlInvoice.Name = "PnlInvoice";
            this.PnlInvoice.Size = new System.Drawing.Size(800, 260);
            this.PnlInvoice.TabIndex = 0;
            // 
            // ButtonCorrection
            // 
            this.ButtonCorrection.Location = new System.Drawing.Point(585, 82);
            this.ButtonCorrection.Name = "ButtonCorrection";
            this.ButtonCorrection.Size = new System.Drawing.Size(89, 27);
            this.ButtonCorrection.TabIndex = 18;
            this.ButtonCorrection.Text = "Correctie";
            this.ButtonCorrection.UseVisualStyleBackColor = true;
            this.ButtonCorrection.Click += new System.EventHandler(this.ButtonCorrection_Click);
            // 
            // ButtonCopy
            // 
            this.ButtonCopy.Location = new System.Drawing.Point(585, 47);
            this.ButtonCopy.Name = "ButtonCopy";
            this.ButtonCopy.Size = new System.Drawing.Size(89, 27);
            this.ButtonCopy.TabIndex = 17;
            this.ButtonCopy.Text = "Kopie";
            this.ButtonCopy.UseVisualStyleBackColor = true;
            this.ButtonCopy.Click += new System.EventHandler(this.ButtonCopy_Click);
            // 
            // ButtonPDF
            // 
            this.ButtonPDF.Location = new System.Drawing.Point(585, 12);
            this.ButtonPDF.Name = "ButtonPDF";
            this.ButtonPDF.Size = new System.Drawing.Size(89, 27);
            this.ButtonPDF.TabIndex = 16;
            this.ButtonPDF.Text = "PDF";
            this.ButtonPDF.UseVisualStyleBackColor = true;
            this.ButtonPDF.Click += new System.EventHandler(this.ButtonPDF_Click);
            // 
            // LblWarning
            // 
            this.LblWarning.AutoSize = true;
            this.LblWarning.ForeColor = System.Drawing.Color.Red;
            this.LblWarning.Location = new System.Drawing.Point(320, 164);
            this.LblWarning.Name = "LblWarning";
            this.LblWarning.Size = new System.Drawing.Size(106, 18);
            this.LblWarning.TabIndex = 15;
            this.LblWarning.Text = "Waarschuwing";
            // 
            // LblInvoiceNumber
            // 
            this.LblInvoiceNumber.AutoSize = true;
            this.LblInvoiceNumber.Location = new System.Drawing.Point(16, 164);
            this.LblInvoiceNumber.Name = "LblInvoiceNumber";
            this.LblInvoiceNumber.Size = new System.Drawing.Size(113, 18);
            this.LblInvoiceNumber.TabIndex = 14;
            this.LblInvoiceNumber.Text = "Factuurnummer";
            // 
            // LblInvoiceHeaderCustomer
            // 
            this.LblInvoiceHeaderCustomer.AutoSize = true;
            this.LblInvoiceHeaderCustomer.Location = new System.Drawing.Point(320, 12);
            this.LblInvoiceHeaderCustomer.Name = "LblInvoiceHeaderCustomer";
            this.LblInvoiceHeaderCustomer.Size = new System.Drawing.Size(41, 18);
            this.LblInvoiceHeaderCustomer.TabIndex = 13;
            this.LblInvoiceHeaderCustomer.Text = "Klant";
            // 
            // LblInvoiceHeaderAdmin
            // 
            this.LblInvoiceHeaderAdmin.AutoSize = true;
            this.LblInvoiceHeaderAdmin.Location = new System.Drawing.Point(16, 12);
            this.LblInvoiceHeaderAdmin.Name = "LblInvoiceHeaderAdmin";
            this.LblInvoiceHeaderAdmin.Size = new System.Drawing.Size(109, 18);
            this.LblInvoiceHeaderAdmin.TabIndex = 12;
            this.LblInvoiceHeaderAdmin.Text = "Zalvofen Factuur";
            // 
            // LblInvoicePaid
            // 
            this.LblInvoicePaid.AutoSize = true;
            this.LblInvoicePaid.Location = new System.Drawing.Point(497, 185);
            this.LblInvoicePaid.Name = "LblInvoicePaid";
            this.LblInvoicePaid.Size = new System.Drawing.Size(57, 18);
            this.LblInvoicePaid.TabIndex = 11;
            this.LblInvoicePaid.Text = "Betaald";
            // 
            // LblInvoiceTotal
            // 
            this.LblInvoiceTotal.AutoSize = true;
            this.LblInvoiceTotal.Location = new System.Drawing.Point(320, 185);
            this.LblInvoiceTotal.Name = "LblInvoiceTotal";
            this.LblInvoiceTotal.Size = new System.Drawing.Size(49, 18);
            this.LblInvoiceTotal.TabIndex = 10;
            this.LblInvoiceTotal.Text = "Totaal";
            // 
            // LblInvoiceTotalVatAmount
            // 
            this.LblInvoiceTotalVatAmount.AutoSize = true;
            this.LblInvoiceTotalVatAmount.Location = new System.Drawing.Point(143, 185);
            this.LblInvoiceTotalVatAmount.Name = "LblInvoiceTotalVatAmount";
            this.LblInvoiceTotalVatAmount.Size = new System.Drawing.Size(33, 18);
            this.LblInvoiceTotalVatAmount.TabIndex = 9;
            this.LblInvoiceTotalVatAmount.Text = "Btw";
            // 
            // LblInvoiceTotalAmount
            // 
            this.LblInvoiceTotalAmount.AutoSize = true;
            this.LblInvoiceTotalAmount.Location = new System.Drawing.Point(16, 185);
            this.LblInvoiceTotalAmount.Name = "LblInvoiceTotalAmount";
            this.LblInvoiceTotalAmount.Size = new System.Drawing.Size(95, 18);
            this.LblInvoiceTotalAmount.TabIndex = 8;
            this.LblInvoiceTotalAmount.Text = "Totaal ex btw";
            // 
            // LblInvoiceTemplate
            // 
            this.LblInvoiceTemplate.AutoSize = true;
            this.LblInvoiceTemplate.Location = new System.Drawing.Point(497, 208);
            this.LblInvoiceTemplate.Name = "LblInvoiceTemplate";
            this.LblInvoiceTemplate.Size = new System.Drawing.Size(66, 18);
            this.LblInvoiceTemplate.TabIndex = 7;
            this.LblInvoiceTemplate.Text = "Sjabloon";
            // 
            // LblInvoiceState
            // 
            this.LblInvoiceState.AutoSize = true;
            this.LblInvoiceState.Location = new System.Drawing.Point(320, 208);
            this.LblInvoiceState.Name = "LblInvoiceState";
            this.LblInvoiceState.Size = new System.Drawing.Size(50, 18);
            this.LblInvoiceState.TabIndex = 6;
            this.LblInvoiceState.Text = "Status";
            // 
            // LblInvoiceCustomer
            // 
            this.LblInvoiceCustomer.AutoSize = true;
            this.LblInvoiceCustomer.Location = new System.Drawing.Point(143, 208);
            this.LblInvoiceCustomer.Name = "LblInvoiceCustomer";
            this.LblInvoiceCustomer.Size = new System.Drawing.Size(41, 18);
            this.LblInvoiceCustomer.TabIndex = 5;
            this.LblInvoiceCustomer.Text = "Klant";
            // 
            // LblInvoiceDate
            // 
            this.LblInvoiceDate.AutoSize = true;
            this.LblInvoiceDate.Location = new System.Drawing.Point(16, 208);
            this.LblInvoiceDate.Name = "LblInvoiceDate";
            this.LblInvoiceDate.Size = new System.Drawing.Size(99, 18);
            this.LblInvoiceDate.TabIndex = 4;
            this.LblInvoiceDate.Text = "Factuurdatum";
            // 
            // CmbInvoiceTemplate
            // 
            this.CmbInvoiceTemplate.FormattingEnabled = true;
            this.CmbInvoiceTemplate.Location = new System.Drawing.Point(497, 228);
            this.CmbInvoiceTemplate.Name = "CmbInvoiceTemplate";
            this.CmbInvoiceTemplate.Size = new System.Drawing.Size(150, 26);
            this.CmbInvoiceTemplate.TabIndex = 3;
            this.CmbInvoiceTemplate.SelectedIndexChanged += new System.EventHandler(this.CmbInvoiceTemplate_SelectedIndexChanged);
            // 
            // CmbInvoiceState
            // 
            this.CmbInvoiceState.FormattingEnabled = true;
            this.CmbInvoiceState.Location = new System.Drawing.Point(320, 228);
            this.CmbInvoiceState.Name = "CmbInvoiceState";
            this.CmbInvoiceState.Size = new System.Drawing.Size(150, 26);
            this.CmbInvoiceState.TabIndex = 2;
            this.CmbInvoiceState.SelectedIndexChanged += new System.EventHandler(this.CmbInvoiceState_SelectedIndexChanged);
            // 
            // CmbInvoiceCustomer
            // 
            this.CmbInvoiceCustomer.FormattingEnabled = true;
            this.CmbInvoiceCustomer.Location = new System.Drawing.Point(143, 228);
            this.CmbInvoiceCustomer.Name = "CmbInvoiceCustomer";
            this.CmbInvoiceCustomer.Size = new System.Drawing.Size(150, 26);
            this.CmbInvoiceCustomer.TabIndex = 1;
            this.CmbInvoiceCustomer.SelectedIndexChanged += new System.EventHandler(this.CmbInvoiceCustomer_SelectedIndexChanged);
            // 
            // DatInvoice
            // 
            this.DatInvoice.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DatInvoice.Location = new System.Drawing.Point(16, 228);
            this.DatInvoice.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.DatInvoice.MinDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.DatInvoice.Name = "DatInvoice";
            this.DatInvoice.Size = new System.Drawing.Size(100, 24);
            this.DatInvoice.TabIndex = 0;
            this.DatInvoice.ValueChanged += new System.EventHandler(this.DatInvoice_ValueChanged);
            // 
            // TabCosts
            // 
            this.TabCosts.Controls.Add(this.DgvCosts);
            this.TabCosts.Location = new System.Drawing.Point(4, 27);
            this.TabCosts.Name = "TabCosts";
            this.TabCosts.Size = new System.Drawing.Size(800, 462);
            this.TabCosts.TabIndex = 3;
            this.TabCosts.Text = "Kosten";
            this.TabCosts.UseVisualStyleBackColor = true;
            // 
            // DgvCosts
            // 
            this.DgvCosts.AllowUserToAddRows = false;
            this.DgvCosts.AllowUserToDeleteRows = false;
            this.DgvCosts.AllowUserToResizeColumns = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvCosts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DgvCosts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvCosts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvCosts.Location = new System.Drawing.Point(0, 0);
            this.DgvCosts.Name = "DgvCosts";
            this.DgvCosts.RowHeadersWidth = 30;
            this.DgvCosts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvCosts.Size = new System.Drawing.Size(800, 462);
            this.DgvCosts.TabIndex = 0;
            this.DgvCosts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCosts_CellValueChanged);
            this.DgvCosts.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCosts_RowHeaderMouseDoubleClick);
            // 
            // TabReminders
            // 
            this.TabReminders.Controls.Add(this.DgvReminder);
            this.TabReminders.Location = new System.Drawing.Point(4, 27);
            this.TabReminders.Name = "TabReminders";
            this.TabReminders.Size = new System.Drawing.Size(800, 462);
            this.TabReminders.TabIndex = 5;
            this.TabReminders.Text = "Herinnering";
            this.TabReminders.UseVisualStyleBackColor = true;
            // 
            // DgvReminder
            // 
            this.DgvReminder.AllowUserToAddRows = false;
            this.DgvReminder.AllowUserToDeleteRows = false;
            this.DgvReminder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvReminder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvReminder.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DgvReminder.Location = new System.Drawing.Point(0, 0);
            this.DgvReminder.MultiSelect = false;
            this.DgvReminder.Name = "DgvReminder";
            this.DgvReminder.ReadOnly = true;
            this.DgvReminder.RowHeadersWidth = 30;
            this.DgvReminder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvReminder.Size = new System.Drawing.Size(800, 462);
            this.DgvReminder.StandardTab = true;
            this.DgvReminder.TabIndex = 0;
            // 
            // TabReports
            // 
            this.TabReports.Controls.Add(this.DgvReports);
            this.TabReports.Location = new System.Drawing.Point(4, 27);
            this.TabReports.Name = "TabReports";
            this.TabReports.Size = new System.Drawing.Size(800, 462);
            this.TabReports.TabIndex = 4;
            this.TabReports.Text = "Rapporten";
            this.TabReports.UseVisualStyleBackColor = true;
            // 
            // DgvReports
            // 
            this.DgvReports.AllowUserToAddRows = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvReports.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.DgvReports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvReports.Enabled = false;
            this.DgvReports.Location = new System.Drawing.Point(0, 0);
            this.DgvReports.Name = "DgvReports";
            this.DgvReports.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvReports.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.DgvReports.RowHeadersWidth = 30;
            this.DgvReports.Size = new System.Drawing.Size(800, 462);
            this.DgvReports.TabIndex = 0;
            // 
            // FrmZalvofen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = global::Zalvofen.Properties.Settings.Default.Size;
            this.Controls.Add(this.TabContainer);
            this.Controls.Add(this.PnlMenu);
            this.Controls.Add(this.StaZalvofen);
            this.Controls.Add(this.MnuZalvofen);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Zalvofen.Properties.Settings.Default, "Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::Zalvofen.Properties.Settings.Default, "Size", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = global::Zalvofen.Properties.Settings.Default.Location;
            this.MainMenuStrip = this.MnuZalvofen;
            this.Name = "FrmZalvofen";
            this.Text = "Zalvofen Factuur";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmZalvofen_FormClosed);
            this.Load += new System.EventHandler(this.FrmZalvofen_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmZalvofen_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmZalvofen_KeyPress);
            this.MnuZalvofen.ResumeLayout(false);
            this.MnuZalvofen.PerformLayout();
            this.StaZalvofen.ResumeLayout(false);
            this.StaZalvofen.PerformLayout();
            this.PnlMenu.ResumeLayout(false);
            this.TabContainer.ResumeLayout(false);
            this.TabAdmin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvAdmin)).EndInit();
            this.TabCustomers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvCustomers)).EndInit();
            this.TabInvoices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvInvoices)).EndInit();
            this.PnlInvoice.ResumeLayout(false);
            this.PnlInvoice.PerformLayout();
            this.TabCosts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvCosts)).EndInit();
            this.TabReminders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvReminder)).EndInit();
            this.TabReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvReports)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MnuZalvofen;
        private System.Windows.Forms.StatusStrip StaZalvofen;
        private System.Windows.Forms.OpenFileDialog FileOpen;
        private System.Windows.Forms.SaveFileDialog FileSave;
        private System.Windows.Forms.ToolStripMenuItem MnuFile;
        private System.Windows.Forms.ToolStripMenuItem MnuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem MnuItemNew;
        private System.Windows.Forms.ToolStripSeparator MnuItemSeparator01;
        private System.Windows.Forms.ToolStripMenuItem MnuItemClose;
        private System.Windows.Forms.Panel PnlMenu;
        private System.Windows.Forms.Button Button8;
        private System.Windows.Forms.Button Button7;
        private System.Windows.Forms.Button Button6;
        private System.Windows.Forms.Button Button5;
        private System.Windows.Forms.Button Button4;
        private System.Windows.Forms.Button Button3;
        private System.Windows.Forms.Button Button2;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.TabControl TabContainer;
        private System.Windows.Forms.TabPage TabAdmin;
        private System.Windows.Forms.TabPage TabCustomers;
        private System.Windows.Forms.DataGridView DgvCustomers;
        private System.Windows.Forms.TabPage TabInvoices;
        private System.Windows.Forms.DataGridView DgvInvoices;
        private System.Windows.Forms.Panel PnlInvoice;
        private System.Windows.Forms.TabPage TabCosts;
        private System.Windows.Forms.DataGridView DgvCosts;
        private System.Windows.Forms.TabPage TabReports;
        private System.Windows.Forms.DataGridView DgvReports;
        private System.Windows.Forms.TabPage TabReminders;
        private System.Windows.Forms.DataGridView DgvReminder;
        private System.Windows.Forms.ToolStripStatusLabel StaZalvofenLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StaZalvofenLabel2;
        private System.Windows.Forms.DataGridView DgvAdmin;
        private System.Windows.Forms.Label LblInvoiceHeaderCustomer;
        private System.Windows.Forms.Label LblInvoiceHeaderAdmin;
        private System.Windows.Forms.Label LblInvoicePaid;
        private System.Windows.Forms.Label LblInvoiceTotal;
        private System.Windows.Forms.Label LblInvoiceTotalVatAmount;
        private System.Windows.Forms.Label LblInvoiceTotalAmount;
        private System.Windows.Forms.Label LblInvoiceTemplate;
        private System.Windows.Forms.Label LblInvoiceState;
        private System.Windows.Forms.Label LblInvoiceCustomer;
        private System.Windows.Forms.Label LblInvoiceDate;
        private System.Windows.Forms.ComboBox CmbInvoiceTemplate;
        private System.Windows.Forms.ComboBox CmbInvoiceState;
        private System.Windows.Forms.ComboBox CmbInvoiceCustomer;
        private System.Windows.Forms.DateTimePicker DatInvoice;
        private System.Windows.Forms.Label LblInvoiceNumber;
        private System.Windows.Forms.Label LblWarning;
        private System.Windows.Forms.Button ButtonPDF;
        private System.Windows.Forms.Button ButtonCopy;
        private System.Windows.Forms.Button ButtonCorrection;
        private System.Windows.Forms.ToolStripMenuItem MnuHelp;
        private System.Windows.Forms.ToolStripMenuItem MnuZalvofenHelp;
        private System.Windows.Forms.ToolStripSeparator MnuLineHelp;
        private System.Windows.Forms.ToolStripMenuItem MnuAbout;
    }
}
