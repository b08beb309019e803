using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SpriteSheetGen
{
    /// <summary>
    /// A preview window that steps through a shared list of frames by hand or on a timer.
    /// currentFrame is a zero-based index into Frames, and the label shows it one-based, so index 0
    /// reads "1".
    /// </summary>
    class Animation
    {
        #region Props
        /// <summary>
        /// Must hold at least one bitmap, because createForm shows Frames[currentFrame] at index 0
        /// as soon as the window is built.
        /// </summary>
        List<Bitmap> Frames;
        Point dimXY;
        private Point DimXY
        {
            get { return dimXY; }
            set { dimXY = value; }
        }

        PictureBox aniBox;
        Form preWindow;
        /// <summary>
        /// Every handler that changes this wraps or clamps it back into 0..Frames.Count()-1 before
        /// indexing.
        /// </summary>
        int currentFrame = 0;

        Label frame_number,
              //Start label
              lblStart,
              //End label
              lblEnd,
              //Speed label
              lblFPS;

        /// <summary>
        /// Tracks whether the timer is running. Only playPause_Click flips it, and the error path
        /// in timer_Tick also goes through that handler.
        /// </summary>
        bool play = false;

        //Back button
        Button back,
               //Play button
               playPause,
               //forward button
               next;

        //Starting frame
        TextBox start,
                //Ending frame
                end,
                //Frames per second
                fps;
        #endregion
        #region PB Props
        //global timer
        System.Windows.Forms.Timer myTimer;
        //checkbox for whether you'd like to have autozoom on or not (set to on by default)
        CheckBox autoZoomOn;

        ToolTip checkTip;
        #endregion
        /// <summary>
        /// Only stores the inputs. No controls exist until Show calls createForm, so the handlers
        /// must not run before then.
        /// </summary>
        public Animation(Point p, List<Bitmap> frames)
        {
            DimXY = p;
            Frames = frames;
        }

        #region forms
        //Creates the form
        private void createForm()
        {
            #region PB Form
            //Setup the animation box
            aniBox = new PictureBox();
            //autosize mode
            aniBox.SizeMode = PictureBoxSizeMode.AutoSize;
            //having the size set at a maximum size (for the form) can quickly cause slowdown during large selections of sprites to render to this picturebox
            aniBox.MaximumSize = new System.Drawing.Size(512, 512);
            // Minimum equal to maximum gives the box a fixed 512x512 area. The controls below
            // start at Top 517 and the form is sized around that area.
            aniBox.MinimumSize = new System.Drawing.Size(512, 512);
            //let it align with the left and top
            aniBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            //put the first frame in the animation box
            aniBox.Image = Frames[currentFrame];
            #endregion

            //hard coded value, i know, but the form isn't supposed to be resizable so +/- is irrelevant.
            int center = 256;
            #region Setup Animation Controls
            //set back controls
            back = new System.Windows.Forms.Button
            {
                Name = "Back",
                Text = "<<",
                Top = 522,
                Left = center - 47,
                Size = new System.Drawing.Size(35, 25)
            };
            //set play controls
            playPause = new System.Windows.Forms.Button
            {
                Name = "Play",
                Text = "Play",
                Top = 522,
                Left = center - 12,
                Size = new System.Drawing.Size(45, 25)
            };
            //set next controls
            next = new System.Windows.Forms.Button
            {
                Name = "Next",
                Text = ">>",
                Top = 522,
                Left = center + 33,
                Size = new System.Drawing.Size(35, 25)
            };
            //Set current frame indicator
            frame_number = new System.Windows.Forms.Label
            {
                Name = "FrameNumber",
                Text = (currentFrame + 1).ToString(),
                Top = 523,
                Left = center + 75,
                BorderStyle = BorderStyle.FixedSingle,
                Width = 35
            };
            //set the starting frame Label
            lblStart = new System.Windows.Forms.Label
            {
                Name = "lblStart",
                Text = "Start",
                Top = 521,
                Left = 10,
                Width = 35
            };
            //setting the end frame Label
            lblEnd = new System.Windows.Forms.Label
            {
                Name = "lblEnd",
                Text = "End",
                Top = 541,
                Left = 10,
                Width = 35
            };
            //Setting the FPS Label
            lblFPS = new System.Windows.Forms.Label
            {
                Name = "lblFPS",
                Text = "FPS",
                Top = 521,
                Left = 75,
                Width = 35
            };
            //setting the starting frame input
            start = new System.Windows.Forms.TextBox
            {
                Name = "Start",
                Text = "",
                Top = 517,
                Left = 40,
                Width = 30,
                MaxLength = 2
            };
            //setting the end frame input
            end = new System.Windows.Forms.TextBox
            {
                Name = "End",
                Text = "",
                Top = 537,
                Left = 40,
                Width = 30,
                MaxLength = 2
            };
            //Setting the FPS input
            fps = new System.Windows.Forms.TextBox
            {
                Name = "FPS",
                Text = "12",
                Top = 517,
                Left = 105,
                Width = 30,
                MaxLength = 2
            };
            //Setting the autozoom checkbox
            autoZoomOn = new System.Windows.Forms.CheckBox
            {
                Name = "cbAutoZoom",
                Top = 541,
                Left = center + 75,
                Checked = true
            };
            // The handlers are attached after the checkbox is built with Checked = true, so that
            // initial value raises no CheckedChanged.
            autoZoomOn.CheckedChanged += autoZoom_Check;
            autoZoomOn.MouseHover += autoZoom_Hover;
            checkTip = new ToolTip();
            checkTip.UseFading = true;
            // Delay is in milliseconds, so the tip appears almost at once on hover.
            checkTip.InitialDelay = 1;
            #endregion

            #region Setup
            //Setting the global timer tick
            myTimer = new System.Windows.Forms.Timer();
            // Nothing ticks until Start. The interval is set from the FPS box each time play
            // begins.
            myTimer.Tick += timer_Tick;

            #region Click Events

            //back button click event
            back.Click += back_Click;
            //play button click event
            playPause.Click += playPause_Click;
            //next button click event
            next.Click += next_Click;
            #endregion
            #region Form Settings
            //setting all of the form settings of the child window
            preWindow = new Form();
            preWindow.ControlBox = true;
            preWindow.Controls.Add(aniBox);
            preWindow.Controls.Add(back);
            preWindow.Controls.Add(playPause);
            preWindow.Controls.Add(next);
            preWindow.Controls.Add(start);
            preWindow.Controls.Add(end);
            preWindow.Controls.Add(fps);
            preWindow.Controls.Add(frame_number);
            preWindow.Controls.Add(lblEnd);
            preWindow.Controls.Add(lblStart);
            preWindow.Controls.Add(lblFPS);
            preWindow.Controls.Add(autoZoomOn);
            preWindow.Text = "Animation Preview";
            // 530 by 603 fits the 512 box plus the two rows of controls below it. Min and max are
            // set to these same values, which locks the size.
            preWindow.Width = 530;
            preWindow.Height = 603;
            //can't resize, was too much of a pain to keep the items aligned correctly
            preWindow.MaximumSize = new System.Drawing.Size(preWindow.Width, preWindow.Height);
            preWindow.MinimumSize = new System.Drawing.Size(preWindow.Width, preWindow.Height);
            #endregion
            #endregion

        }
        #endregion
        #region Events
        private void autoZoom_Hover(object sender, EventArgs e)
        {
            // Shown at the checkbox's own position for 1500 ms.
            checkTip.Show("Toggles Autozoom On/Off", preWindow, new Point(autoZoomOn.Location.X, autoZoomOn.Location.Y), 1500);
        }
        //once the check box is set, depeding on if checked or not puts the picturebox in autozoom mode
        private void autoZoom_Check(object sender, EventArgs e)
        {
            // AutoSize draws the frame at its native pixel size inside the fixed bounds. Zoom
            // scales it to fit and keeps the aspect ratio.
            if (autoZoomOn.Checked)
                aniBox.SizeMode = PictureBoxSizeMode.AutoSize;
            else
                aniBox.SizeMode = PictureBoxSizeMode.Zoom;
        }
        /// <summary>
        /// Sets the global clock aspect of the animation set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The index advances first and is then pulled back into range. Empty start or end text
            // means loop over all frames.
            currentFrame += 1;
            if ((start.Text != "") && (end.Text != ""))
            {
                // Start and end are one-based and must satisfy 1 <= first <= last <= frame count.
                // Non-numeric text fails TryParse and lands in the error branch.
                if (Int16.TryParse(start.Text, out short first) && Int16.TryParse(end.Text, out short last) && (first >= 1) && (first <= last) && (last <= Frames.Count()))
                { 
                // With start 3 and end 5 over 10 frames, indices 2, 3, 4 play and then it jumps
                // back to 2. An index left outside the range by earlier stepping also re-enters at
                // first - 1.
                if (currentFrame < first - 1 || currentFrame > last - 1)
                {
                    currentFrame = first -1;
                }
                aniBox.Image = Frames[currentFrame];
                frame_number.Text = (currentFrame + 1).ToString();
        }else
                {
                    // The timer is stopped before the modal box, so it cannot tick again and raise
                    // the error repeatedly while the message is open.
                    myTimer.Stop();
                    MessageBox.Show("Manual frame setup error!");
                    // play is still true here, so this takes the pause branch. It resets the
                    // button and re-enables the inputs so the range can be corrected.
                    playPause.PerformClick();
                }
            }
            else
            {
                // Wraps to the first frame after the last one.
                if (currentFrame > Frames.Count() - 1)
                {
                    currentFrame = 0;
                }
                aniBox.Image = Frames[currentFrame];
                frame_number.Text = (currentFrame + 1).ToString();
            }
        }

        /// <summary>
        /// Shows the child window
        /// </summary>
        public void Show()
        {
            //creats the form based on the sprites from the sheet that is currently generated
            createForm();
            //displays the newly created animation preview window
            preWindow.Show();
        }
        /// <summary>
        /// next sprite if in  pause mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void next_Click(object sender, EventArgs e)
        {
            currentFrame++;
            // Stepping past the last frame wraps to index 0.
            if (currentFrame > Frames.Count() - 1)
                currentFrame = 0;

            aniBox.Image = Frames[currentFrame];
            frame_number.Text = (currentFrame + 1).ToString();
        }
        /// <summary>
        /// toggles the animation on and off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void playPause_Click(object sender, EventArgs e)
        {
            // The pause path restores the default button look and hands the inputs back.
            if (play)
            {
                playPause.BackColor = Color.Empty;
                playPause.UseVisualStyleBackColor = true;
                play = false;

                EnableControls();

                myTimer.Stop();
            }
            else if (!play)
            {
                // MaxLength 2 limits the rate to 1..99. The interval is 1000 / rate in whole
                // milliseconds, so 12 fps gives 83 ms and 99 fps gives 10 ms, never 0.
                if (!Int16.TryParse(fps.Text, out short rate) || rate < 1)
                {
                    MessageBox.Show("FPS can't be less than 1!");
                    return;
                }
                playPause.BackColor = Color.LightGreen;
                // The inputs are locked before the timer starts, so the range and rate cannot
                // change mid-playback. playPause stays enabled as the way to stop.
                DisableControls();
                play = true;

                myTimer.Interval = 1000 / rate;

                myTimer.Start();
            }
        }
        /// <summary>
        /// last sprite
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void back_Click(object sender, EventArgs e)
        {
            currentFrame--;
            // Stepping back from index 0 wraps to the last frame.
            if (currentFrame < 0)
                currentFrame = Frames.Count() - 1;
            
            aniBox.Image = Frames[currentFrame];
            frame_number.Text = (currentFrame + 1).ToString();
        }

        /// <summary>
        /// disables controls for the animation mode
        /// </summary>
        private void DisableControls()
        {
            fps.Enabled = false;
            start.Enabled = false;
            end.Enabled = false;
            next.Enabled = false;
            back.Enabled = false;
        }
        /// <summary>
        /// reenables controls for the animation mode
        /// </summary>
        private void EnableControls()
        {
            fps.Enabled = true;
            start.Enabled = true;
            end.Enabled = true;
            next.Enabled = true;
            back.Enabled = true;
            autoZoomOn.Enabled = true;
        }
        #endregion
    }
}
