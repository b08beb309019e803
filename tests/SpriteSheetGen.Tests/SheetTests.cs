/*
 * Checks Sheet.NewSheet without a form: five 8 pixel frames in 3 by 2 give a 24x16 canvas.
 */
using System.Drawing;
using Xunit;

namespace SpriteSheetGen.Tests
{
    public class SheetTests
    {
        [Fact]
        public void NewSheet_lays_the_frames_left_to_right_then_down()
        {
            Sheet sheet = new Sheet(Ui.Folder(8, "1.png", "2.png", "3.png", "4.png", "5.png"));

            Bitmap canvas = sheet.NewSheet(3, 2);

            Assert.Equal(new Size(24, 16), canvas.Size);
            for (int i = 0; i < 5; i++)
                Assert.Equal(Ui.Colors[i].ToArgb(), canvas.GetPixel(i % 3 * 8 + 4, i / 3 * 8 + 4).ToArgb());
            // The unused sixth cell stays transparent.
            Assert.Equal(0, canvas.GetPixel(20, 12).A);
        }
    }
}
