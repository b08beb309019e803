using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpriteSheetGen.Tests
{
    /// <summary>
    /// Drives the Animation preview window through its controls, found by name.
    /// </summary>
    public class AnimationTests
    {
        /// <summary>
        /// Opens an Animation on the given number of blank 4x4 frames. Its window is read from the
        /// private preWindow field.
        /// </summary>
        static Animation Open(int frames, out Form window)
        {
            Animation animation = new Animation(new Point(4, 4), Enumerable.Range(0, frames).Select(i => new Bitmap(4, 4)).ToList());
            animation.Show();
            window = Ui.Field<Form>(animation, "preWindow");
            return animation;
        }

        /// <summary>
        /// The frame numbers shown while the window runs for the given time.
        /// </summary>
        static HashSet<string> Shown(Form window, int milliseconds)
        {
            HashSet<string> shown = new HashSet<string>();
            Stopwatch watch = Stopwatch.StartNew();
            // Pumps messages so the playback timer ticks, collecting each distinct frame label
            // about every 2 ms.
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                shown.Add(window.Controls["FrameNumber"].Text);
                System.Threading.Thread.Sleep(2);
            }
            return shown;
        }

        static bool[] InputsEnabled(Form window)
        {
            return new[] { "Start", "End", "FPS", "Back", "Next" }.Select(name => window.Controls[name].Enabled).ToArray();
        }

        [Fact]
        public void Play_runs_the_frames_at_the_FPS_with_the_inputs_disabled_until_paused()
        {
            Open(3, out Form window);
            using (window)
            {
                Button play = (Button)window.Controls["Play"];
                // An FPS of 0 is refused with a message and leaves every input enabled.
                window.Controls["FPS"].Text = "0";
                Assert.Equal(new[] { "FPS can't be less than 1!" }, Ui.Answering(() => play.PerformClick()));
                Assert.Equal(new[] { true, true, true, true, true }, InputsEnabled(window));
                window.Controls["FPS"].Text = "50";

                play.PerformClick();
                // While playing, the range, FPS and step inputs are all disabled.
                Assert.Equal(new[] { false, false, false, false, false }, InputsEnabled(window));
                // At 50 FPS, 400 ms covers about 20 frames, enough to see all three.
                Assert.Equal(new HashSet<string> { "1", "2", "3" }, Shown(window, 400));

                play.PerformClick();
                // Lets the pause take effect before the inputs are read. After it only one frame
                // number shows.
                Ui.Pump(50);
                Assert.Equal(new[] { true, true, true, true, true }, InputsEnabled(window));
                Assert.Single(Shown(window, 200));
            }
        }

        [Fact]
        public void Start_and_End_limit_the_frames_played_and_a_bad_range_stops_play()
        {
            Open(5, out Form window);
            using (window)
            {
                Button play = (Button)window.Controls["Play"];
                window.Controls["FPS"].Text = "50";
                window.Controls["Start"].Text = "2";
                window.Controls["End"].Text = "3";

                play.PerformClick();
                Ui.Pump(100);
                // At 50 FPS, 300 ms is about 15 frames, and only frames 2 and 3 may show.
                Assert.Equal(new HashSet<string> { "2", "3" }, Shown(window, 300));
                play.PerformClick();

                // An End of 6 is past the 5 frames. A non-numeric Start below gets the same
                // message.
                window.Controls["End"].Text = "6";
                Assert.Equal(new[] { "Manual frame setup error!" }, Ui.Answering(() =>
                {
                    play.PerformClick();
                    // Pumps so that the refusal raised during playback is caught inside Answering.
                    Ui.Pump(300);
                }));
                Assert.Equal(new[] { true, true, true, true, true }, InputsEnabled(window));

                window.Controls["Start"].Text = "x";
                window.Controls["End"].Text = "3";
                Assert.Equal(new[] { "Manual frame setup error!" }, Ui.Answering(() =>
                {
                    play.PerformClick();
                    Ui.Pump(300);
                }));
            }
        }

        [Fact]
        public void Autozoom_switches_the_picture_between_AutoSize_and_Zoom_and_has_its_tooltip()
        {
            Animation animation = Open(2, out Form window);
            using (window)
            {
                CheckBox autoZoom = (CheckBox)window.Controls["cbAutoZoom"];
                PictureBox picture = window.Controls.OfType<PictureBox>().Single();

                autoZoom.Checked = false;
                Assert.Equal(PictureBoxSizeMode.Zoom, picture.SizeMode);
                autoZoom.Checked = true;
                Assert.Equal(PictureBoxSizeMode.AutoSize, picture.SizeMode);

                // OnMouseHover is protected, so it is invoked by reflection to raise the hover the
                // tooltip reacts to.
                typeof(Control).GetMethod("OnMouseHover", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(autoZoom, new object[] { System.EventArgs.Empty });
                // The tooltip text is read through the ToolTip's private tooltip_window field.
                Assert.Equal("Toggles Autozoom On/Off", Ui.Field<Control>(Ui.Field<ToolTip>(animation, "checkTip"), "tooltip_window").Text);
            }
        }
    }
}
