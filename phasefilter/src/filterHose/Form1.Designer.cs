namespace filterHose
{
    partial class Form1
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

        private System.Windows.Forms.Button btn_manualInput;
        private System.Windows.Forms.Button btn_target;
        private System.Windows.Forms.Button btn_timeGraph;
        private System.Windows.Forms.Button btn_nyquist;
        public System.Windows.Forms.CheckBox cb_minPhase;
        private System.Windows.Forms.PictureBox pb_time;
        private System.Windows.Forms.PictureBox pb_freq;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_manualInput = new System.Windows.Forms.Button();
            this.btn_target = new System.Windows.Forms.Button();
            this.btn_timeGraph = new System.Windows.Forms.Button();
            this.btn_nyquist = new System.Windows.Forms.Button();
            this.cb_minPhase = new System.Windows.Forms.CheckBox();
            this.pb_time = new System.Windows.Forms.PictureBox();
            this.pb_freq = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_freq)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_manualInput
            // 
            this.btn_manualInput.Location = new System.Drawing.Point(10, 8);
            this.btn_manualInput.Name = "btn_manualInput";
            this.btn_manualInput.Size = new System.Drawing.Size(100, 23);
            this.btn_manualInput.TabIndex = 0;
            this.btn_manualInput.Text = "Manual Input...";
            this.btn_manualInput.UseVisualStyleBackColor = true;
            this.btn_manualInput.Click += new System.EventHandler(this.btn_manualInput_Click);
            // 
            // btn_target
            // 
            this.btn_target.Location = new System.Drawing.Point(115, 8);
            this.btn_target.Name = "btn_target";
            this.btn_target.Size = new System.Drawing.Size(90, 23);
            this.btn_target.TabIndex = 1;
            this.btn_target.Text = "Target...";
            this.btn_target.UseVisualStyleBackColor = true;
            this.btn_target.Click += new System.EventHandler(this.btn_target_Click);
            // 
            // btn_timeGraph
            // 
            this.btn_timeGraph.Location = new System.Drawing.Point(210, 8);
            this.btn_timeGraph.Name = "btn_timeGraph";
            this.btn_timeGraph.Size = new System.Drawing.Size(90, 23);
            this.btn_timeGraph.TabIndex = 2;
            this.btn_timeGraph.Text = "Time Graph...";
            this.btn_timeGraph.UseVisualStyleBackColor = true;
            this.btn_timeGraph.Click += new System.EventHandler(this.btn_timeGraph_Click);
            // 
            // btn_nyquist
            // 
            this.btn_nyquist.Location = new System.Drawing.Point(305, 8);
            this.btn_nyquist.Name = "btn_nyquist";
            this.btn_nyquist.Size = new System.Drawing.Size(90, 23);
            this.btn_nyquist.TabIndex = 3;
            this.btn_nyquist.Text = "Nyquist...";
            this.btn_nyquist.UseVisualStyleBackColor = true;
            this.btn_nyquist.Click += new System.EventHandler(this.btn_nyquist_Click);
            // 
            // cb_minPhase
            // 
            this.cb_minPhase.AutoSize = true;
            this.cb_minPhase.Location = new System.Drawing.Point(450, 12);
            this.cb_minPhase.Name = "cb_minPhase";
            this.cb_minPhase.Size = new System.Drawing.Size(79, 17);
            this.cb_minPhase.TabIndex = 4;
            this.cb_minPhase.Text = "Min. Phase";
            this.cb_minPhase.UseVisualStyleBackColor = true;
            this.cb_minPhase.CheckedChanged += new System.EventHandler(this.cb_minPhase_CheckedChanged);
            // 
            // pb_time
            // 
            this.pb_time.BackColor = System.Drawing.Color.White;
            this.pb_time.Location = new System.Drawing.Point(10, 40);
            this.pb_time.Name = "pb_time";
            this.pb_time.Size = new System.Drawing.Size(600, 300);
            this.pb_time.TabIndex = 5;
            this.pb_time.TabStop = false;
            this.pb_time.DoubleClick += new System.EventHandler(this.pb_DoubleClick);
            // 
            // pb_freq
            // 
            this.pb_freq.BackColor = System.Drawing.Color.White;
            this.pb_freq.Location = new System.Drawing.Point(10, 350);
            this.pb_freq.Name = "pb_freq";
            this.pb_freq.Size = new System.Drawing.Size(600, 300);
            this.pb_freq.TabIndex = 6;
            this.pb_freq.TabStop = false;
            this.pb_freq.DoubleClick += new System.EventHandler(this.pb_DoubleClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 660);
            this.Controls.Add(this.pb_freq);
            this.Controls.Add(this.pb_time);
            this.Controls.Add(this.cb_minPhase);
            this.Controls.Add(this.btn_nyquist);
            this.Controls.Add(this.btn_timeGraph);
            this.Controls.Add(this.btn_target);
            this.Controls.Add(this.btn_manualInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Filter Hose";
            ((System.ComponentModel.ISupportInitialize)(this.pb_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_freq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
