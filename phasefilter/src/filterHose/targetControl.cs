/*
 * A dialog for editing target-range display settings held on Form1. The constructor copies Form1's
 * values into the controls, then every checkbox and spinner change goes through one handler. That
 * handler writes all the settings back and redraws graph 1. OK only sets the dialog result.
 */
using System;
using System.Windows.Forms;

namespace filterHose
{
    public class targetControl : Form
    {
        private Form1 frm1;
        public NumericUpDown nud_level;
        private Label label1;
        private CheckBox cbx_show;
        public NumericUpDown nud_f0;
        public Label label3;
        public NumericUpDown nud_f1;
        public Label label5;
        public NumericUpDown nud_range;
        private Button btn_OK;
        private Label label2;
        private CheckBox cbx_showPhase;
        /// <summary>
        /// Stays false while the constructor fills the controls, so the ValueChanged events this
        /// raises do not write half-loaded values back to Form1.
        /// </summary>
        private bool safe2Go = false;
        private System.ComponentModel.IContainer components = null;

        public targetControl(Form1 frm)
        {
            InitializeComponent();
            frm1 = frm;
            setupFormValues();
            safe2Go = true;
        }

        private void setupFormValues()
        {
            cbx_show.Checked = frm1.showTargetRange;
            cbx_showPhase.Checked = frm1.dcs[1].showY2;
            nud_level.Value = (decimal)frm1.targetLevel;
            // The maximum is set before the values because NumericUpDown throws when Value is
            // above Maximum. This means a stored frequency above fs/2 also throws.
            nud_f0.Maximum = nud_f1.Maximum = (decimal)frm1.fs / 2;
            nud_f0.Value = (decimal)frm1.targetf0;
            nud_f1.Value = (decimal)frm1.targetf1;
            nud_range.Value = (decimal)frm1.targetRange;
            complexTool.cplxN.SetNudIncrement(nud_f0, nud_f1);
        }

        private void cbx_show_CheckedChanged(object sender, EventArgs e)
        {
            if (!safe2Go) return;
            frm1.showTargetRange = cbx_show.Checked;
            frm1.dcs[1].showY2 = cbx_showPhase.Checked;
            frm1.targetLevel = (float)nud_level.Value;
            // Min and max let the two spinners be in either order, so f0=5000 and f1=1000 store
            // 1000 and 5000.
            frm1.targetf0 = (float)Math.Min(nud_f0.Value, nud_f1.Value);
            frm1.targetf1 = (float)Math.Max(nud_f0.Value, nud_f1.Value);
            frm1.targetRange = (float)nud_range.Value;
            frm1.prepareGraphData(new int[] { 1 });
            complexTool.cplxN.SetNudIncrement(nud_f0, nud_f1);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(targetControl));
            this.nud_level = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cbx_show = new System.Windows.Forms.CheckBox();
            this.nud_f0 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nud_f1 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nud_range = new System.Windows.Forms.NumericUpDown();
            this.btn_OK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbx_showPhase = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nud_level)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_f0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_f1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_range)).BeginInit();
            this.SuspendLayout();
            // 
            // nud_level
            // 
            this.nud_level.DecimalPlaces = 1;
            resources.ApplyResources(this.nud_level, "nud_level");
            this.nud_level.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nud_level.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nud_level.Name = "nud_level";
            this.nud_level.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nud_level.ValueChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbx_show
            // 
            resources.ApplyResources(this.cbx_show, "cbx_show");
            this.cbx_show.Name = "cbx_show";
            this.cbx_show.UseVisualStyleBackColor = true;
            this.cbx_show.CheckedChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // nud_f0
            // 
            this.nud_f0.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.nud_f0, "nud_f0");
            this.nud_f0.Maximum = new decimal(new int[] {
            48000,
            0,
            0,
            0});
            this.nud_f0.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nud_f0.Name = "nud_f0";
            this.nud_f0.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nud_f0.ValueChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // nud_f1
            // 
            this.nud_f1.Increment = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            resources.ApplyResources(this.nud_f1, "nud_f1");
            this.nud_f1.Maximum = new decimal(new int[] {
            48000,
            0,
            0,
            0});
            this.nud_f1.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nud_f1.Name = "nud_f1";
            this.nud_f1.Value = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.nud_f1.ValueChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nud_range
            // 
            this.nud_range.DecimalPlaces = 1;
            this.nud_range.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.nud_range, "nud_range");
            this.nud_range.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nud_range.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_range.Name = "nud_range";
            this.nud_range.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nud_range.ValueChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbx_showPhase
            // 
            resources.ApplyResources(this.cbx_showPhase, "cbx_showPhase");
            this.cbx_showPhase.Name = "cbx_showPhase";
            this.cbx_showPhase.UseVisualStyleBackColor = true;
            this.cbx_showPhase.CheckedChanged += new System.EventHandler(this.cbx_show_CheckedChanged);
            // 
            // targetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbx_showPhase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.nud_range);
            this.Controls.Add(this.nud_f0);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nud_f1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbx_show);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nud_level);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "targetControl";
            ((System.ComponentModel.ISupportInitialize)(this.nud_level)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_f0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_f1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_range)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
