/*
 * A dialog that takes a table of frequency, magnitude in dB and optional phase in degrees, typed
 * or pasted into dgv1, and resamples it onto N/2+1 evenly spaced bins of width fs/N, shown in
 * dgv2. fs and N come from the two combo boxes through their change handlers, and every grid edit
 * ends with setN renumbering the first column. btn_preview_Click validates the rows, converts them
 * to linear complex values, fills the grid (hold, interpolation, hold) and can replace the phase
 * with a minimum phase. The caller reads the public fRITarget after Send closes the dialog with
 * OK, so Preview must succeed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using complexTool;

namespace readMrmtFileTool
{
    public partial class ManualInput : Form
    {
        /// <summary>
        /// Sample rate chosen in cb_fs; it is set by cb_fs_SelectedIndexChanged, not by typing.
        /// </summary>
        public int fs;
        /// <summary>
        /// FFT length chosen in cb_N; the output grid has N/2+1 bins, so 2048 gives 1025.
        /// </summary>
        public int N;
        /// <summary>
        /// Result of the last successful preview; null means there is nothing to send.
        /// </summary>
        public freqRealImg[] fRITarget;

        public ManualInput()
        {
            // The grid must be created before setupDgv styles it and before the first row is
            // added.
            InitializeComponent();            
            setupDgv();
            loadTargetNList();
            // Starts with one numbered row so that CurrentCell, which paste anchors on, exists.
            dgv1.Rows.Add(new object[] { "1" });
            dgv1.CurrentCell = dgv1[1, 0];
            // Setting fs before N fires both change handlers; after the second, tb_frslt shows
            // 48000/2048 = 23.438.
            cb_fs.SelectedIndex = 1;
            cb_N.SelectedIndex = 0;
        }
        void loadTargetNList()
        {
            // The only length offered; cb_N.SelectedIndex = 0 in the constructor depends on this
            // item existing.
            cb_N.Items.Add(2048);
        }
        void setupDgv()
        {
            foreach (DataGridViewColumn column in dgv1.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgv1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dgv1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgv1.MultiSelect = true;
            dgv1.AllowUserToResizeColumns = true;
            dgv1.AllowUserToResizeRows = false;
            // A fixed-width font keeps digits in the columns lined up.
            dgv1.DefaultCellStyle.Font = new System.Drawing.Font("Lucida Console", this.Font.Size);

            foreach (DataGridViewColumn column in dgv2.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

            dgv2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dgv2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgv2.MultiSelect = true;
            dgv2.AllowUserToResizeColumns = true;
            dgv2.AllowUserToResizeRows = false;
            dgv2.DefaultCellStyle.Font = new System.Drawing.Font("Lucida Console", this.Font.Size);
        }

        private void pasteCtrlVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteClipboard();
        }
        //貼上很帥的功能
        private void PasteClipboard()
        {
            try
            {
                //先抓到剪貼簿的部分的值
                string s = Clipboard.GetText();
                //之後就是將剪貼簿的值以新行的方式讀出來
                // A trailing line break is trimmed, so that it adds no empty row.
                string[] lines = s.TrimEnd('\r', '\n').Split('\n');
                //找到目前焦點所在的Cell，他的Row號碼比較重大！並且取得Columns的值
                int rowStart = dgv1.CurrentCell.RowIndex;
                // Pasting begins at the focused cell, so a single-cell paste fills to the right
                // and downward from there.
                int columnStart = dgv1.CurrentCell.ColumnIndex;
                //當Rows給的Item數比較少的時候，我們要自己增加需求的部分。
                //在增加的時候是增加Lines的長度減去(目前的RowCount數-開始的row數)後得到剩下的需求值。                
                if (dgv1.RowCount < lines.Length + rowStart)
                {
                    // Example: with 3 rows, start row 1 and 5 lines, 1+5-3 = 3 rows are added.
                    dgv1.Rows.Add(lines.Length + rowStart - dgv1.RowCount);
                }
                DataGridViewCell cell;
                char[] delimiter = { '\t', ' ' };
                // Tab and space always separate values; the comma only when the box is ticked.
                if (cb_sprt_comma.Checked) delimiter = new char[] { '\t', ' ', ',' };
                foreach (var line in lines)
                {
                    // An empty line ends the paste, so rows after a blank line are not pasted.
                    if (rowStart < dgv1.RowCount && line.Length > 0)
                    {
                        //之後將抓到的行以tab的方式讀入
                        string[] LineData = line.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < LineData.GetLength(0); j++)
                        {
                            //注意不可隨便讀取...造成當機
                            if (columnStart + j < dgv1.ColumnCount)
                            {
                                //取得目標的 Cell
                                cell = dgv1[columnStart + j, rowStart];
                                //收到輸入
                                cell.Value = Convert.ChangeType(LineData[j], cell.ValueType);
                            }
                            else
                            {
                                // Values beyond the last column are dropped for that line.
                                break;
                            }
                        }
                        //行號往下增加
                        rowStart++;
                    }
                    else
                    {
                        break;
                    }
                }
                // Pasted or added rows get their numbers rewritten.
                setN();
            }
            catch (Exception err)
            {
                // Any failure, such as a value the cell type cannot take, only shows a message;
                // cells already written stay.
                MessageBox.Show(err.Message);
            }
        }


        void setN()
        {
            for (int i = 0; i < dgv1.Rows.Count; i++)
            {
                // Column 0 always holds the 1-based row position, whatever was pasted there.
                dgv1[0, i].Value = i + 1;
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetClipboardContent returns null when no cell is selected, and nothing is copied
            // then.
            System.Windows.Forms.DataObject dataObj = dgv1.GetClipboardContent();
            if (dataObj != null)
                System.Windows.Forms.Clipboard.SetDataObject(dataObj);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no rows the paste item keeps whatever state it had before.
            if (dgv1.Rows.Count < 1) return;
            bool flag = true;
            if (dgv1.SelectedCells.Count > 1)
            {
                flag = false;
            }
            // Paste is offered only for one selected cell or none, because it anchors on a single
            // cell.
            tsmi_paste.Enabled = flag;
        }

        private void tsmi_unselectAll_Click(object sender, EventArgs e)
        {
            dgv1.ClearSelection();
        }

        private void tsmi_deleteSelection_Click(object sender, EventArgs e)
        {
            // When every cell is selected the grid is cleared and reset; the loop below then
            // normally finds nothing to remove.
            if (dgv1.SelectedCells.Count == dgv1.ColumnCount * dgv1.RowCount)
            {
                tsmi_startOver_Click(null, null);
            }
            List<int> rowList = new List<int>();
            for (int i = 0; i < dgv1.SelectedCells.Count; i++)
            {
                rowList.Add(dgv1.SelectedCells[i].RowIndex);
            }
            rowList = rowList.Distinct().ToList();
            rowList.Sort();
            // Rows are removed from the highest index down so earlier removals don't shift the
            // rows still to be removed.
            rowList.Reverse();
            for (int j = 0; j < rowList.Count; j++)
            {
                dgv1.Rows.RemoveAt(rowList[j]);
            }
            if (dgv1.Rows.Count == 0)
            {
                // The grid is never left empty, since paste and preview need a current cell.
                dgv1.Rows.Add(new object[] { "1" });
                dgv1.CurrentCell = dgv1[1, 0];
            }
            setN();
        }

        private void tsmi_startOver_Click(object sender, EventArgs e)
        {
            // Unlike the other row edits this one needs no setN, as it leaves only row "1".
            dgv1.Rows.Clear();
            dgv1.Rows.Add(new object[] { "1" });
            dgv1.CurrentCell = dgv1[1, 0];
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // fRITarget is set only by a preview that succeeds, and it is set back to null when a
            // check or the conversion fails.
            if (fRITarget == null)
            {
                MessageBox.Show("No Data", this.Text);
                return;
            }
            // Send uses the last preview as it stands; edits made after it are not included.
            DialogResult = DialogResult.OK;
            Close();
        }

        void ShowCheckRowXMsg(int x)
        {
            MessageBox.Show("Please check input data at Row " + (x + 1), this.Text);
        }

        // The value at targetF, interpolated between start and end.
        cplxN interpolation(freqRealImg start, freqRealImg end, double targetF)
        {
            var startF = start.freq;
            // A start at 0 Hz is treated as 1 Hz so the log-frequency ratios below stay finite.
            if (startF == 0) startF = 1;
            var endF = end.freq;            
            double dB, phase, percent;
            var startdB = 20 * Math.Log10(start.amp.real);
            var enddB = 20 * Math.Log10(end.amp.real);
            if (end.amp.real >= start.amp.real)
            {
                // percent is the position of targetF on a log-frequency scale; with start 100, end
                // 1000 and target 316.2 it is 0.5.
                percent = Math.Log(targetF / startF, endF / startF);
                // Square root (0.5 becomes 0.707) or cube root (0.794) bends the curve; linear
                // leaves it as is.
                if (rb_quadratic.Checked) percent = Math.Pow(percent, 0.5);
                else if (rb_cubic.Checked) percent = Math.Pow(percent, 1 / 3.0);
                dB  = (startdB  + (enddB              - startdB) * percent);
                phase = (start.amp.img + (end.amp.img - start.amp.img) * percent);
            }
            else
            {
                // For a falling level the fraction is measured back from the end, so the bent
                // curve still leans toward the higher of the two levels.
                percent = Math.Log(endF / targetF, endF / startF);
                if (rb_quadratic.Checked) percent = Math.Pow(percent, 0.5);
                else if (rb_cubic.Checked) percent = Math.Pow(percent, 1 / 3.0);
                dB = (enddB - (enddB - startdB) * percent);
                phase = (end.amp.img - (end.amp.img - start.amp.img) * percent);
            }
            // The interpolated dB goes back to a linear factor, e.g. -6 dB gives 0.501.
            dB = Math.Pow(10, dB / 20);
            return dB * new cplxN(phase);
        }

        private void cb_N_SelectedIndexChanged(object sender, EventArgs e)
        {
            N = Convert.ToInt32(cb_N.SelectedItem);
            // Frequency resolution, fs/N: 44100/2048 shows 21.533.
            tb_frslt.Text = (fs * 1.0 / N).ToString("0.000");
        }

        private void cb_fs_SelectedIndexChanged(object sender, EventArgs e)
        {
            fs = Convert.ToInt32(cb_fs.SelectedItem);
            tb_frslt.Text = (fs * 1.0 / N).ToString("0.000");
        }

        private void addRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgv1.Rows.Add();
            setN();
        }

        private void btn_preview_Click(object sender, EventArgs e)
        {
            try
            {
                // Bin width; 48000/2048 gives 23.4375 Hz and 1025 bins.
                double deltaf = fs * 1.0 / N;
                fRITarget = new freqRealImg[N / 2 + 1];
                //確認輸入
                for (int i = 0; i < dgv1.Rows.Count; i++)
                {
                    // Every row needs frequency and magnitude, plus phase when input phase is
                    // used; the first bad row stops the preview.
                    if (dgv1[1, i].Value != null && dgv1[2, i].Value != null && !(cb_inputPhase.Checked && dgv1[3, i].Value == null))
                    {
                        try
                        {
                            double checkValue = Convert.ToDouble(dgv1[2, i].Value);
                            // Magnitudes beyond ±200 dB are rejected.
                            if (Math.Abs(checkValue) > 200)
                            {
                                ShowCheckRowXMsg(i);
                                fRITarget = null;
                                return;
                            }
                            // The phase is converted only to test that it parses.
                            if (cb_inputPhase.Checked) Convert.ToDouble(dgv1[3, i].Value);
                        }
                        catch (Exception)
                        {
                            ShowCheckRowXMsg(i);
                            fRITarget = null;
                            return;
                        }
                    }
                    else
                    {
                        ShowCheckRowXMsg(i);
                        fRITarget = null;
                        return;
                    }
                }
                freqRealImg[] fRImag = new freqRealImg[dgv1.Rows.Count];
                freqRealImg[] fRImagPhs = new freqRealImg[dgv1.Rows.Count];
                double lastPhase = 0;
                for (int i = 0; i < fRImagPhs.Length; i++)
                {
                    double f = Convert.ToDouble(dgv1[1, i].Value);
                    double mag = Convert.ToDouble(dgv1[2, i].Value);
                    double phase;
                    if (cb_inputPhase.Checked)
                    {
                        phase = Convert.ToDouble(dgv1[3, i].Value);
                        phase = phase * Math.PI / 180;
                    }
                    else phase = 0;
                    // The magnitude goes from dB to linear before any interpolation.
                    mag = Math.Pow(10, mag / 20);
                    while (phase - lastPhase < -Math.PI) phase += Math.PI * 2;
                    while (phase - lastPhase > Math.PI) phase -= Math.PI * 2;
                    // Each phase is kept within π of the previous row: previous 3.0 rad and
                    // current -3.0 become 3.283.
                    lastPhase = phase;
                    fRImag[i] = new freqRealImg(f, mag * new cplxN(phase));
                    // fRImagPhs holds magnitude and phase as the two parts of a cplxN, which
                    // interpolation reads back as amp.real and amp.img.
                    fRImagPhs[i] = new freqRealImg(f, new cplxN(mag, phase));
                }
                //====我是開始處理目標函數的分界線
                int targetIdx = 0;
                double outF = 0;
                // Bins at or below the first row's frequency copy its value: with a first row at
                // 100 Hz, bins 0 to 4 (up to 93.75 Hz) do.
                while (outF <= fRImag[0].freq && targetIdx < fRITarget.Length)
                {
                    fRITarget[targetIdx] = new freqRealImg(outF, fRImag[0].amp);
                    outF = deltaf * ++targetIdx;
                }
                int fromIdx = 0;
                while (outF <= fRImag[fRImag.Length - 1].freq && targetIdx < fRITarget.Length)
                {
                    // fromIdx is never reset, so the search only moves forward and relies on the
                    // frequencies rising row by row.
                    for (; fromIdx < fRImag.Length - 1; fromIdx++)
                    {
                        if (fRImag[fromIdx].freq <= outF && fRImag[fromIdx + 1].freq >= outF)
                        {
                            cplxN outValue;
                            // A bin within 1 Hz of an input point takes that point's value with no
                            // interpolation.
                            if (Math.Abs(fRImag[fromIdx].freq - outF) < 1) outValue = fRImag[fromIdx].amp;
                            else if (Math.Abs(fRImag[fromIdx + 1].freq - outF) < 1) outValue = fRImag[fromIdx + 1].amp;
                            else outValue = interpolation(fRImagPhs[fromIdx], fRImagPhs[fromIdx + 1], outF);
                            fRITarget[targetIdx] = new freqRealImg(outF, outValue);
                            outF = deltaf * ++targetIdx;
                            break;
                        }
                    }
                }
                // Bins above the last row's frequency hold the last row's value.
                for (; targetIdx < fRITarget.Length; targetIdx++)
                {
                    outF = deltaf * targetIdx;
                    fRITarget[targetIdx] = new freqRealImg(outF, fRImag[fRImagPhs.Length - 1].amp);
                }
                // Minimum phase is used only when input phase is off, which is when its options
                // are visible.
                if (!cb_inputPhase.Checked && rb_phsMin.Checked)
                {
                    double[] convPhase = cplxN.getMinimumPhase(fRITarget, N, fs);
                    freqRealImg[] f2 = new freqRealImg[fRITarget.Length];
                    for (int i = 0; i < fRITarget.Length; i++)
                    {
                        // The computed phase is combined with each bin's magnitude, so the
                        // magnitudes are kept.
                        f2[i] = new freqRealImg(fRITarget[i].freq, new cplxN(convPhase[i]) * cplxN.Mag(fRITarget[i].amp));
                    }
                    fRITarget = f2;
                }
                //List
                dgv2.Rows.Clear();
                dgv2.Rows.Add(fRITarget.Length);
                for (int i = 0; i < fRITarget.Length; i++)
                {
                    dgv2[0, i].Value = (i + 1);
                    dgv2[1, i].Value = (fRITarget[i].freq).ToString("0.000");
                    double mag = cplxN.Mag(fRITarget[i].amp);
                    double phase = cplxN.Phs(fRITarget[i].amp);
                    // The preview shows dB and degrees to three decimals, not the linear values
                    // that are returned.
                    mag = 20 * Math.Log10(mag);
                    phase = phase * 180 / Math.PI;
                    dgv2[2, i].Value = (mag).ToString("0.000");
                    dgv2[3, i].Value = (phase).ToString("0.000");
                }
                // After display, bin 0's frequency becomes half of bin 1's, e.g. 11.71875 Hz,
                // while dgv2 still shows 0.000.
                fRITarget[0].freq = fRITarget[1].freq / 2;
            }
            catch (Exception err)
            {
                // Any failure leaves nothing to send.
                fRITarget = null;
                MessageBox.Show(err.Message);
            }
        }

        private void cb_inputPhase_CheckedChanged(object sender, EventArgs e)
        {
            // The phase options are shown only while input phase is ignored.
            gb_phaseOption.Visible = !cb_inputPhase.Checked;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DataObject dataObj = dgv2.GetClipboardContent();
            if (dataObj != null)
                System.Windows.Forms.Clipboard.SetDataObject(dataObj);
        }

        private void tsmi_deleteContent_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv1.SelectedCells.Count; i++)
            {
                // Cells are set to "" rather than null, so preview rejects these rows until Remove
                // Empty Rows drops them.
                dgv1.SelectedCells[i].Value = "";
            }
        }

        private void tsmi_removeEmpty_Click(object sender, EventArgs e)
        {
            double d;
            bool hasOne = false;
            // Going bottom-up keeps the indices of unvisited rows valid as rows are removed.
            for (int i = dgv1.Rows.Count - 1; i >= 0; i--)
            {
                hasOne = false;
                // Column 0 is skipped because it always holds the row number; a row stays if any
                // other cell parses as a number.
                for (int j = 1; j < dgv1.Columns.Count; j++)
                {
                    if (dgv1[j, i].Value != null && double.TryParse(dgv1[j, i].Value.ToString(), out d))
                    {
                        hasOne = true;
                        break;
                    }
                }
                if (!hasOne)
                {
                    dgv1.Rows.RemoveAt(i);
                }
            }
            setN();
            if (dgv1.Rows.Count == 0)
            {
                dgv1.Rows.Add(new object[] { "1" });
                dgv1.CurrentCell = dgv1[1, 0];
            }
        }

    }
}
