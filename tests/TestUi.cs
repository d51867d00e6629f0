using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace tests
{
    /// <summary>
    /// Helpers for driving forms: private members by name, modal dialogs answered by a timer, and
    /// pictures drawn into bitmaps.
    /// </summary>
    static class TestUi
    {
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs act; each modal form that it opens is handed to answer, which closes it, or else
        /// closed. Returns the text of those dialogs: for a message box, every string it holds.
        /// </summary>
        public static List<string> WithDialogs(Action act, Action<Form> answer = null)
        {
            var texts = new List<string>();
            // A form is answered once, though an answer may open dialogs of its own.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !before.Contains(f)).ToList())
                {
                    before.Add(f);
                    texts.Add(f.Text + "|" + string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                    if (answer == null) f.Close();
                    else answer(f);
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return texts;
        }

        public static Bitmap Draw(Rectangle rect, Action<Graphics> draw)
        {
            var bmp = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                draw(g);
            }
            return bmp;
        }

        public static int Count(Image img, Color c)
        {
            var bmp = (Bitmap)img;
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
            return n;
        }
    }
}
