namespace readMrmtFileTool
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class inputBox
    {
        /// <summary>
        /// One form is shared by both overloads and rebuilt on every call, so only one of these
        /// dialogs can be open at a time.
        /// </summary>
        static Form form = new Form();

        public static DialogResult InputBox(string title, string[] options, ref String result)
        {
            // This has to run before the combo box is added, because setupForm clears every
            // control already on the form.
            setupForm(title, 150);

            ComboBox comboBox = new ComboBox();
            form.Controls.Add(comboBox);
            comboBox.Size = new Size(100, 20);
            comboBox.Location = new Point((form.Width - comboBox.Width) / 2, 16);
            comboBox.Items.AddRange(options);
            // Options must not be empty, since setting index 0 on an empty list throws.
            comboBox.SelectedIndex = 0;
            // Titles containing "Sample rate" preselect the second option, which needs at least
            // two options.
            if (title.Contains("Sample rate"))
                comboBox.SelectedIndex = 1;

            DialogResult dialogResult = form.ShowDialog();
            // The selection is copied out however the dialog closed, so callers must check the
            // returned result.
            result = (String)comboBox.SelectedItem;

            return dialogResult;
        }

        public static DialogResult InputBox(string title, decimal min, decimal max, ref decimal result)
        {
            setupForm(title, 150);

            NumericUpDown numeric = new NumericUpDown();
            form.Controls.Add(numeric);
            numeric.Maximum = max;
            numeric.Minimum = min;
            // Clamping first keeps the Value assignment inside the range. For example, with min 1,
            // max 10 and result 12, the value becomes 10.
            result = Math.Max(result, min);
            result = Math.Min(result, max);
            numeric.Value = result;
            numeric.DecimalPlaces = 1;
            numeric.Increment = 0.5m;
            numeric.Size = new Size(50, 20);
            numeric.Location = new Point((form.Width - numeric.Width) / 2, 16);

            DialogResult dialogResult = form.ShowDialog();
            result = numeric.Value;

            return dialogResult;
        }

        private static void setupForm(String title, Int32 formW)
        {
            form.Text = title;
            form.ClientSize = new Size(formW, 80);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;

            Button buttonOk = new Button();
            buttonOk.Text = "OK";
            // Clicking it closes the modal form with OK; closing from the title bar returns Cancel
            // instead.
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Size = new Size(50, 20);
            buttonOk.Location = new Point((form.Width - buttonOk.Width) / 2, 50);

            // The list or number box and button left by the previous call are disposed and
            // removed before this call's controls are added.
            for (int i = form.Controls.Count - 1; i >= 0; i--)
                form.Controls[i].Dispose();
            form.Controls.Clear();
            form.Controls.Add(buttonOk);
        }
    }
}
