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
            Assert.Equal(0, canvas.GetPixel(20, 12).A);
        }

        [Fact]
        public void NewSheetPreview_scales_the_sheet_down_and_up()
        {
            Sheet sheet = new Sheet(Ui.Folder(8, "1.png", "2.png", "3.png", "4.png"));

            Bitmap quarter = sheet.NewSheetPreview(3, 2, 4, true);
            Bitmap twice = sheet.NewSheetPreview(3, 2, 2, false);

            Assert.Equal(new Size(6, 4), quarter.Size);
            Assert.Equal(Ui.Colors[3].ToArgb(), quarter.GetPixel(1, 3).ToArgb());
            Assert.Equal(new Size(48, 32), twice.Size);
            Assert.Equal(Ui.Colors[2].ToArgb(), twice.GetPixel(40, 8).ToArgb());
            Assert.Equal(Ui.Colors[3].ToArgb(), twice.GetPixel(8, 24).ToArgb());
        }
    }
}
