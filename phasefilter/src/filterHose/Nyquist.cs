/*
 * Shows a Nyquist plot of one frequency-response series owned by the main form, either on linear
 * real/imaginary axes in pascals or as a polar chart in dB. The constructor copies sample rate,
 * FFT size, series data, frequency window and colours from the parent's chart with index id,
 * builds two chart objects, sizes their axes from the data and computes their transform matrices.
 * Every redraw paints a new metafile through the chart picked by the radio buttons; export either
 * saves that image as PNG or repaints into an EMF file. Value-change handlers on the numeric
 * controls act only when the control has focus, so code can set them without starting redraws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Diagnostics;

namespace filterHose {
    /// <summary>
    /// The parent form owns the data and reopens or refreshes this window through its nyqs array
    /// and SyncWithFR.
    /// </summary>
    public class Nyquist : Form {
        private Form1 frm1;
        /// <summary>
        /// Two chart objects are kept so switching between pascal and dB keeps each one's own axis
        /// range; setupDrawChart replaces both.
        /// </summary>
        polarTools.DrawChart dcPascal = new polarTools.DrawChart();
        polarTools.DrawChart dcdB = new polarTools.DrawChart();
        /// <summary>
        /// Series shared with the parent; PointArray row 0 holds log10 frequency in X and dB in Y,
        /// rows 1 and 2 hold phases in Y, and row 3 holds the X/Y pair plotted on the pascal axes.
        /// </summary>
        polarTools.DataSeries ds;
        int fs;
        int N;
        int id;
        float freqMin, freqMax;
        /// <summary>
        /// Same 500x500 size as pb_Nyq; it is both chart rectangles and the EMF export bounds.
        /// </summary>
        private Rectangle imageSize = new Rectangle(0, 0, 500, 500);
        Color MagColor, PhsColor;

        public double trigonometricFreq = 1000;
        private double r0 = 2e-5;

        /// <summary>
        /// Bins below this frequency are left out of auto-scaling and passed to the chart as the
        /// lower drawing limit.
        /// </summary>
        private double FreqLowerLimit = 10;

        private System.ComponentModel.IContainer components = null;

        private PictureBox pb_Nyq;
        private CheckBox cb_displayAllNyquist;
        private CheckBox cb_trigonometricShowLine;
        public NumericUpDown nud_trigonometricFreq;
        private Label lb_trigono;
        private CheckBox cb_smoothLine;
        private Button btn_nyqColor;
        public NumericUpDown nudMaxPa;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private SaveFileDialog saveFileDialog_Pic;
        private Panel panel_pascal;
        private Panel panel_dB;
        private RadioButton rb_dB;
        private RadioButton rb_pascal;
        private Button btn_exportGraph;
        private Panel panel1;
        public Label label4;
        public Label label3;
        public Label label5;
        public NumericUpDown nudMaxMag;
        public NumericUpDown nudMinMag;
        public NumericUpDown nud_interval;
        public Label lb_freqRes;
        private Button btn_autoScale;
        public CheckBox cb_minPhase;
        public Label lb_HzPerClick;
        private Label label2;
        private PictureBox pictureBox1;

        // Release unmanaged resources. If disposing is false,
        // only the following code is executed.
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Nyquist));
            this.pb_Nyq = new System.Windows.Forms.PictureBox();
            this.cb_displayAllNyquist = new System.Windows.Forms.CheckBox();
            this.btn_exportGraph = new System.Windows.Forms.Button();
            this.rb_pascal = new System.Windows.Forms.RadioButton();
            this.panel_dB = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.nudMaxMag = new System.Windows.Forms.NumericUpDown();
            this.nudMinMag = new System.Windows.Forms.NumericUpDown();
            this.rb_dB = new System.Windows.Forms.RadioButton();
            this.btn_nyqColor = new System.Windows.Forms.Button();
            this.panel_pascal = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.nudMaxPa = new System.Windows.Forms.NumericUpDown();
            this.cb_smoothLine = new System.Windows.Forms.CheckBox();
            this.cb_trigonometricShowLine = new System.Windows.Forms.CheckBox();
            this.nud_trigonometricFreq = new System.Windows.Forms.NumericUpDown();
            this.lb_trigono = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.saveFileDialog_Pic = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_HzPerClick = new System.Windows.Forms.Label();
            this.cb_minPhase = new System.Windows.Forms.CheckBox();
            this.btn_autoScale = new System.Windows.Forms.Button();
            this.lb_freqRes = new System.Windows.Forms.Label();
            this.nud_interval = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Nyq)).BeginInit();
            this.panel_dB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinMag)).BeginInit();
            this.panel_pascal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_trigonometricFreq)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_interval)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_Nyq
            // 
            this.pb_Nyq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_Nyq.BackColor = System.Drawing.Color.White;
            this.pb_Nyq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_Nyq.Location = new System.Drawing.Point(12, 12);
            this.pb_Nyq.Name = "pb_Nyq";
            this.pb_Nyq.Size = new System.Drawing.Size(500, 500);
            this.pb_Nyq.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Nyq.TabIndex = 1;
            this.pb_Nyq.TabStop = false;
            this.pb_Nyq.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pb_Nyq_MouseDoubleClick);
            // 
            // cb_displayAllNyquist
            // 
            this.cb_displayAllNyquist.AutoSize = true;
            this.cb_displayAllNyquist.Checked = true;
            this.cb_displayAllNyquist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_displayAllNyquist.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_displayAllNyquist.Location = new System.Drawing.Point(385, 36);
            this.cb_displayAllNyquist.Name = "cb_displayAllNyquist";
            this.cb_displayAllNyquist.Size = new System.Drawing.Size(91, 17);
            this.cb_displayAllNyquist.TabIndex = 102;
            this.cb_displayAllNyquist.Text = "Show All Freq";
            this.cb_displayAllNyquist.UseVisualStyleBackColor = true;
            this.cb_displayAllNyquist.CheckedChanged += new System.EventHandler(this.cb_displayAllNyquist_CheckedChanged);
            // 
            // btn_exportGraph
            // 
            this.btn_exportGraph.Location = new System.Drawing.Point(407, 6);
            this.btn_exportGraph.Name = "btn_exportGraph";
            this.btn_exportGraph.Size = new System.Drawing.Size(85, 23);
            this.btn_exportGraph.TabIndex = 105;
            this.btn_exportGraph.Text = "Export Graph";
            this.btn_exportGraph.UseVisualStyleBackColor = true;
            this.btn_exportGraph.Click += new System.EventHandler(this.btn_exportGraph_Click);
            // 
            // rb_pascal
            // 
            this.rb_pascal.AutoSize = true;
            this.rb_pascal.Checked = true;
            this.rb_pascal.Location = new System.Drawing.Point(177, 9);
            this.rb_pascal.Name = "rb_pascal";
            this.rb_pascal.Size = new System.Drawing.Size(57, 17);
            this.rb_pascal.TabIndex = 106;
            this.rb_pascal.TabStop = true;
            this.rb_pascal.Text = "Pascal";
            this.rb_pascal.UseVisualStyleBackColor = true;
            this.rb_pascal.CheckedChanged += new System.EventHandler(this.rb_pascal_CheckedChanged);
            // 
            // panel_dB
            // 
            this.panel_dB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_dB.Controls.Add(this.label5);
            this.panel_dB.Controls.Add(this.nudMaxMag);
            this.panel_dB.Controls.Add(this.nudMinMag);
            this.panel_dB.Location = new System.Drawing.Point(132, 63);
            this.panel_dB.Name = "panel_dB";
            this.panel_dB.Size = new System.Drawing.Size(168, 30);
            this.panel_dB.TabIndex = 104;
            this.panel_dB.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(76, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "to";
            // 
            // nudMaxMag
            // 
            this.nudMaxMag.BackColor = System.Drawing.SystemColors.Window;
            this.nudMaxMag.DecimalPlaces = 1;
            this.nudMaxMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nudMaxMag.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudMaxMag.Location = new System.Drawing.Point(101, 5);
            this.nudMaxMag.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudMaxMag.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudMaxMag.Name = "nudMaxMag";
            this.nudMaxMag.Size = new System.Drawing.Size(55, 20);
            this.nudMaxMag.TabIndex = 75;
            this.nudMaxMag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxMag.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudMaxMag.ValueChanged += new System.EventHandler(this.nudMinMag_ValueChanged);
            // 
            // nudMinMag
            // 
            this.nudMinMag.BackColor = System.Drawing.SystemColors.Window;
            this.nudMinMag.DecimalPlaces = 1;
            this.nudMinMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.nudMinMag.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudMinMag.Location = new System.Drawing.Point(7, 5);
            this.nudMinMag.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudMinMag.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.nudMinMag.Name = "nudMinMag";
            this.nudMinMag.Size = new System.Drawing.Size(55, 20);
            this.nudMinMag.TabIndex = 74;
            this.nudMinMag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMinMag.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudMinMag.ValueChanged += new System.EventHandler(this.nudMinMag_ValueChanged);
            // 
            // rb_dB
            // 
            this.rb_dB.AutoSize = true;
            this.rb_dB.Location = new System.Drawing.Point(253, 9);
            this.rb_dB.Name = "rb_dB";
            this.rb_dB.Size = new System.Drawing.Size(38, 17);
            this.rb_dB.TabIndex = 105;
            this.rb_dB.Text = "dB";
            this.rb_dB.UseVisualStyleBackColor = true;
            // 
            // btn_nyqColor
            // 
            this.btn_nyqColor.BackColor = System.Drawing.Color.Blue;
            this.btn_nyqColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_nyqColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_nyqColor.Location = new System.Drawing.Point(316, 7);
            this.btn_nyqColor.Name = "btn_nyqColor";
            this.btn_nyqColor.Size = new System.Drawing.Size(20, 20);
            this.btn_nyqColor.TabIndex = 73;
            this.btn_nyqColor.UseVisualStyleBackColor = false;
            this.btn_nyqColor.Click += new System.EventHandler(this.btn_nyqColor_Click);
            // 
            // panel_pascal
            // 
            this.panel_pascal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_pascal.Controls.Add(this.label3);
            this.panel_pascal.Controls.Add(this.nudMaxPa);
            this.panel_pascal.Location = new System.Drawing.Point(172, 29);
            this.panel_pascal.Name = "panel_pascal";
            this.panel_pascal.Size = new System.Drawing.Size(168, 30);
            this.panel_pascal.TabIndex = 74;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(46, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 74;
            this.label3.Text = "0        to";
            // 
            // nudMaxPa
            // 
            this.nudMaxPa.DecimalPlaces = 1;
            this.nudMaxPa.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudMaxPa.Location = new System.Drawing.Point(101, 5);
            this.nudMaxPa.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.nudMaxPa.Name = "nudMaxPa";
            this.nudMaxPa.Size = new System.Drawing.Size(55, 20);
            this.nudMaxPa.TabIndex = 3;
            this.nudMaxPa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxPa.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxPa.ValueChanged += new System.EventHandler(this.nudMaxPa_ValueChanged);
            // 
            // cb_smoothLine
            // 
            this.cb_smoothLine.AutoSize = true;
            this.cb_smoothLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_smoothLine.Location = new System.Drawing.Point(385, 57);
            this.cb_smoothLine.Name = "cb_smoothLine";
            this.cb_smoothLine.Size = new System.Drawing.Size(107, 17);
            this.cb_smoothLine.TabIndex = 104;
            this.cb_smoothLine.Text = "Use Smooth Line";
            this.cb_smoothLine.UseVisualStyleBackColor = true;
            this.cb_smoothLine.CheckedChanged += new System.EventHandler(this.cb_smoothLine_CheckedChanged);
            // 
            // cb_trigonometricShowLine
            // 
            this.cb_trigonometricShowLine.AutoSize = true;
            this.cb_trigonometricShowLine.Checked = true;
            this.cb_trigonometricShowLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_trigonometricShowLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_trigonometricShowLine.Location = new System.Drawing.Point(3, 9);
            this.cb_trigonometricShowLine.Name = "cb_trigonometricShowLine";
            this.cb_trigonometricShowLine.Size = new System.Drawing.Size(83, 17);
            this.cb_trigonometricShowLine.TabIndex = 97;
            this.cb_trigonometricShowLine.Text = "Show Arrow";
            this.cb_trigonometricShowLine.UseVisualStyleBackColor = true;
            this.cb_trigonometricShowLine.CheckedChanged += new System.EventHandler(this.cb_trigonometricShowLine_CheckedChanged);
            // 
            // nud_trigonometricFreq
            // 
            this.nud_trigonometricFreq.DecimalPlaces = 1;
            this.nud_trigonometricFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_trigonometricFreq.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nud_trigonometricFreq.Location = new System.Drawing.Point(5, 31);
            this.nud_trigonometricFreq.Maximum = new decimal(new int[] {
            48000,
            0,
            0,
            0});
            this.nud_trigonometricFreq.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nud_trigonometricFreq.Name = "nud_trigonometricFreq";
            this.nud_trigonometricFreq.Size = new System.Drawing.Size(80, 26);
            this.nud_trigonometricFreq.TabIndex = 96;
            this.nud_trigonometricFreq.TabStop = false;
            this.nud_trigonometricFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_trigonometricFreq.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nud_trigonometricFreq.ValueChanged += new System.EventHandler(this.nud_trigonometricFreq_ValueChanged);
            // 
            // lb_trigono
            // 
            this.lb_trigono.AutoSize = true;
            this.lb_trigono.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_trigono.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb_trigono.Location = new System.Drawing.Point(344, 9);
            this.lb_trigono.Name = "lb_trigono";
            this.lb_trigono.Size = new System.Drawing.Size(24, 20);
            this.lb_trigono.TabIndex = 98;
            this.lb_trigono.Text = "...";
            this.lb_trigono.Visible = false;
            // 
            // saveFileDialog_Pic
            // 
            this.saveFileDialog_Pic.Filter = "Portable Network Graphic|*.png|Enhanced MetaFile|*.emf";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lb_HzPerClick);
            this.panel1.Controls.Add(this.cb_minPhase);
            this.panel1.Controls.Add(this.btn_autoScale);
            this.panel1.Controls.Add(this.lb_trigono);
            this.panel1.Controls.Add(this.lb_freqRes);
            this.panel1.Controls.Add(this.nud_interval);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btn_exportGraph);
            this.panel1.Controls.Add(this.cb_trigonometricShowLine);
            this.panel1.Controls.Add(this.rb_pascal);
            this.panel1.Controls.Add(this.panel_dB);
            this.panel1.Controls.Add(this.nud_trigonometricFreq);
            this.panel1.Controls.Add(this.rb_dB);
            this.panel1.Controls.Add(this.cb_displayAllNyquist);
            this.panel1.Controls.Add(this.cb_smoothLine);
            this.panel1.Controls.Add(this.btn_nyqColor);
            this.panel1.Controls.Add(this.panel_pascal);
            this.panel1.Location = new System.Drawing.Point(12, 518);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(501, 147);
            this.panel1.TabIndex = 107;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(25, 114);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 16);
            this.label2.TabIndex = 115;
            this.label2.Text = "Nyquist Plotter is co-developed with";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::filterHose.Properties.Resources.brilano;
            this.pictureBox1.Location = new System.Drawing.Point(294, 102);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(198, 41);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 116;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lb_HzPerClick
            // 
            this.lb_HzPerClick.AutoSize = true;
            this.lb_HzPerClick.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_HzPerClick.Location = new System.Drawing.Point(3, 90);
            this.lb_HzPerClick.Name = "lb_HzPerClick";
            this.lb_HzPerClick.Size = new System.Drawing.Size(96, 13);
            this.lb_HzPerClick.TabIndex = 114;
            this.lb_HzPerClick.Text = "= 0.00 Hz per click";
            // 
            // cb_minPhase
            // 
            this.cb_minPhase.AutoSize = true;
            this.cb_minPhase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_minPhase.Location = new System.Drawing.Point(385, 78);
            this.cb_minPhase.Name = "cb_minPhase";
            this.cb_minPhase.Size = new System.Drawing.Size(79, 17);
            this.cb_minPhase.TabIndex = 113;
            this.cb_minPhase.Text = "Min, Phase";
            this.cb_minPhase.UseVisualStyleBackColor = true;
            this.cb_minPhase.Visible = false;
            this.cb_minPhase.CheckedChanged += new System.EventHandler(this.cb_minPhase_CheckedChanged);
            // 
            // btn_autoScale
            // 
            this.btn_autoScale.Location = new System.Drawing.Point(266, 72);
            this.btn_autoScale.Name = "btn_autoScale";
            this.btn_autoScale.Size = new System.Drawing.Size(74, 23);
            this.btn_autoScale.TabIndex = 112;
            this.btn_autoScale.Text = "Auto Scale";
            this.btn_autoScale.UseVisualStyleBackColor = true;
            this.btn_autoScale.Click += new System.EventHandler(this.btn_autoScale_Click);
            // 
            // lb_freqRes
            // 
            this.lb_freqRes.AutoSize = true;
            this.lb_freqRes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_freqRes.Location = new System.Drawing.Point(51, 69);
            this.lb_freqRes.Name = "lb_freqRes";
            this.lb_freqRes.Size = new System.Drawing.Size(52, 13);
            this.lb_freqRes.TabIndex = 111;
            this.lb_freqRes.Text = "x 0.00 Hz";
            // 
            // nud_interval
            // 
            this.nud_interval.Location = new System.Drawing.Point(5, 65);
            this.nud_interval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nud_interval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_interval.Name = "nud_interval";
            this.nud_interval.Size = new System.Drawing.Size(40, 20);
            this.nud_interval.TabIndex = 110;
            this.nud_interval.TabStop = false;
            this.nud_interval.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nud_interval.ValueChanged += new System.EventHandler(this.nud_interval_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(94, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 20);
            this.label4.TabIndex = 107;
            this.label4.Text = "Hz";
            // 
            // Nyquist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 669);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pb_Nyq);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(540, 679);
            this.Name = "Nyquist";
            this.Text = "Nyquist Plotter";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Nyquist_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Nyq)).EndInit();
            this.panel_dB.ResumeLayout(false);
            this.panel_dB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxMag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinMag)).EndInit();
            this.panel_pascal.ResumeLayout(false);
            this.panel_pascal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_trigonometricFreq)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_interval)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The id selects the parent's chart and series; id / 2 is this window's slot in the
        /// parent's nyqs array.
        /// </summary>
        public Nyquist(Form1 _frm1, int _id) {

            frm1 = _frm1;
            fs = _frm1.fs;
            N = _frm1.N;
            id = _id;
            r0 = _frm1.r0;

            ds = frm1.dss[_id];
            freqMin = frm1.dcs[_id].XMin;
            freqMax = frm1.dcs[_id].XMax;
            FreqLowerLimit = frm1.dcs[_id].XLowerLimit;
            MagColor = frm1.dcs[_id].Y1Color;
            PhsColor = frm1.dcs[_id].Y2Color;

            InitializeComponent();
            // Both range panels sit at the same spot, so the unit radio buttons swap one for the
            // other in place.
            panel_dB.Location = panel_pascal.Location;
            // Integer division caps the arrow frequency at half the sample rate, e.g. 48000 gives
            // 24000 Hz.
            nud_trigonometricFreq.Maximum = fs / 2;

            int r, g, b;
            // Colour comes from the registry; with no stored values the fallbacks give pure blue
            // (0, 0, 255).
            r = Convert.ToInt16(Registry.GetValue(frm1.regAdd, "Nyq Color R", "0"));
            g = Convert.ToInt16(Registry.GetValue(frm1.regAdd, "Nyq Color G", "0"));
            b = Convert.ToInt16(Registry.GetValue(frm1.regAdd, "Nyq Color B", "255"));
            btn_nyqColor.BackColor = Color.FromArgb(r, g, b);

            // setupDrawChart must run after the button colour is set, since it copies that colour,
            // and before auto-scaling, since it recreates both charts and would drop the computed
            // ranges; the matrices depend on those ranges, so they come last.
            setupDrawChart();
            GetAutoRangeScale();
            updateNyquistMatrix();

            cb_minPhase.Visible = id == 1;
            if (id == 1) cb_minPhase.Checked = frm1.cb_minPhase.Checked;
        }

        /// <summary>
        /// Refreshes data and settings from the parent without auto-scaling, so ranges the user
        /// chose here stay in force.
        /// </summary>
        public void SyncWithFR() {
            fs = frm1.fs;
            N = frm1.N;
            r0 = frm1.r0;
            ds = frm1.dss[id];
            freqMin = frm1.dcs[id].XMin;
            freqMax = frm1.dcs[id].XMax;
            MagColor = frm1.dcs[id].Y1Color;
            PhsColor = frm1.dcs[id].Y2Color;
            updateNyquistMatrix();
            SetupTrigonoAndDraw();
        }

        /// <summary>
        /// Pascal range is symmetric: the largest absolute X or Y in row 3 from the lower-limit bin
        /// up gives both axes, e.g. 0.83 makes -0.83 to 0.83. dB range is the min and max of row 0
        /// Y, rounded outward, e.g. 62.4 and 87.3 become 62 and 88.
        /// </summary>
        private void GetAutoRangeScale() {
            if (ds.PointArray.Length == 0) return;
            polarTools.Point3[,] data = ds.PointArray;
            int indexOfFreqLimit = GetIndexOfFreq(FreqLowerLimit);
            float maxReal = 0;
            for (int i = indexOfFreqLimit; i < data.GetLength(1); i++) {
                maxReal = Math.Max(Math.Abs(data[3, i].X), maxReal);
                maxReal = Math.Max(Math.Abs(data[3, i].Y), maxReal);
            }
            // The controls are set while unfocused, so their handlers return early and do not
            // overwrite the ranges.
            complexTool.cplxN.SetNudValueWithinRange(nudMaxPa, maxReal);
            dcPascal.XMax = dcPascal.Y1Max = maxReal;
            dcPascal.XMin = dcPascal.Y1Min = -maxReal;

            dcdB.Y1Min = dcdB.Y1Max = data[0, indexOfFreqLimit].Y;
            for (int i = indexOfFreqLimit; i < data.GetLength(1); i++) {
                dcdB.Y1Max = Math.Max(data[0, i].Y, dcdB.Y1Max);
                dcdB.Y1Min = Math.Min(data[0, i].Y, dcdB.Y1Min);
            }
            dcdB.Y1Max = (float)Math.Ceiling(dcdB.Y1Max);
            dcdB.Y1Min = (float)Math.Floor(dcdB.Y1Min);
            complexTool.cplxN.SetNudValueWithinRange(nudMaxMag, dcdB.Y1Max);
            complexTool.cplxN.SetNudValueWithinRange(nudMinMag, dcdB.Y1Min);
        }

        /// <summary>
        /// Snaps the arrow frequency to the nearest bin's rounded frequency; the handler is
        /// detached meanwhile so this programmatic change does not redraw the parent.
        /// </summary>
        private void SetupTrigonoAndDraw() {
            dcPascal.ShowTrigonometric = dcdB.ShowTrigonometric = cb_trigonometricShowLine.Checked;
            SetTrigonoFreqIncrement();
            if (ds.PointArray.Length != 0) {
                double[] data = GetFreqMagPhs((double)nud_trigonometricFreq.Value);
                nud_trigonometricFreq.ValueChanged -= new EventHandler(nud_trigonometricFreq_ValueChanged);
                complexTool.cplxN.SetNudValueWithinRange(nud_trigonometricFreq, data[0]);
                nud_trigonometricFreq.ValueChanged += new EventHandler(nud_trigonometricFreq_ValueChanged);
            }
            DrawNyq2Screen();
        }

        /// <summary>
        /// Returns frequency in Hz (10 to the power of row 0 X), dB, and the two phase values, each
        /// rounded to one decimal.
        /// </summary>
        private double[] GetFreqMagPhs(double freq) {
            double[] freqMagPhs = new double[4];
            int indexOfFreq = GetIndexOfFreq(freq);
            freqMagPhs[0] = Math.Round(Math.Pow(10, ds.PointArray[0, indexOfFreq].X), 1);
            freqMagPhs[1] = Math.Round(ds.PointArray[0, indexOfFreq].Y, 1);
            freqMagPhs[2] = Math.Round(ds.PointArray[1, indexOfFreq].Y, 1);
            freqMagPhs[3] = Math.Round(ds.PointArray[2, indexOfFreq].Y, 1);
            return freqMagPhs;
        }

        private string GetFreqMagPhsLabelText(double[] freqMagPhs) {

            string magUnit = "dB";
            // The dB unit is fixed here whichever axis mode is active.
            return string.Format("{0} Hz, {1} {2}, {3}° ({4})°",
                freqMagPhs[0], freqMagPhs[1], magUnit, freqMagPhs[2], freqMagPhs[3]);
        }

        //----------------------------------------------------

        public void DrawNyq2Screen() {
            // A new metafile the size of the chart is made on every redraw and shown scaled in the
            // picture box; the one it replaces is disposed.
            Image old = pb_Nyq.Image;
            // Old image is taken first and disposed only after the new one is assigned, so the box
            // never holds a disposed image.
            using (Graphics g = this.CreateGraphics())
                pb_Nyq.Image = metafile.NewFile("", g, dcPascal.rect);
            old?.Dispose();
            Draw2Metafile(pb_Nyq.Image);
        }

        private void Draw2Metafile(Image mf) {
            using (Graphics g = Graphics.FromImage(mf)) {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.Clear(Color.White);
                // The radio button picks both the chart object and the drawing style.
                polarTools.DrawChart dc = rb_pascal.Checked ? dcPascal : dcdB;
                dc.DrawNyquist(g, ds, GetIndexOfFreq(FreqLowerLimit), GetIndexOfFreq(freqMin), GetIndexOfFreq(freqMax), cb_displayAllNyquist.Checked, rb_pascal.Checked);
                if (rb_pascal.Checked)
                    dc.DrawLinearChartNyquist(g);
                else
                    dc.Draw2DPolarChartNyquist(g, MagColor, PhsColor);

                if (dc.ShowTrigonometric) {
                    double t = (double)nud_trigonometricFreq.Value;
                    // The arrow is only drawn when its frequency lies inside the parent's visible
                    // window.
                    if (t >= freqMin && t <= freqMax)
                        dc.DrawNyquistTrigono(g, ds, GetIndexOfFreq(t), MagColor, PhsColor, rb_pascal.Checked);
                }
            }
        }

        /// <summary>
        /// Assumes evenly spaced bins starting at 0 Hz: bin width is the gap between bins 1 and 2
        /// in Hz, and the index is freq divided by that width, rounded. E.g. 20 and 40 Hz give 20
        /// Hz, so 1000 Hz maps to index 50.
        /// </summary>
        private int GetIndexOfFreq(double freq) {
            if (ds.PointArray.Length == 0) return 0;
            double deltaHz = Math.Pow(10, ds.PointArray[0, 2].X) - Math.Pow(10, ds.PointArray[0, 1].X);
            return (int)Math.Round(freq / deltaHz);
        }

        /// <summary>
        /// Pascal: scale maps the data span to the drawable area and translate moves XMin/Y1Min to
        /// the origin, e.g. 500 - 40 = 460 px over 2.2 Pa is about 209 px/Pa. dB: with R = Y1Max -
        /// Y1Min the plot spans 2R with its centre shifted by R, e.g. 90 and 60 give R = 30 and 420
        /// / 30 / 2 = 7 px per dB.
        /// </summary>
        private void updateNyquistMatrix() {
            float w = getWidth(dcPascal);
            float h = getHeight(dcPascal);
            dcPascal.XTick = (dcPascal.XMax - dcPascal.XMin) / dcPascal.XGrid;
            dcPascal.Y1Tick = (dcPascal.Y1Max - dcPascal.Y1Min) / dcPascal.YGrid;
            dcPascal.mScale1 = polarTools.Matrix3.Scale3(w / (dcPascal.XMax - dcPascal.XMin), h / (dcPascal.Y1Max - dcPascal.Y1Min), 1.0f);
            dcPascal.mTrans1 = polarTools.Matrix3.Translate3(-dcPascal.XMin, -dcPascal.Y1Min, 0.0f);

            w = getWidth(dcdB);
            h = getHeight(dcdB);
            dcdB.mScale1 = polarTools.Matrix3.Scale3(w / (dcdB.Y1Max - dcdB.Y1Min) / 2f, h / (dcdB.Y1Max - dcdB.Y1Min) / 2f, 1.0f);
            dcdB.mTrans1 = polarTools.Matrix3.Translate3(dcdB.Y1Max - dcdB.Y1Min, dcdB.Y1Max - dcdB.Y1Min, 0.0f);
        }

        private float getWidth(polarTools.DrawChart dc) {
            return dc.rect.Width - dc.XOffsetL - dc.XOffsetR;
        }

        private float getHeight(polarTools.DrawChart dc) {
            return dc.rect.Height - dc.YOffsetT - dc.YOffsetB;
        }

        // Set up the plot
        private void setupDrawChart() {
            dcPascal = new polarTools.DrawChart() {
                rect = imageSize,
                mainTitle = "Filter Hose - Nyquist Plot",
                graphName = frm1.dcs[id].graphName,
                XMax = 1.1f, Y1Max = 1.1f, XMin = -1.1f, Y1Min = -1.1f,
                XGrid = 8, YGrid = 8, Y1Color = btn_nyqColor.BackColor,
                XTickFormat = "0.0", Y1TickFormat = "0.0",
                Y1Title = "Img. (Pa)", XTitle = "Real (Pa)",
                XOffsetL = 20, XOffsetR = 20, YOffsetT = 20, YOffsetB = 20
            };

            dcdB = new polarTools.DrawChart() {
                rect = imageSize,
                mainTitle = "Filter Hose - Nyquist Plot",
                graphName = frm1.dcs[id].graphName,
                Y1Max = frm1.dcs[id].Y1Max, Y1Min = frm1.dcs[id].Y1Min,
                YGrid = 4, Y1Color = btn_nyqColor.BackColor,
                Y1TickFormat = "0", Y1Title = "dB", XTitle = "deg.",
                XOffsetL = 40, XOffsetR = 40, YOffsetT = 40, YOffsetB = 40
            };
        }

        /// <summary>
        /// The public field is always updated; only a user edit, when the control has focus, makes
        /// the parent redraw.
        /// </summary>
        private void nud_trigonometricFreq_ValueChanged(object sender, EventArgs e) {
            trigonometricFreq = (double)nud_trigonometricFreq.Value;
            if (!nud_trigonometricFreq.Focused) return;
            frm1.Draw2Screen(id);
        }

        private void cb_trigonometricShowLine_CheckedChanged(object sender, EventArgs e) {
            SetupTrigonoAndDraw();
        }

        private void cb_displayAllNyquist_CheckedChanged(object sender, EventArgs e) {
            DrawNyq2Screen();
        }

        private void cb_smoothLine_CheckedChanged(object sender, EventArgs e) {
            dcPascal.UseSmoothLine = dcdB.UseSmoothLine = cb_smoothLine.Checked;
            DrawNyq2Screen();
        }

        /// <summary>
        /// Increment is recalculated on every change; the range itself changes only for user edits,
        /// staying symmetric about zero.
        /// </summary>
        private void nudMaxPa_ValueChanged(object sender, EventArgs e) {
            complexTool.cplxN.SetNudIncrement(nudMaxPa);
            if (!nudMaxPa.Focused) return;
            dcPascal.XMax = dcPascal.Y1Max = (float)nudMaxPa.Value;
            dcPascal.XMin = dcPascal.Y1Min = -dcPascal.XMax;
            updateNyquistMatrix();
            DrawNyq2Screen();
        }

        private void pb_Nyq_MouseDoubleClick(object sender, MouseEventArgs e) {
            AutoRange();
        }

        /// <summary>
        /// Calls Focus on a label before rescaling; the numeric controls' handlers act only while
        /// their own control is focused.
        /// </summary>
        private void AutoRange() {
            lb_freqRes.Focus();
            GetAutoRangeScale();
            updateNyquistMatrix();
            DrawNyq2Screen();
        }

        private void btn_nyqColor_Click(object sender, EventArgs e) {
            if (DialogResult.Cancel == colorDialog1.ShowDialog()) return;
            btn_nyqColor.BackColor = dcPascal.Y1Color = dcdB.Y1Color = colorDialog1.Color;
            DrawNyq2Screen();
        }

        private void showMsg(string msg) {
            MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Turns off the parent chart's arrow and clears this window's slot, e.g. ids 2 and 3 both
        /// use slot 1, then redraws the parent.
        /// </summary>
        private void Nyquist_FormClosed(object sender, FormClosedEventArgs e) {
            frm1.dcs[id].ShowTrigonometric = false;
            frm1.nyqs[id / 2] = null;   // null with the frm1.nyqs pointer to notice the frm1 that nyq is closed for sure.
            frm1.Draw2Screen(id);
        }

        private void rb_pascal_CheckedChanged(object sender, EventArgs e) {
            panel_dB.Visible = rb_dB.Checked;
            panel_pascal.Visible = rb_pascal.Checked;

            DrawNyq2Screen();
        }

        private void btn_exportGraph_Click(object sender, EventArgs e) {
            if (saveFileDialog_Pic.ShowDialog() != DialogResult.OK) return;
            try {
                // FilterIndex is 1-based and the first filter entry is PNG; any other choice
                // writes EMF.
                if (saveFileDialog_Pic.FilterIndex == 1)
                    SavePNG(saveFileDialog_Pic.FileName);
                else
                    SaveEMF(saveFileDialog_Pic.FileName);
            } catch (Exception ex) {
                // Any save failure is shown with its stack trace instead of propagating.
                showMsg(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        private void SavePNG(string fileName) {
            // Saves the metafile now in the picture box as a raster PNG.
            Image mf = pb_Nyq.Image;
            mf.Save(fileName, ImageFormat.Png);
        }

        private void SaveEMF(string fileName) {
            // Repaints into a fresh metafile backed by the chosen file; the using blocks close it
            // when drawing ends.
            using (Graphics g = this.CreateGraphics())
            using (Metafile mf = metafile.NewFile(fileName, g, imageSize)) {
                Draw2Metafile(mf);
            }
        }

        private void btn_ab_Click(object sender, EventArgs e) {
        }

        private void btn_license_Click(object sender, EventArgs e) {
        }

        private void nud_interval_ValueChanged(object sender, EventArgs e) {
            SetTrigonoFreqIncrement();
        }

        /// <summary>
        /// One click moves the arrow by nud_interval bins of fs / N Hz, e.g. 48000 / 4096 ≈ 11.72
        /// Hz times 20 ≈ 234.38 Hz; with N zero the increment is 0.
        /// </summary>
        private void SetTrigonoFreqIncrement() {
            double interval = N == 0 ? 0 : 1.0 * fs / N;
            lb_freqRes.Text = "x " + Math.Round(interval, 2) + " Hz";
            lb_HzPerClick.Text = "= " + Math.Round(interval * (int)nud_interval.Value, 2) + " Hz per click";
            nud_trigonometricFreq.Increment = (decimal)((double)nud_interval.Value * interval);
        }

        /// <summary>
        /// Shared by both dB controls. Equal values are ignored so the dB span used as a divisor in
        /// updateNyquistMatrix stays non-zero, and Max/Min let either control hold the larger
        /// value.
        /// </summary>
        private void nudMinMag_ValueChanged(object sender, EventArgs e) {
            complexTool.cplxN.SetNudIncrement(nudMinMag);
            complexTool.cplxN.SetNudIncrement(nudMaxMag);
            if (!nudMinMag.Focused && !nudMaxMag.Focused) return;
            if (nudMaxMag.Value == nudMinMag.Value) return;
            dcdB.Y1Max = (float)Math.Max(nudMaxMag.Value, nudMinMag.Value);
            dcdB.Y1Min = (float)Math.Min(nudMaxMag.Value, nudMinMag.Value);
            updateNyquistMatrix();
            DrawNyq2Screen();
        }

        private void btn_autoScale_Click(object sender, EventArgs e) {
            AutoRange();
        }

        /// <summary>
        /// Only shown for id 1; mirrors the state onto the parent's checkbox.
        /// </summary>
        private void cb_minPhase_CheckedChanged(object sender, EventArgs e) {
            frm1.cb_minPhase.Checked = cb_minPhase.Checked;
        }

        private void label2_Click(object sender, EventArgs e) {
            openBrowser();
        }

        /// <summary>
        /// Opens a fixed web address with the shell and reports any start failure in a message box.
        /// </summary>
        private void openBrowser() {
            var sInfo = new ProcessStartInfo("http://www.partner-site.example");
            try {
                Process.Start(sInfo);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            openBrowser();
        }

    }
}
