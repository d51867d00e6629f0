/*
 * A small always-on-top tool window that edits the time range, amplitude range and line colour of
 * one chart in the owning Form1. The constructor reads the chart at index id from the Form1 arrays
 * and loads its limits into the spin boxes. Every value change, a reset or a colour pick goes
 * through refreshGraph. That method writes the limits back to the same chart object and asks Form1
 * to rebuild and redraw it. Time is shown at 1000 times the chart's X units.
 */
using polarTools;

using System.Drawing;
using System.Windows.Forms;

namespace filterHose
{
    public class tmGraphicControl : Form
    {
        private int id;

        private Form1 frm1;

        private DrawChart[] dcs;

        private PictureBox[] pbs;

        private decimal maxTime;

        private decimal maxAmp;

        /// <summary>
        /// Stays false while the spin boxes are set from code, so refreshGraph does nothing during
        /// that time.
        /// </summary>
        private bool safe2Go = false;

        public NumericUpDown nudMinAmp;

        public NumericUpDown nudMaxAmp;

        public Label label5;

        public NumericUpDown nud_t1;

        public NumericUpDown nud_t0;

        private Button btn_close;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private Button btn_default;

        public Label label1;

        private Button btn_Color;

        private ColorDialog colorDialog1;

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// mt sets the upper limit for time, and ma sets a symmetric amplitude range from -ma to
        /// ma.
        /// </summary>
        public tmGraphicControl(Form1 frm, int index, float mt, float ma)
        {
            this.InitializeComponent();
            this.frm1 = frm;
            this.id = index;
            this.maxTime = (decimal)mt;
            this.maxAmp = (decimal)ma;
            this.setupFormValues();
            this.safe2Go = true;
        }

        private void setupFormValues()
        {
            this.dcs = this.frm1.dcs;
            this.pbs = this.frm1.pbs;
            // Maximum is set before Value because NumericUpDown rejects a value outside its range;
            // for example, mt 0.5 allows up to 500.
            this.nud_t0.Maximum = (this.nud_t1.Maximum = this.maxTime * 1000);
            // An XMin of 0.1 shows as 100.
            this.nud_t0.Value = (decimal)this.dcs[this.id].XMin * 1000;
            this.nud_t1.Value = (decimal)this.dcs[this.id].XMax * 1000;
            this.nudMaxAmp.Maximum = (this.nudMinAmp.Maximum = this.maxAmp);
            this.nudMinAmp.Minimum = (this.nudMaxAmp.Minimum = -this.maxAmp);
            this.nudMaxAmp.Value = (decimal)this.dcs[this.id].Y1Max;
            this.nudMinAmp.Value = (decimal)this.dcs[this.id].Y1Min;
            // The step is a fifth of the amplitude range, so ma 2 gives steps of 0.4.
            this.nudMaxAmp.Increment = (this.nudMinAmp.Increment = this.maxAmp / 5);
            this.btn_Color.BackColor = this.dcs[this.id].Y1Color;
        }

        private void refreshGraph()
        {
            if (!this.safe2Go)
            {
                return;
            }
            // Equal limits would give a zero-width axis, so the chart is left as it is.
            if (this.nud_t0.Value == this.nud_t1.Value || this.nudMaxAmp.Value == this.nudMinAmp.Value)
            {
                return;
            }
            // Min and Max let either box hold the lower bound; t0 300 and t1 100 give XMin 0.1 and
            // XMax 0.3.
            this.dcs[this.id].XMin = (float)System.Math.Min(this.nud_t0.Value, this.nud_t1.Value) / 1000f;
            this.dcs[this.id].XMax = (float)System.Math.Max(this.nud_t0.Value, this.nud_t1.Value) / 1000f;
            this.dcs[this.id].Y1Max = (float)System.Math.Max(this.nudMaxAmp.Value, this.nudMinAmp.Value);
            this.dcs[this.id].Y1Min = (float)System.Math.Min(this.nudMaxAmp.Value, this.nudMinAmp.Value);
            this.frm1.updateMatrix_Time(this.id);
            this.frm1.Draw2Screen(this.id);
        }

        /// <summary>
        /// All four spin boxes share this handler.
        /// </summary>
        private void nud_t0_ValueChanged(object sender, System.EventArgs e)
        {
            this.refreshGraph();
        }

        private void btn_close_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        private void btn_default_Click(object sender, System.EventArgs e)
        {
            // Turning safe2Go off stops each of the four assignments from redrawing with
            // half-reset limits; a single refresh runs at the end.
            this.safe2Go = false;
            this.nud_t0.Value = 0;
            this.nud_t1.Value = this.nud_t1.Maximum;
            this.nudMaxAmp.Value = this.nudMaxAmp.Maximum;
            this.nudMinAmp.Value = this.nudMinAmp.Minimum;
            this.btn_Color.BackColor = (this.dcs[this.id].Y1Color = System.Drawing.Color.Blue);
            this.safe2Go = true;
            this.refreshGraph();
        }

        private void btn_Color_Click(object sender, System.EventArgs e)
        {
            // Cancel keeps the current colour and skips the redraw.
            if (System.Windows.Forms.DialogResult.Cancel == this.colorDialog1.ShowDialog())
            {
                return;
            }
            this.btn_Color.BackColor = (this.dcs[this.id].Y1Color = this.colorDialog1.Color);

            this.refreshGraph();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tmGraphicControl));
            this.nudMinAmp = new NumericUpDown();
            this.nudMaxAmp = new NumericUpDown();
            this.label5 = new Label();
            this.nud_t1 = new NumericUpDown();
            this.nud_t0 = new NumericUpDown();
            this.btn_close = new Button();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.btn_Color = new Button();
            this.label1 = new Label();
            this.btn_default = new Button();
            this.colorDialog1 = new ColorDialog();
            ((System.ComponentModel.ISupportInitialize)this.nudMinAmp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudMaxAmp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nud_t1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nud_t0).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // nudMinAmp
            // 
            this.nudMinAmp.BackColor = SystemColors.Window;
            this.nudMinAmp.DecimalPlaces = 3;
            this.nudMinAmp.ForeColor = SystemColors.WindowText;
            this.nudMinAmp.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            resources.ApplyResources(this.nudMinAmp, "nudMinAmp");
            this.nudMinAmp.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMinAmp.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.nudMinAmp.Name = "nudMinAmp";
            this.nudMinAmp.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.nudMinAmp.ValueChanged += new System.EventHandler(this.nud_t0_ValueChanged);
            // 
            // nudMaxAmp
            // 
            this.nudMaxAmp.BackColor = SystemColors.Window;
            this.nudMaxAmp.DecimalPlaces = 3;
            this.nudMaxAmp.ForeColor = SystemColors.WindowText;
            this.nudMaxAmp.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            resources.ApplyResources(this.nudMaxAmp, "nudMaxAmp");
            this.nudMaxAmp.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxAmp.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.nudMaxAmp.Name = "nudMaxAmp";
            this.nudMaxAmp.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxAmp.ValueChanged += new System.EventHandler(this.nud_t0_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nud_t1
            // 
            this.nud_t1.DecimalPlaces = 2;
            resources.ApplyResources(this.nud_t1, "nud_t1");
            this.nud_t1.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nud_t1.Name = "nud_t1";
            this.nud_t1.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.nud_t1.ValueChanged += new System.EventHandler(this.nud_t0_ValueChanged);
            // 
            // nud_t0
            // 
            this.nud_t0.DecimalPlaces = 2;
            resources.ApplyResources(this.nud_t0, "nud_t0");
            this.nud_t0.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nud_t0.Name = "nud_t0";
            this.nud_t0.ValueChanged += new System.EventHandler(this.nud_t0_ValueChanged);
            // 
            // btn_close
            // 
            resources.ApplyResources(this.btn_close, "btn_close");
            this.btn_close.Name = "btn_close";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nud_t0);
            this.groupBox1.Controls.Add(this.nud_t1);
            this.groupBox1.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_Color);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.nudMaxAmp);
            this.groupBox2.Controls.Add(this.nudMinAmp);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btn_Color
            // 
            this.btn_Color.Cursor = Cursors.Hand;
            resources.ApplyResources(this.btn_Color, "btn_Color");
            this.btn_Color.Name = "btn_Color";
            this.btn_Color.UseVisualStyleBackColor = true;
            this.btn_Color.Click += new System.EventHandler(this.btn_Color_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btn_default
            // 
            resources.ApplyResources(this.btn_default, "btn_default");
            this.btn_default.Name = "btn_default";
            this.btn_default.UseVisualStyleBackColor = true;
            this.btn_default.Click += new System.EventHandler(this.btn_default_Click);
            // 
            // tmGraphicControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_default);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_close);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "tmGraphicControl";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)this.nudMinAmp).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudMaxAmp).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nud_t1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nud_t0).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
