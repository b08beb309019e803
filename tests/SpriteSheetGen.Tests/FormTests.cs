/*
 * Drives the real Form1 through its private fields with the Ui helpers: loading frames from a
 * folder or a GIF, the scale menu, the sheet and animation previews, saving a sheet and the
 * contact link. Most tests build a Form1 directly, while RunProgram starts the program's entry
 * point and reaches its form from a timer on the message loop. Tests share Application.OpenForms,
 * the process PATH and the current directory, so each closes its windows and restores what it
 * changes, and Ui turns off parallel test runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SpriteSheetGen.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Order matters: the first entry is the item checked on a fresh form, and a 2 pixel frame
        /// at that scale leaves nothing to draw.
        /// </summary>
        static readonly string[] ScaleItems = { "scaleQuarterToolStripMenuItem", "scaleHalfToolStripMenuItem", "scaleOrigToolStripMenuItem", "scaleDoubleToolStripMenuItem1" };
        /// <summary>
        /// The same two-line text is expected whether only the columns or only the rows are bad,
        /// including text that is not a number.
        /// </summary>
        const string SizeRefusal = "Colomns can't be less than 1!\nRows can't be less than 1!";

        /// <summary>
        /// The picture of the one open sheet preview, which is then closed.
        /// </summary>
        static Image TakePreview()
        {
            // OpenWindow returns null when no window has this title and throws when there are
            // several, so this also checks that exactly one preview is open.
            Form preview = Ui.OpenWindow("Sprite Sheet Preview");
            Image shown = preview.Controls.OfType<PictureBox>().Single().Image;
            preview.Close();
            return shown;
        }

        /// <summary>
        /// Starts the program; once its Form1 is open, hands it to whileOpen. Tells whether the form was still open a moment later.
        /// </summary>
        static bool RunProgram(Action<Form1> whileOpen)
        {
            // handed makes whileOpen run on the first tick that finds the form; any later tick
            // that still finds it records leftOpen and closes it so the program can end.
            bool handed = false, leftOpen = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                // A Windows Forms timer raises Tick on the message loop, which only runs once the
                // entry point below starts it.
                timer.Tick += (sender, e) =>
                {
                    // Until the program has created its form, ticks just wait.
                    Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault();
                    if (form == null)
                        return;
                    if (handed)
                    {
                        leftOpen = true;
                        form.Close();
                        return;
                    }
                    handed = true;
                    whileOpen(form);
                };
                timer.Start();
                // Blocks until the program's message loop ends, so leftOpen is final when it is
                // returned.
                typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
            }
            return leftOpen;
        }

        [Fact]
        public void Start_opens_Form1_with_the_settings_disabled_until_frames_load()
        {
            // Values are captured inside the callback and asserted only after the program has
            // exited.
            string title = null;
            bool[] enabled = null, checkedScales = null;
            Size logo = Size.Empty;
            RunProgram(form =>
            {
                title = form.Text;
                enabled = new[] { Ui.Field<GroupBox>(form, "gbSettings").Enabled, Ui.Field<ToolStripItem>(form, "previewToolStripMenuItem").Enabled, Ui.Field<ToolStripItem>(form, "generateToolStripMenuItem").Enabled };
                checkedScales = ScaleItems.Select(item => Ui.Field<ToolStripMenuItem>(form, item).Checked).ToArray();
                logo = Ui.Field<PictureBox>(form, "pbLogo").Image.Size;
                // Closing here ends the program, so no later tick finds the form.
                form.Close();
            });

            Assert.Equal("Sprite Sheet Generator 0.8.5", title);
            Assert.Equal(new[] { false, false, false }, enabled);
            Assert.Equal(new[] { true, false, false, false }, checkedScales);
            // Compared by size, since the logo box starts with the Icon resource.
            Assert.Equal(Properties.Resources.Icon.Size, logo);
        }

        [Fact]
        public void Exit_closes_the_program()
        {
            Form1 opened = null;
            // Exit must close the form during the first callback, otherwise a later tick sets
            // leftOpen.
            bool leftOpen = RunProgram(form =>
            {
                opened = form;
                Ui.Click(form, "exitToolStripMenuItem");
            });

            Assert.False(leftOpen);
            Assert.True(opened.IsDisposed);
        }

        [Fact]
        public void Load_Folder_takes_every_image_sorted_by_name_as_a_frame()
        {
            // b.png, a.png and c.png get Colors[0], [1] and [2]; sorted by name the frames become
            // Colors[1], [0], [2]. The text file must be skipped, leaving 3 frames, hence 3
            // columns by 1 row.
            string dir = Ui.Folder(4, "b.png", "a.png", "c.png");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "not an image");
            using (Form1 form = Ui.LoadedForm(dir))
            {
                // The logo box shows the first frame after sorting, a.png.
                Bitmap first = (Bitmap)Ui.Field<PictureBox>(form, "pbLogo").Image;
                Assert.Equal(Ui.Colors[1].ToArgb(), first.GetPixel(0, 0).ToArgb());
                Assert.Equal(new[] { Ui.Colors[1], Ui.Colors[0], Ui.Colors[2] }.Select(c => c.ToArgb()),
                    Ui.Field<Sheet>(form, "mySheet").folderContents.Select(frame => frame.GetPixel(0, 0).ToArgb()));
                Assert.Equal("3", Ui.Field<TextBox>(form, "txtCol").Text);
                Assert.Equal("1", Ui.Field<TextBox>(form, "txtRow").Text);
                Assert.True(Ui.Field<GroupBox>(form, "gbSettings").Enabled);
                Assert.True(Ui.Field<ToolStripItem>(form, "previewToolStripMenuItem").Enabled);
                Assert.True(Ui.Field<ToolStripItem>(form, "generateToolStripMenuItem").Enabled);
            }
            // An empty folder loads no frames, so the preview stays disabled.
            using (Form1 form = Ui.LoadedForm(Ui.NewFolder()))
                Assert.False(Ui.Field<ToolStripItem>(form, "previewToolStripMenuItem").Enabled);
        }

        [Fact]
        public void Load_GIF_takes_its_frames_in_order()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // The file dialog is accepted with the GIF's path; its three 1x1 frames use
                // Colors[0] to [2].
                Ui.Answering(() => Ui.Click(form, "loadGIFToolStripMenuItem"), Ui.Gif(3));

                Assert.Equal(Ui.Colors.Take(3).Select(c => c.ToArgb()),
                    Ui.Field<Sheet>(form, "mySheet").folderContents.Select(frame => frame.GetPixel(0, 0).ToArgb()));
                Assert.Equal(Ui.Colors[0].ToArgb(), ((Bitmap)Ui.Field<PictureBox>(form, "pbLogo").Image).GetPixel(0, 0).ToArgb());
                Assert.Equal("3", Ui.Field<TextBox>(form, "txtCol").Text);
                Assert.Equal("1", Ui.Field<TextBox>(form, "txtRow").Text);
                Assert.True(Ui.Field<ToolStripItem>(form, "previewToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void Each_scale_item_is_the_only_one_checked()
        {
            // The form is never shown; clicking the menu items still updates their checks.
            using (Form1 form = new Form1())
                foreach (string item in ScaleItems.Reverse())
                {
                    Ui.Click(form, item);
                    // Going from last to first, each click must move the only check to the clicked
                    // item.
                    Assert.Equal(ScaleItems.Select(i => i == item), ScaleItems.Select(i => Ui.Field<ToolStripMenuItem>(form, i).Checked));
                }
        }

        [Fact]
        public void Sheet_preview_shows_the_frames_in_Colomns_x_Rows_at_the_chosen_scale_once()
        {
            // Five 8 pixel frames in 3 by 2 make 24x16 at full size. At half scale that is 12x8,
            // and frame 4 (column 1, row 1) covers 4 to 8, so (6,6) falls in it.
            using (Form1 form = Ui.LoadedForm(Ui.Folder(8, "1.png", "2.png", "3.png", "4.png", "5.png")))
            {
                Ui.Field<TextBox>(form, "txtCol").Text = "3";
                Ui.Field<TextBox>(form, "txtRow").Text = "2";
                Ui.Click(form, "scaleHalfToolStripMenuItem");

                Ui.Click(form, "sheetToolStripMenuItem");
                // The second click must not leave a second preview open, or TakePreview throws.
                Ui.Click(form, "sheetToolStripMenuItem");

                Bitmap sheet = (Bitmap)TakePreview();
                Assert.Equal(new Size(12, 8), sheet.Size);
                Assert.Equal(Ui.Colors[4].ToArgb(), sheet.GetPixel(6, 6).ToArgb());

                Ui.Click(form, "scaleDoubleToolStripMenuItem1");
                Ui.Click(form, "sheetToolStripMenuItem");
                sheet = (Bitmap)TakePreview();
                // At double scale frame 4 covers 16 to 32 on both axes, which holds (18,18).
                Assert.Equal(new Size(48, 32), sheet.Size);
                Assert.Equal(Ui.Colors[4].ToArgb(), sheet.GetPixel(18, 18).ToArgb());
            }
        }

        [Fact]
        public void Sheet_preview_refuses_a_size_below_1_and_shows_a_failure_with_the_error_image()
        {
            using (Form1 form = Ui.LoadedForm(Ui.Folder(2, "1.png", "2.png")))
            {
                Ui.Field<TextBox>(form, "txtCol").Text = "x";
                // Answering returns every message box text, so exactly one refusal is expected.
                Assert.Equal(new[] { SizeRefusal }, Ui.Answering(() => Ui.Click(form, "sheetToolStripMenuItem")));
                Ui.Field<TextBox>(form, "txtCol").Text = "2";
                Ui.Field<TextBox>(form, "txtRow").Text = "0";
                Assert.Equal(new[] { SizeRefusal }, Ui.Answering(() => Ui.Click(form, "sheetToolStripMenuItem")));
                // A refused size must open no preview.
                Assert.Null(Ui.OpenWindow("Sprite Sheet Preview"));

                // at .25x a 2 pixel frame leaves no pixel to draw
                Ui.Field<TextBox>(form, "txtRow").Text = "1";
                // The rows are valid again, so the failure now comes from drawing; a message box
                // and a preview holding the error image both appear.
                string message = Ui.Answering(() => Ui.Click(form, "sheetToolStripMenuItem")).Single();
                Image shown = TakePreview();
                Assert.StartsWith("Error: ", message);
                Assert.Equal(Properties.Resources.error.Size, shown.Size);
            }
        }

        [Fact]
        public void Animation_preview_steps_through_the_frames_with_wrap_around()
        {
            // Three 4 pixel frames; the counter shown is one-based.
            using (Form1 form = Ui.LoadedForm(Ui.Folder(4, "1.png", "2.png", "3.png")))
            {
                Ui.Click(form, "animationToolStripMenuItem");
                Form window = Ui.OpenWindow("Animation Preview");
                try
                {
                    Control frame = window.Controls["FrameNumber"];
                    Assert.Equal("1", frame.Text);
                    ((Button)window.Controls["Back"]).PerformClick();
                    // Back from the first frame wraps to the last.
                    Assert.Equal("3", frame.Text);
                    ((Button)window.Controls["Next"]).PerformClick();
                    // Next from the last frame wraps to the first.
                    Assert.Equal("1", frame.Text);
                    ((Button)window.Controls["Next"]).PerformClick();
                    Assert.Equal("2", frame.Text);
                    // Frame "2" is the second frame, painted Colors[1].
                    Assert.Equal(Ui.Colors[1].ToArgb(), ((Bitmap)window.Controls.OfType<PictureBox>().Single().Image).GetPixel(0, 0).ToArgb());
                }
                finally
                {
                    // Closed in finally so a failed check does not leave the window in OpenForms
                    // for later tests.
                    window.Close();
                }
            }
        }

        [Fact]
        public void Generate_saves_the_full_size_sheet_where_the_dialog_says()
        {
            // A fresh folder, so the file cannot exist beforehand.
            string output = Path.Combine(Ui.NewFolder(), "sheet.png");
            using (Form1 form = Ui.LoadedForm(Ui.Folder(8, "1.png", "2.png", "3.png")))
            {
                Ui.Field<TextBox>(form, "txtCol").Text = "2";
                Ui.Field<TextBox>(form, "txtRow").Text = "2";

                // The save dialog gets output as its file name; success shows no message box.
                Assert.Empty(Ui.Answering(() => Ui.Click(form, "generateToolStripMenuItem"), output));
            }
            using (Bitmap saved = new Bitmap(output))
            {
                // Three 8 pixel frames in 2 by 2 make 16x16 at full size even though the form is
                // at its first scale. Frame 2 sits at column 0, row 1 (x 0 to 8, y 8 to 16), so
                // (4,12) is Colors[2].
                Assert.Equal(new Size(16, 16), saved.Size);
                Assert.Equal(Ui.Colors[2].ToArgb(), saved.GetPixel(4, 12).ToArgb());
            }
        }

        [Fact]
        public void Generate_refuses_a_size_below_1_and_shows_a_failure()
        {
            string output = Path.Combine(Ui.NewFolder(), "sheet.png");
            using (Form1 form = Ui.LoadedForm(Ui.Folder(8, "1.png")))
            {
                Ui.Field<TextBox>(form, "txtCol").Text = "x";
                Assert.Equal(new[] { SizeRefusal }, Ui.Answering(() => Ui.Click(form, "generateToolStripMenuItem"), output));
                Ui.Field<TextBox>(form, "txtCol").Text = "0";
                Assert.Equal(new[] { SizeRefusal }, Ui.Answering(() => Ui.Click(form, "generateToolStripMenuItem"), output));
                // Neither refusal may write the file.
                Assert.False(File.Exists(output));

                // too big a sheet for a bitmap
                Ui.Field<TextBox>(form, "txtCol").Text = Ui.Field<TextBox>(form, "txtRow").Text = "32767";
                // 32767 cells of 8 pixels give a side of 262136 pixels, so the failure is reported
                // as a message.
                string message = Ui.Answering(() => Ui.Click(form, "generateToolStripMenuItem"), output).Single();

                Assert.StartsWith("Error: ", message);
            }
        }

        [Fact]
        public void The_contact_link_opens_the_mail_client_on_the_address()
        {
            // Walks up from the test directory to the first one holding stubs. If none exists,
            // GetDirectoryName returns null at the root and Path.Combine throws.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root);
            string path = Environment.GetEnvironmentVariable("PATH"), directory = Environment.CurrentDirectory;
            // The stubs folder goes first on the colon-separated PATH, so a program there is found
            // before any other of the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs") + ":" + path);
            // A new current directory means a mail.txt from another run cannot satisfy the check.
            Environment.CurrentDirectory = Ui.NewFolder();
            try
            {
                using (Form1 form = new Form1())
                {
                    LinkLabel link = Ui.Field<LinkLabel>(form, "linkLabel1");
                    // OnLinkClicked is protected, so it is invoked by reflection with the first
                    // link, as a click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
                Stopwatch watch = Stopwatch.StartNew();
                // The launched process runs on its own, so the file is awaited for up to 5
                // seconds, then given 100 ms more to finish writing.
                while (!File.Exists("mail.txt") && watch.ElapsedMilliseconds < 5000)
                    System.Threading.Thread.Sleep(20);
                System.Threading.Thread.Sleep(100);
                Assert.Equal(new[] { "mail to contact@spritetools.example, subject SpriteGen_8.5" }, File.ReadAllLines("mail.txt"));
            }
            finally
            {
                // Restored in finally so later tests see the original directory and PATH.
                Environment.CurrentDirectory = directory;
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
