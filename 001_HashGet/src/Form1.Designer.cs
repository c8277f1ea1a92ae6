namespace HashGet
{
    partial class Form1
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            filePropMenu = new System.Windows.Forms.ContextMenuStrip();
            propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            deleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnAddFiles = new System.Windows.Forms.Button();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            btnClear = new System.Windows.Forms.Button();
            bgWorker = new System.ComponentModel.BackgroundWorker();
            md5Field = new System.Windows.Forms.TextBox();
            md5FieldTwo = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnCopy = new System.Windows.Forms.Button();
            pasteBtn = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            processingBar = new System.Windows.Forms.ToolStripProgressBar();
            statusLbl = new System.Windows.Forms.ToolStripStatusLabel();
            listView1 = new ListViewEx();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            filePropMenu.SuspendLayout();
            groupBox1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // filePropMenu
            // 
            filePropMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { propertiesToolStripMenuItem, toolStripMenuItem1, deleteItemToolStripMenuItem });
            filePropMenu.Name = "filePropMenu";
            filePropMenu.Size = new System.Drawing.Size(148, 54);
            filePropMenu.Opening += filePropMenu_Opening;
            // 
            // propertiesToolStripMenuItem
            // 
            propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            propertiesToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            propertiesToolStripMenuItem.Text = "Properties";
            propertiesToolStripMenuItem.Click += propertiesToolStripMenuItem_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(144, 6);
            // 
            // deleteItemToolStripMenuItem
            // 
            deleteItemToolStripMenuItem.Name = "deleteItemToolStripMenuItem";
            deleteItemToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            deleteItemToolStripMenuItem.Text = "Delete item(s)";
            deleteItemToolStripMenuItem.Click += deleteItemToolStripMenuItem_Click;
            // 
            // btnAddFiles
            // 
            btnAddFiles.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnAddFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            btnAddFiles.Image = (System.Drawing.Image)resources.GetObject("btnAddFiles.Image");
            btnAddFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnAddFiles.Location = new System.Drawing.Point(312, 224);
            btnAddFiles.Name = "btnAddFiles";
            btnAddFiles.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnAddFiles.Size = new System.Drawing.Size(103, 24);
            btnAddFiles.TabIndex = 3;
            btnAddFiles.Text = "Add files";
            btnAddFiles.UseVisualStyleBackColor = true;
            btnAddFiles.Click += btnAddFiles_Click;
            // 
            // openFileDialog1
            // 
            openFileDialog1.Multiselect = true;
            // 
            // btnClear
            // 
            btnClear.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnClear.Enabled = false;
            btnClear.Image = (System.Drawing.Image)resources.GetObject("btnClear.Image");
            btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClear.Location = new System.Drawing.Point(312, 248);
            btnClear.Name = "btnClear";
            btnClear.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnClear.Size = new System.Drawing.Size(103, 24);
            btnClear.TabIndex = 2;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // bgWorker
            // 
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            // 
            // md5Field
            // 
            md5Field.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            md5Field.Location = new System.Drawing.Point(15, 17);
            md5Field.Name = "md5Field";
            md5Field.ReadOnly = true;
            md5Field.Size = new System.Drawing.Size(241, 20);
            md5Field.TabIndex = 1;
            md5Field.MouseDown += md5Field_MouseDown;
            // 
            // md5FieldTwo
            // 
            md5FieldTwo.AllowDrop = true;
            md5FieldTwo.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            md5FieldTwo.Location = new System.Drawing.Point(15, 43);
            md5FieldTwo.Name = "md5FieldTwo";
            md5FieldTwo.Size = new System.Drawing.Size(241, 20);
            md5FieldTwo.TabIndex = 5;
            md5FieldTwo.TextChanged += md5FieldTwo_TextChanged;
            md5FieldTwo.DragDrop += md5FieldTwo_DragDrop;
            md5FieldTwo.DragEnter += md5FieldTwo_DragEnter;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            groupBox1.Controls.Add(btnCopy);
            groupBox1.Controls.Add(pasteBtn);
            groupBox1.Controls.Add(md5Field);
            groupBox1.Controls.Add(md5FieldTwo);
            groupBox1.Location = new System.Drawing.Point(12, 221);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(294, 73);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Compare MD5 Hashes";
            // 
            // btnCopy
            // 
            btnCopy.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnCopy.Image = (System.Drawing.Image)resources.GetObject("btnCopy.Image");
            btnCopy.Location = new System.Drawing.Point(260, 14);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(24, 24);
            btnCopy.TabIndex = 7;
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            // 
            // pasteBtn
            // 
            pasteBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            pasteBtn.Image = (System.Drawing.Image)resources.GetObject("pasteBtn.Image");
            pasteBtn.Location = new System.Drawing.Point(260, 41);
            pasteBtn.Name = "pasteBtn";
            pasteBtn.Size = new System.Drawing.Size(24, 24);
            pasteBtn.TabIndex = 6;
            pasteBtn.UseVisualStyleBackColor = true;
            pasteBtn.Click += pasteBtn_Click;
            // 
            // btnExport
            // 
            btnExport.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnExport.Enabled = false;
            btnExport.Image = (System.Drawing.Image)resources.GetObject("btnExport.Image");
            btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnExport.Location = new System.Drawing.Point(312, 272);
            btnExport.Name = "btnExport";
            btnExport.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            btnExport.Size = new System.Drawing.Size(103, 24);
            btnExport.TabIndex = 7;
            btnExport.Text = "Export list";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            // 
            // linkLabel1
            // 
            linkLabel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            linkLabel1.AutoSize = true;
            linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            linkLabel1.Location = new System.Drawing.Point(386, 297);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(41, 12);
            linkLabel1.TabIndex = 8;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "About ...";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { processingBar, statusLbl });
            statusStrip1.Location = new System.Drawing.Point(0, 311);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(428, 22);
            statusStrip1.TabIndex = 9;
            statusStrip1.Text = "statusStrip1";
            // 
            // processingBar
            // 
            processingBar.Name = "processingBar";
            processingBar.Size = new System.Drawing.Size(100, 16);
            processingBar.Visible = false;
            // 
            // statusLbl
            // 
            statusLbl.Name = "statusLbl";
            statusLbl.Size = new System.Drawing.Size(45, 17);
            statusLbl.Text = "0 items";
            // 
            // listView1
            // 
            listView1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
            listView1.ContextMenuStrip = filePropMenu;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            listView1.HideSelection = false;
            listView1.Location = new System.Drawing.Point(12, 12);
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(403, 199);
            listView1.TabIndex = 0;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = System.Windows.Forms.View.Details;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            listView1.DoubleClick += listView1_DoubleClick;
            listView1.KeyUp += listView1_KeyUp;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "File";
            columnHeader1.Width = 145;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "MD5";
            columnHeader2.Width = 208;
            // 
            // Form1
            // 
            AllowDrop = true;
            ClientSize = new System.Drawing.Size(428, 333);
            Controls.Add(btnExport);
            Controls.Add(linkLabel1);
            Controls.Add(groupBox1);
            Controls.Add(btnAddFiles);
            Controls.Add(btnClear);
            Controls.Add(listView1);
            Controls.Add(statusStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "HashGet ";
            Shown += Form1_Shown;
            DragDrop += Form1_DragDrop;
            DragEnter += Form1_DragEnter;
            filePropMenu.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private ListViewEx listView1;
        private System.Windows.Forms.TextBox md5Field;
        private System.Windows.Forms.ContextMenuStrip filePropMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.TextBox md5FieldTwo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLbl;
        private System.Windows.Forms.ToolStripProgressBar processingBar;
        private System.Windows.Forms.Button pasteBtn;
        private System.Windows.Forms.Button btnCopy;
    }
}
