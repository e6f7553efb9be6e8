/*
 * Tests for the device font bitmaps and the string images built from them. Each glyph is a bool
 * array indexed [row, column]. Vertical orientations are quarter turns of that array. A string
 * image lays one cell per character side by side or stacked, and sets the fore colour exactly
 * where a glyph bit is true.
 */
using System.Drawing;
using System.Linq;
using EmbedUIResEditor.Classes;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class DeviceFontTests
    {
        [Fact]
        public void StringImageHasTheCellSizesAndTheForeColourExactlyOnGlyphPixels()
        {
            STM32Font8x12 font = new STM32Font8x12();
            // In the 8x12 font a glyph is 12 rows by 8 columns.
            bool[,] a = font.GetBitmap('A');
            bool[,] b = font.GetBitmap('B');
            Assert.Contains(true, a.Cast<bool>());

            // Two small cells side by side make 2 × 8 = 16 by 12.
            Bitmap horizontal = (Bitmap)STM32Fonts.GetStringImage("AB", Color.Red, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL);
            Assert.Equal(new Size(16, 12), horizontal.Size);
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 16; x++)
                    Assert.Equal(x < 8 ? a[y, x] : b[y, x - 8], horizontal.GetPixel(x, y).ToArgb() == Color.Red.ToArgb());

            // Turned a quarter counter-clockwise and stacked last character first, to read upward.
            bool[,] aLeft = font.GetBitmap('A', LetterOrientations.LeftVertical);
            bool[,] bLeft = font.GetBitmap('B', LetterOrientations.LeftVertical);
            Bitmap vertical = (Bitmap)STM32Fonts.GetStringImage("AB", Color.Red, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_LEFT_VERTICAL);
            // Stacked cells swap the sizes: 12 wide and 2 × 8 = 16 high.
            Assert.Equal(new Size(12, 16), vertical.Size);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 12; x++)
                {
                    // The top eight rows hold the turned B and the next eight the turned A.
                    Assert.Equal(y < 8 ? bLeft[y, x] : aLeft[y - 8, x], vertical.GetPixel(x, y).ToArgb() == Color.Red.ToArgb());
                    if (y < 8)
                        Assert.Equal(a[x, 7 - y], aLeft[y, x]);
                }

            // The big size uses 16 by 24 cells, so "AB" becomes 32 by 24.
            Image big = STM32Fonts.GetStringImage("AB", Color.Red, Color.Transparent, STM32FontSizes.FONT_BIG, FontOrientations.GL_HORIZONTAL);
            Assert.Equal(new Size(32, 24), big.Size);
        }

        [Fact]
        public void RightVerticalTurnsClockwiseAndCharactersOutsideAsciiGiveBlankCells()
        {
            STM32Font16x24 font = new STM32Font16x24();
            bool[,] g = font.GetBitmap('g');
            // A right turn of a 24 by 16 glyph gives 16 rows by 24 columns.
            bool[,] gRight = font.GetBitmap('g', LetterOrientations.RightVertical);
            Assert.Equal(16, gRight.GetLength(0));
            Assert.Equal(24, gRight.GetLength(1));
            for (int r = 0; r < 16; r++)
                for (int c = 0; c < 24; c++)
                    Assert.Equal(g[23 - c, r], gRight[r, c]);

            // A character outside ASCII still gets a full-size cell, but every bit in it is false.
            bool[,] accented = font.GetBitmap('é');
            Assert.Equal(24, accented.GetLength(0));
            Assert.Equal(16, accented.GetLength(1));
            Assert.DoesNotContain(true, accented.Cast<bool>());
            // The string image therefore still takes one 8 by 12 cell for it.
            Assert.Equal(new Size(8, 12), STM32Fonts.GetStringImage("\u00e9", Color.Red, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL).Size);
        }
    }
}
