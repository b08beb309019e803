using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpriteSheetGen.Tests
{
    /// <summary>
    /// Drives the program as a user would: its menus and windows, its dialogs and message boxes, and the frames it loads.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Frame colours in order. Folder uses one per name, Gif the first four.
        /// </summary>
        public static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Magenta };

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// GetValue call then throws.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(object owner, string item)
        {
            Field<ToolStripItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// Runs act. Each dialog it opens gets path as its file name and is accepted; each message box is read and closed.
        /// </summary>
        /// <returns>the messages shown</returns>
        public static List<string> Answering(Action act, string path = null)
        {
            var messages = new List<string>();
            var answered = new HashSet<Form>();
            // The timer ticks only while act pumps messages, for example inside a modal dialog's
            // own loop.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only modal forms are handled, which covers message boxes and file dialogs.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Message boxes are recognised by a private msgbox_text field and read for
                        // their text.
                        FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (message != null)
                        {
                            messages.Add((string)message.GetValue(dialog));
                            dialog.Close();
                        }
                        else if (answered.Add(dialog))
                        {
                            // The file name box is the plain ComboBox in DropDown style; the exact
                            // type check excludes subclasses. A dialog still open on a later tick
                            // is closed instead.
                            ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                            if (fileName != null)
                                fileName.Text = path;
                            ((Button)dialog.AcceptButton).PerformClick();
                        }
                        else
                            dialog.Close();
                    }
                };
                timer.Start();
                act();
            }
            return messages;
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static Form OpenWindow(string title)
        {
            // SingleOrDefault throws if two windows share the title.
            return Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Text == title);
        }

        public static string NewFolder()
        {
            // A random name gives each test its own folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A new folder with one PNG frame a name, each a square of the next of Colors.
        /// </summary>
        public static string Folder(int size, params string[] names)
        {
            string dir = NewFolder();
            for (int i = 0; i < names.Length; i++)
                using (Bitmap frame = new Bitmap(size, size))
                {
                    using (Graphics g = Graphics.FromImage(frame))
                        g.Clear(Colors[i]);
                    frame.Save(Path.Combine(dir, names[i]), ImageFormat.Png);
                }
            return dir;
        }

        /// <summary>
        /// A new GIF of 1x1 frames, frame i in Colors[i] (up to four).
        /// </summary>
        public static string Gif(int frames)
        {
            var bytes = new List<byte>(System.Text.Encoding.ASCII.GetBytes("GIF89a")) { 1, 0, 1, 0, 0xF1, 0, 0 };
            for (int i = 0; i < 4; i++)
                bytes.AddRange(new[] { Colors[i].R, Colors[i].G, Colors[i].B });
            for (int i = 0; i < frames; i++)
                // image descriptor, then the LZW codes clear, i, end at three bits each
                bytes.AddRange(new byte[] { 0x2C, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, (byte)(4 | i << 3 | 64), 1, 0 });
            bytes.Add(0x3B);
            string path = Path.Combine(NewFolder(), "frames.gif");
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        public static Form1 LoadedForm(string dir)
        {
            Form1 form = new Form1();
            form.Show();
            // The folder dialog is preset, so Answering only has to accept it.
            Field<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = dir;
            Answering(() => Click(form, "loadFolderToolStripMenuItem"));
            return form;
        }
    }
}
