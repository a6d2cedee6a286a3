namespace F11temp
{
    partial class frmMainIFS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSpliceMode = new System.Windows.Forms.TabPage();
            this.dgvSpliceMode = new System.Windows.Forms.DataGridView();
            this.tabSpliceTemp = new System.Windows.Forms.TabPage();
            this.dgvSpliceTemp = new System.Windows.Forms.DataGridView();
            this.tabOption = new System.Windows.Forms.TabPage();
            this.dgvOption = new System.Windows.Forms.DataGridView();
            this.tabMachine = new System.Windows.Forms.TabPage();
            this.dgvMachine = new System.Windows.Forms.DataGridView();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSpliceMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpliceMode)).BeginInit();
            this.tabSpliceTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpliceTemp)).BeginInit();
            this.tabOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOption)).BeginInit();
            this.tabMachine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMachine)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Text = "&Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSpliceMode);
            this.tabControl1.Controls.Add(this.tabSpliceTemp);
            this.tabControl1.Controls.Add(this.tabOption);
            this.tabControl1.Controls.Add(this.tabMachine);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(984, 615);
            this.tabControl1.TabIndex = 1;
            // 
            // tabSpliceMode
            // 
            this.tabSpliceMode.Controls.Add(this.dgvSpliceMode);
            this.tabSpliceMode.Name = "tabSpliceMode";
            this.tabSpliceMode.Text = "Splice Mode";
            // 
            // dgvSpliceMode
            // 
            this.dgvSpliceMode.AllowUserToAddRows = false;
            this.dgvSpliceMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSpliceMode.Name = "dgvSpliceMode";
            this.dgvSpliceMode.RowHeadersWidth = 220;
            for (int i = 0; i < SP_MODE_MAX_COL; i++)
                this.dgvSpliceMode.Columns.Add("colMode" + i, "Mode " + (i + 1));
            // 
            // tabSpliceTemp
            // 
            this.tabSpliceTemp.Controls.Add(this.dgvSpliceTemp);
            this.tabSpliceTemp.Name = "tabSpliceTemp";
            this.tabSpliceTemp.Text = "Splice Template";
            // 
            // dgvSpliceTemp
            // 
            this.dgvSpliceTemp.AllowUserToAddRows = false;
            this.dgvSpliceTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSpliceTemp.Name = "dgvSpliceTemp";
            this.dgvSpliceTemp.RowHeadersWidth = 220;
            for (int i = 0; i < SP_TEMP_MAX_COL; i++)
                this.dgvSpliceTemp.Columns.Add("colTemp" + i, "Template " + (i + 1));
            // 
            // tabOption
            // 
            this.tabOption.Controls.Add(this.dgvOption);
            this.tabOption.Name = "tabOption";
            this.tabOption.Text = "Splice Option";
            // 
            // dgvOption
            // 
            this.dgvOption.AllowUserToAddRows = false;
            this.dgvOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOption.Name = "dgvOption";
            this.dgvOption.RowHeadersWidth = 260;
            this.dgvOption.Columns.Add("colOption", "Value");
            // 
            // tabMachine
            // 
            this.tabMachine.Controls.Add(this.dgvMachine);
            this.tabMachine.Name = "tabMachine";
            this.tabMachine.Text = "Machine";
            // 
            // dgvMachine
            // 
            this.dgvMachine.AllowUserToAddRows = false;
            this.dgvMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMachine.Name = "dgvMachine";
            this.dgvMachine.RowHeadersWidth = 260;
            this.dgvMachine.Columns.Add("colMachine", "Value");
            // 
            // frmMainIFS
            // 
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMainIFS";
            this.Text = "Splicer Parameters";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabSpliceMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpliceMode)).EndInit();
            this.tabSpliceTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpliceTemp)).EndInit();
            this.tabOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOption)).EndInit();
            this.tabMachine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMachine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSpliceMode;
        internal System.Windows.Forms.DataGridView dgvSpliceMode;
        private System.Windows.Forms.TabPage tabSpliceTemp;
        internal System.Windows.Forms.DataGridView dgvSpliceTemp;
        private System.Windows.Forms.TabPage tabOption;
        internal System.Windows.Forms.DataGridView dgvOption;
        private System.Windows.Forms.TabPage tabMachine;
        internal System.Windows.Forms.DataGridView dgvMachine;
    }
}
