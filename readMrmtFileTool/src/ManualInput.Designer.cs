namespace readMrmtFileTool
{
    partial class ManualInput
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Freq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_mag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_phase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_removeEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_deleteContent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_unselectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_deleteSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_startOver = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_send = new System.Windows.Forms.Button();
            this.cb_fs = new System.Windows.Forms.ComboBox();
            this.cb_N = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_preview = new System.Windows.Forms.Button();
            this.dgv2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tb_frslt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rb_phsMin = new System.Windows.Forms.RadioButton();
            this.rb_phs0 = new System.Windows.Forms.RadioButton();
            this.gb_phaseOption = new System.Windows.Forms.GroupBox();
            this.cb_inputPhase = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_cubic = new System.Windows.Forms.RadioButton();
            this.rb_linear = new System.Windows.Forms.RadioButton();
            this.rb_quadratic = new System.Windows.Forms.RadioButton();
            this.cb_sprt_comma = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.gb_phaseOption.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv1
            // 
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_no,
            this.col_Freq,
            this.col_mag,
            this.col_phase});
            this.dgv1.ContextMenuStrip = this.contextMenuStrip1;
            this.dgv1.Location = new System.Drawing.Point(12, 12);
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv1.Size = new System.Drawing.Size(357, 356);
            this.dgv1.TabIndex = 0;
            this.dgv1.TabStop = false;
            // 
            // col_no
            // 
            this.col_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.col_no.DefaultCellStyle = dataGridViewCellStyle1;
            this.col_no.FillWeight = 20F;
            this.col_no.HeaderText = "n";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            // 
            // col_Freq
            // 
            this.col_Freq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_Freq.FillWeight = 20F;
            this.col_Freq.HeaderText = "Freq";
            this.col_Freq.Name = "col_Freq";
            this.col_Freq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_mag
            // 
            this.col_mag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_mag.FillWeight = 40F;
            this.col_mag.HeaderText = "Magnitude";
            this.col_mag.Name = "col_mag";
            this.col_mag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_phase
            // 
            this.col_phase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_phase.FillWeight = 40F;
            this.col_phase.HeaderText = "Phase";
            this.col_phase.Name = "col_phase";
            this.col_phase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_copy,
            this.tsmi_paste,
            this.tsmi_removeEmpty,
            this.tsmi_deleteContent,
            this.toolStripSeparator1,
            this.addRowsToolStripMenuItem,
            this.tsmi_unselectAll,
            this.tsmi_deleteSelection,
            this.tsmi_startOver});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(227, 186);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsmi_copy
            // 
            this.tsmi_copy.Name = "tsmi_copy";
            this.tsmi_copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmi_copy.Size = new System.Drawing.Size(226, 22);
            this.tsmi_copy.Text = "&Copy";
            this.tsmi_copy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // tsmi_paste
            // 
            this.tsmi_paste.Name = "tsmi_paste";
            this.tsmi_paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmi_paste.Size = new System.Drawing.Size(226, 22);
            this.tsmi_paste.Text = "Paste";
            this.tsmi_paste.Click += new System.EventHandler(this.pasteCtrlVToolStripMenuItem_Click);
            // 
            // tsmi_removeEmpty
            // 
            this.tsmi_removeEmpty.Name = "tsmi_removeEmpty";
            this.tsmi_removeEmpty.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.tsmi_removeEmpty.Size = new System.Drawing.Size(226, 22);
            this.tsmi_removeEmpty.Text = "Remove Empty Rows";
            this.tsmi_removeEmpty.Click += new System.EventHandler(this.tsmi_removeEmpty_Click);
            // 
            // tsmi_deleteContent
            // 
            this.tsmi_deleteContent.Name = "tsmi_deleteContent";
            this.tsmi_deleteContent.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmi_deleteContent.Size = new System.Drawing.Size(226, 22);
            this.tsmi_deleteContent.Text = "Delete Selected Content";
            this.tsmi_deleteContent.Click += new System.EventHandler(this.tsmi_deleteContent_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // addRowsToolStripMenuItem
            // 
            this.addRowsToolStripMenuItem.Name = "addRowsToolStripMenuItem";
            this.addRowsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addRowsToolStripMenuItem.Text = "Add Row";
            this.addRowsToolStripMenuItem.Click += new System.EventHandler(this.addRowsToolStripMenuItem_Click);
            // 
            // tsmi_unselectAll
            // 
            this.tsmi_unselectAll.Name = "tsmi_unselectAll";
            this.tsmi_unselectAll.Size = new System.Drawing.Size(226, 22);
            this.tsmi_unselectAll.Text = "Unselect All";
            this.tsmi_unselectAll.Click += new System.EventHandler(this.tsmi_unselectAll_Click);
            // 
            // tsmi_deleteSelection
            // 
            this.tsmi_deleteSelection.Name = "tsmi_deleteSelection";
            this.tsmi_deleteSelection.Size = new System.Drawing.Size(226, 22);
            this.tsmi_deleteSelection.Text = "Remove Selected Rows";
            this.tsmi_deleteSelection.Click += new System.EventHandler(this.tsmi_deleteSelection_Click);
            // 
            // tsmi_startOver
            // 
            this.tsmi_startOver.Name = "tsmi_startOver";
            this.tsmi_startOver.Size = new System.Drawing.Size(226, 22);
            this.tsmi_startOver.Text = "Remove All Rows";
            this.tsmi_startOver.Click += new System.EventHandler(this.tsmi_startOver_Click);
            // 
            // btn_send
            // 
            this.btn_send.Location = new System.Drawing.Point(794, 371);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(62, 23);
            this.btn_send.TabIndex = 13;
            this.btn_send.Text = "Send";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // cb_fs
            // 
            this.cb_fs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fs.FormattingEnabled = true;
            this.cb_fs.Items.AddRange(new object[] {
            "44100",
            "48000"});
            this.cb_fs.Location = new System.Drawing.Point(428, 46);
            this.cb_fs.Name = "cb_fs";
            this.cb_fs.Size = new System.Drawing.Size(60, 21);
            this.cb_fs.TabIndex = 2;
            this.cb_fs.SelectedIndexChanged += new System.EventHandler(this.cb_fs_SelectedIndexChanged);
            // 
            // cb_N
            // 
            this.cb_N.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_N.FormattingEnabled = true;
            this.cb_N.Location = new System.Drawing.Point(428, 17);
            this.cb_N.Name = "cb_N";
            this.cb_N.Size = new System.Drawing.Size(60, 21);
            this.cb_N.TabIndex = 1;
            this.cb_N.SelectedIndexChanged += new System.EventHandler(this.cb_N_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(373, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 115;
            this.label1.Text = "Target N";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(373, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 116;
            this.label2.Text = "Target fs";
            // 
            // btn_preview
            // 
            this.btn_preview.Location = new System.Drawing.Point(402, 308);
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.Size = new System.Drawing.Size(57, 40);
            this.btn_preview.TabIndex = 12;
            this.btn_preview.Text = "Convert=>";
            this.btn_preview.UseVisualStyleBackColor = true;
            this.btn_preview.Click += new System.EventHandler(this.btn_preview_Click);
            // 
            // dgv2
            // 
            this.dgv2.AllowUserToAddRows = false;
            this.dgv2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dgv2.ContextMenuStrip = this.contextMenuStrip2;
            this.dgv2.Location = new System.Drawing.Point(499, 12);
            this.dgv2.Name = "dgv2";
            this.dgv2.ReadOnly = true;
            this.dgv2.RowHeadersVisible = false;
            this.dgv2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv2.Size = new System.Drawing.Size(357, 356);
            this.dgv2.TabIndex = 118;
            this.dgv2.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.FillWeight = 20F;
            this.dataGridViewTextBoxColumn1.HeaderText = "n";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 20F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Freq";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 40F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Magnitude";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 40F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Phase";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(145, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem1.Text = "&Copy";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tb_frslt
            // 
            this.tb_frslt.Location = new System.Drawing.Point(442, 75);
            this.tb_frslt.Name = "tb_frslt";
            this.tb_frslt.ReadOnly = true;
            this.tb_frslt.Size = new System.Drawing.Size(46, 20);
            this.tb_frslt.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 120;
            this.label3.Text = "F Resolution";
            // 
            // rb_phsMin
            // 
            this.rb_phsMin.AutoSize = true;
            this.rb_phsMin.Location = new System.Drawing.Point(12, 16);
            this.rb_phsMin.Name = "rb_phsMin";
            this.rb_phsMin.Size = new System.Drawing.Size(81, 17);
            this.rb_phsMin.TabIndex = 10;
            this.rb_phsMin.TabStop = true;
            this.rb_phsMin.Text = "Phase=Min.";
            this.rb_phsMin.UseVisualStyleBackColor = true;
            // 
            // rb_phs0
            // 
            this.rb_phs0.AutoSize = true;
            this.rb_phs0.Checked = true;
            this.rb_phs0.Location = new System.Drawing.Point(12, 33);
            this.rb_phs0.Name = "rb_phs0";
            this.rb_phs0.Size = new System.Drawing.Size(67, 17);
            this.rb_phs0.TabIndex = 11;
            this.rb_phs0.TabStop = true;
            this.rb_phs0.Text = "Phase=0";
            this.rb_phs0.UseVisualStyleBackColor = true;
            // 
            // gb_phaseOption
            // 
            this.gb_phaseOption.Controls.Add(this.rb_phsMin);
            this.gb_phaseOption.Controls.Add(this.rb_phs0);
            this.gb_phaseOption.Location = new System.Drawing.Point(377, 212);
            this.gb_phaseOption.Name = "gb_phaseOption";
            this.gb_phaseOption.Size = new System.Drawing.Size(111, 60);
            this.gb_phaseOption.TabIndex = 9;
            this.gb_phaseOption.TabStop = false;
            this.gb_phaseOption.Text = "Phase Option";
            this.gb_phaseOption.Visible = false;
            // 
            // cb_inputPhase
            // 
            this.cb_inputPhase.AutoSize = true;
            this.cb_inputPhase.Checked = true;
            this.cb_inputPhase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_inputPhase.Location = new System.Drawing.Point(376, 189);
            this.cb_inputPhase.Name = "cb_inputPhase";
            this.cb_inputPhase.Size = new System.Drawing.Size(105, 17);
            this.cb_inputPhase.TabIndex = 8;
            this.cb_inputPhase.Text = "Use Input Phase";
            this.cb_inputPhase.UseVisualStyleBackColor = true;
            this.cb_inputPhase.CheckedChanged += new System.EventHandler(this.cb_inputPhase_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_cubic);
            this.groupBox1.Controls.Add(this.rb_linear);
            this.groupBox1.Controls.Add(this.rb_quadratic);
            this.groupBox1.Location = new System.Drawing.Point(376, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(112, 78);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Interpolation";
            // 
            // rb_cubic
            // 
            this.rb_cubic.AutoSize = true;
            this.rb_cubic.Location = new System.Drawing.Point(12, 53);
            this.rb_cubic.Name = "rb_cubic";
            this.rb_cubic.Size = new System.Drawing.Size(52, 17);
            this.rb_cubic.TabIndex = 7;
            this.rb_cubic.TabStop = true;
            this.rb_cubic.Text = "Cubic";
            this.rb_cubic.UseVisualStyleBackColor = true;
            // 
            // rb_linear
            // 
            this.rb_linear.AutoSize = true;
            this.rb_linear.BackColor = System.Drawing.SystemColors.Control;
            this.rb_linear.Location = new System.Drawing.Point(12, 19);
            this.rb_linear.Name = "rb_linear";
            this.rb_linear.Size = new System.Drawing.Size(54, 17);
            this.rb_linear.TabIndex = 5;
            this.rb_linear.TabStop = true;
            this.rb_linear.Text = "Linear";
            this.rb_linear.UseVisualStyleBackColor = false;
            // 
            // rb_quadratic
            // 
            this.rb_quadratic.AutoSize = true;
            this.rb_quadratic.Checked = true;
            this.rb_quadratic.Location = new System.Drawing.Point(12, 36);
            this.rb_quadratic.Name = "rb_quadratic";
            this.rb_quadratic.Size = new System.Drawing.Size(71, 17);
            this.rb_quadratic.TabIndex = 6;
            this.rb_quadratic.TabStop = true;
            this.rb_quadratic.Text = "Quadratic";
            this.rb_quadratic.UseVisualStyleBackColor = true;
            // 
            // cb_sprt_comma
            // 
            this.cb_sprt_comma.AutoSize = true;
            this.cb_sprt_comma.Location = new System.Drawing.Point(12, 374);
            this.cb_sprt_comma.Name = "cb_sprt_comma";
            this.cb_sprt_comma.Size = new System.Drawing.Size(158, 17);
            this.cb_sprt_comma.TabIndex = 4;
            this.cb_sprt_comma.TabStop = false;
            this.cb_sprt_comma.Text = "Use Comma (,) as Separator";
            this.cb_sprt_comma.UseVisualStyleBackColor = true;
            // 
            // ManualInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 403);
            this.Controls.Add(this.cb_sprt_comma);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cb_inputPhase);
            this.Controls.Add(this.gb_phaseOption);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_frslt);
            this.Controls.Add(this.dgv2);
            this.Controls.Add(this.btn_preview);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_N);
            this.Controls.Add(this.cb_fs);
            this.Controls.Add(this.btn_send);
            this.Controls.Add(this.dgv1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ManualInput";
            this.Text = "Manual Input";
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.gb_phaseOption.ResumeLayout(false);
            this.gb_phaseOption.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_copy;
        private System.Windows.Forms.ToolStripMenuItem tsmi_paste;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Freq;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_mag;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_phase;
        private System.Windows.Forms.ToolStripMenuItem tsmi_unselectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmi_deleteSelection;
        private System.Windows.Forms.ToolStripMenuItem tsmi_startOver;
        private System.Windows.Forms.ToolStripMenuItem addRowsToolStripMenuItem;
        private System.Windows.Forms.Button btn_send;
        private System.Windows.Forms.ComboBox cb_fs;
        private System.Windows.Forms.ComboBox cb_N;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_preview;
        private System.Windows.Forms.DataGridView dgv2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.TextBox tb_frslt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rb_phsMin;
        private System.Windows.Forms.RadioButton rb_phs0;
        private System.Windows.Forms.GroupBox gb_phaseOption;
        private System.Windows.Forms.CheckBox cb_inputPhase;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rb_linear;
        private System.Windows.Forms.RadioButton rb_quadratic;
        private System.Windows.Forms.RadioButton rb_cubic;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.CheckBox cb_sprt_comma;
        private System.Windows.Forms.ToolStripMenuItem tsmi_deleteContent;
        private System.Windows.Forms.ToolStripMenuItem tsmi_removeEmpty;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.DataGridView dgv1;
    }
}
