using System;
using System.Drawing;

namespace EmbedUIResEditor.Classes
{
    /// <summary>
    /// Class displaying STM32 Fonts.
    /// </summary>
    public class STM32Fonts
    {
        #region Private Variables

        // Definition of the Fonts
        private static STM32Font8x12 SmallFont = new STM32Font8x12();       // Height:12 Width:8
        /// <summary>
        /// Both fonts are static and shared by every call; a glyph's size comes from the array it
        /// returns, not from the field comment.
        /// </summary>
        private static STM32Font16x24 BigFont = new STM32Font16x24();       // Height:24 Width:16

        #endregion

        #region Public Methods

        /// <summary>
        /// Get Bitmap for given char, font, colors and orientation
        /// </summary>
        /// <param name="InputChar"></param>
        /// <param name="ForeColor"></param>
        /// <param name="BackColor"></param>
        /// <param name="FontSize"></param>
        /// <param name="FontOrientation"></param>
        /// <returns></returns>
        public static Image GetCharImage(char InputChar, Color ForeColor, Color BackColor, STM32FontSizes FontSize, FontOrientations FontOrientation)
        {
            // Stays null when FontSize is neither FONT_BIG nor FONT_SMALL, and the method then
            // returns null.
            bool[,] CurFontChar = null;
            int CharHeight = 0, CharWidth = 0;

            // Get the char bitmap
            LetterOrientations LetterOrientation = LetterOrientations.Horizontal;
            // Translate FontOrientation to LetterOrientation
            switch (FontOrientation)
            {
                // Any other FontOrientation value keeps the Horizontal default set above.
                case FontOrientations.GL_HORIZONTAL:
                    LetterOrientation = LetterOrientations.Horizontal;
                    break;
                case FontOrientations.GL_LEFT_VERTICAL:
                    LetterOrientation = LetterOrientations.LeftVertical;
                    break;
                case FontOrientations.GL_RIGHT_VERTICAL:
                    LetterOrientation = LetterOrientations.RightVertical;
                    break;
                default:
                    break;
            }

            if (FontSize == STM32FontSizes.FONT_BIG)
            {
                CurFontChar = BigFont.GetBitmap(InputChar, LetterOrientation);
                // The glyph array is indexed [row, column], so dimension 0 is the height and
                // dimension 1 the width.
                CharHeight = CurFontChar.GetLength(0);
                CharWidth = CurFontChar.GetLength(1);
            }
            else if (FontSize == STM32FontSizes.FONT_SMALL)
            {
                CurFontChar = SmallFont.GetBitmap(InputChar, LetterOrientation);
                CharHeight = CurFontChar.GetLength(0);
                CharWidth = CurFontChar.GetLength(1);
            }

            if (CurFontChar == null)
            {
                return null;
            }

            // Make Color Bitmap from boolean bitmap
            Bitmap CharImage = new Bitmap(CharWidth, CharHeight);

            for (int i = 0; i < CharHeight; i++)
            {
                for (int j = 0; j < CharWidth; j++)
                {
                    if (CurFontChar[i, j])
                    {
                        // SetPixel takes (x, y), so the column index j comes first and the row
                        // index i second.
                        CharImage.SetPixel(j, i, ForeColor);
                    }
                    else
                    {
                        CharImage.SetPixel(j, i, BackColor);
                    }
                }
            }

            return CharImage;
        }

        /// <summary>
        /// Returns a bitmap of current string parameter.
        /// </summary>
        /// <param name="InputString"></param>
        /// <param name="ForeColor"></param>
        /// <param name="BackColor"></param>
        /// <param name="FontSize"></param>
        /// <param name="FontOrientation"></param>
        /// <returns></returns>
        public static Image GetStringImage(string InputString, Color ForeColor, Color BackColor, STM32FontSizes FontSize, FontOrientations FontOrientation)
        {
            // If an empty sting passed on
            if (string.IsNullOrEmpty(InputString))
            {
                // Null or empty input gives null, so callers must handle a missing image.
                return null;
            }

            #region Determine Image Size

            // Horizontal text adds up the widths and takes the height of the first char; vertical
            // text adds up the heights and takes the width of the first char. For 8x12 glyphs,
            // "AB" is 16x12 horizontally and 12x16 vertically, as a vertical glyph is turned.
            int StringImageHeight = 0;
            int StringImageWidth = 0;

            char[] CharArray = InputString.ToCharArray();
            System.Drawing.Image[] CharBitmap = new System.Drawing.Image[CharArray.Length];
            System.Drawing.Image CurCharBitmap = null;

            for (int i = 0; i < CharArray.Length; i++)
            {
                // Get this char's bitmap
                CurCharBitmap = STM32Fonts.GetCharImage(CharArray[i], ForeColor, BackColor, FontSize, FontOrientation);
                // Add font char bitmap to the list
                CharBitmap[i] = CurCharBitmap;

                // If its the first char, get its height, and all consequtive chars below it
                if ((i == 0) || (FontOrientation == FontOrientations.GL_LEFT_VERTICAL) || (FontOrientation == FontOrientations.GL_RIGHT_VERTICAL))
                {
                    // Only the first char sets the cross dimension, so every glyph of one font
                    // must share it.
                    StringImageHeight += (int)CurCharBitmap.PhysicalDimension.Height;
                }

                // If its the first char, get its widht only
                if ((i == 0) || (FontOrientation == FontOrientations.GL_HORIZONTAL))
                {
                    StringImageWidth += (int)CurCharBitmap.PhysicalDimension.Width;
                }
            }

            #endregion

            #region Draw The String

            // Create empty bitmap by the dimensions found
            // This bitmap will be returned from this function
            Bitmap StringImage = new Bitmap(StringImageWidth, StringImageHeight);

            // Disposed once all chars are drawn; the returned bitmap belongs to the caller.
            Graphics G = Graphics.FromImage(StringImage);

            int CurLocX = 0;
            int CurLocY = 0;
            switch (FontOrientation)
            {
                case FontOrientations.GL_HORIZONTAL:
                    for (int i = 0; i < CharArray.Length; i++)
                    {
                        // Get this char's bitmap
                        CurCharBitmap = CharBitmap[i];
                        // Draw Char Bitmap on to the new bitmap
                        G.DrawImage(CurCharBitmap, CurLocX, CurLocY);
                        // Advance location
                        CurLocX += (int)CurCharBitmap.PhysicalDimension.Width;
                        // Dispose bitmap
                        CurCharBitmap.Dispose();
                    }
                    // Each char bitmap is disposed right after it is drawn, so CharBitmap must not
                    // be used after this switch.
                    break;

                // Chars are drawn in reverse order from the top, so the last char sits at the top
                // and the text reads bottom to top.
                case FontOrientations.GL_LEFT_VERTICAL:
                    for (int i = 0; i < CharArray.Length; i++)
                    {
                        // Get this char's bitmap
                        CurCharBitmap = CharBitmap[(CharArray.Length - 1) - i];
                        // Draw Char Bitmap on to the new bitmap
                        G.DrawImage(CurCharBitmap, CurLocX, CurLocY);
                        // Advance location
                        CurLocY += (int)CurCharBitmap.PhysicalDimension.Height;
                        // Dispose bitmap
                        CurCharBitmap.Dispose();
                    }
                    break;

                case FontOrientations.GL_RIGHT_VERTICAL:
                    for (int i = 0; i < CharArray.Length; i++)
                    {
                        // Get this char's bitmap
                        CurCharBitmap = CharBitmap[i];
                        // Draw Char Bitmap on to the new bitmap
                        G.DrawImage(CurCharBitmap, CurLocX, CurLocY);
                        // Advance location
                        CurLocY += (int)CurCharBitmap.PhysicalDimension.Height;
                        // Dispose bitmap
                        CurCharBitmap.Dispose();
                    }
                    break;

                default:
                    break;
            }

            G.Dispose();

            return StringImage;

            #endregion
        }

        #endregion
    }
}
