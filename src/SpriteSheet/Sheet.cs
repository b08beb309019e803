/*
 * Builds a sprite sheet by drawing equal-sized frames onto one bitmap, row by row from the top
 * left. Frames come either from every image file in a folder, sorted by path, or from each frame
 * of an animated image. Both constructors take the cell size from the first frame. NewSheet
 * renders at full size, and NewSheetPreview renders shrunk or enlarged by an integer factor. Both
 * overwrite the shared canvas, x_Max and y_Max, and on any error show a message box and return a
 * placeholder bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using System.Windows.Forms;


namespace SpriteSheetGen
{
    class Sheet
    {
        List<string> filePaths;
        string directory;
        public List<Bitmap> folderContents = new List<Bitmap>();

        Bitmap canvas;

        /// <summary>
        /// Cell size used for every frame: each frame is stretched into an x_Base by y_Base
        /// rectangle, whatever its own size.
        /// </summary>
        public int x_Base;
        public int y_Base;
        public int x_Max;
        public int y_Max;

        Timer timer = new Timer();


        ////////////////////
        public Sheet(string dir)
        {
            this.Dir = dir;

            // With no directory, no frames load and the cell size stays zero, so a later sheet
            // becomes a zero-width Bitmap, which throws and falls into the catch.
            if (this.Dir == null || this.Dir == "")
            {
                return;
            }
            else
            {
                this.loadFolderContents();
            }
        }

        public string Dir
        {
            set { directory = value; }
            get { return directory; }
        }


        ////////////////////
        public Sheet(Image gifImg)
        {
            FrameDimension frameDimension = new FrameDimension(gifImg.FrameDimensionsList[0]);

            // Gets the number of frames from the animation
            int frameNum = gifImg.GetFrameCount(frameDimension);
            for (int i = 0; i < frameNum; i++)
            {
                // Selects one frame at a time.
                gifImg.SelectActiveFrame(frameDimension, i);

                // Copying into a new Bitmap captures the currently selected frame, so later
                // SelectActiveFrame calls do not change frames already stored.
                folderContents.Add(new Bitmap(gifImg));
            }
            // Convert.ToInt16 throws OverflowException for widths or heights above 32767.
            x_Base = Convert.ToInt16(folderContents[0].Width);
            y_Base = Convert.ToInt16(folderContents[0].Height);
        }

        ////////////////////
        public Bitmap NewSheet(int columns, int rows)
        {
            try
            {
                int filesMax = folderContents.Count() - 1;


                x_Max = x_Base * columns;
                y_Max = y_Base * rows;

                canvas = new Bitmap(x_Max, y_Max);

                int x_Current = 0;
                int y_Current = 0;

                using (Graphics g = Graphics.FromImage(canvas))
                {
                    for (int i = 0; i <= filesMax; i++)
                    {
                        // Wraps to the next row once a row fills. Example: x_Base 32 and 4 columns
                        // give x_Max 128; after four frames x_Current is 128 > 127, so the fifth
                        // frame goes to (0, 32). Frames beyond columns × rows land outside the
                        // canvas and are clipped.
                        if (x_Current > x_Max - 1)
                        {
                            x_Current = 0;
                            y_Current = y_Current + y_Base;        
                        }
                        g.DrawImage(folderContents[i], new Rectangle(x_Current, y_Current, x_Base, y_Base));
                        x_Current = x_Current + x_Base;
                    }

                    return canvas;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Error: " + x.Message);
                return new Bitmap(256, 256);
            }
        }
        ////////////////////
        public Bitmap NewSheetPreview(int columns, int rows, int scaleDivisor, bool downScale)
        {
            try
            {
                int filesMax = folderContents.Count() - 1;


                x_Max = x_Base * columns;
                y_Max = y_Base * rows;

                // Integer division truncates. With x_Base 30 and divisor 4, cells are 7 px wide at
                // x 0, 7 and 15, leaving a one-pixel gap. A divisor of zero throws
                // DivideByZeroException and is caught below.
                if (downScale) canvas = new Bitmap((x_Max / scaleDivisor), (y_Max / scaleDivisor));
                else canvas = new Bitmap((x_Max * scaleDivisor), (y_Max * scaleDivisor));

                int x_Current = 0;
                int y_Current = 0;


                using (Graphics g = Graphics.FromImage(canvas))
                {
                    for (int i = 0; i <= filesMax; i++)
                    {
                        if (x_Current > x_Max - 1)
                        {
                            x_Current = 0;
                            y_Current = y_Current + y_Base;
                        }
                        if (downScale) g.DrawImage(folderContents[i], new Rectangle(x_Current / scaleDivisor, y_Current / scaleDivisor, x_Base / scaleDivisor, y_Base / scaleDivisor));
                        else g.DrawImage(folderContents[i], new Rectangle(x_Current * scaleDivisor, y_Current * scaleDivisor, x_Base * scaleDivisor, y_Base * scaleDivisor));
                        x_Current = x_Current + x_Base;
                    }

                    return canvas;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Error: " + x.Message);
                return Properties.Resources.error;
            }
        }
        ////////////////////
        private void loadFolderContents()
        {
            filePaths = new List<string>(Directory.GetFiles(Dir));
            // Sorting is by string, so "10.png" comes before "2.png" and frame order follows that.
            filePaths.Sort();
            int fileCount = filePaths.Count();

            for (int i = 0; i < fileCount; i++)
            {
                try
                {
                    // Only ArgumentException is swallowed; other failures, such as an unreadable
                    // file, propagate out of the constructor.
                    folderContents.Add(new Bitmap(filePaths[i]));
                }
                catch (ArgumentException)
                {
                    //not an image (such as a system metadata file), so not a frame
                }
            }
            // With no images, x_Base and y_Base stay zero, and reading folderContents[0] below
            // would throw.
            if (folderContents.Count() == 0)
                return;
            x_Base = Convert.ToInt16(folderContents[0].Width);
            y_Base = Convert.ToInt16(folderContents[0].Height);
        }
    }
}
