using System;
using System.Drawing;
using EmbedUIResEditor;

namespace EmbedUIResEditor.Classes
{
    public abstract class FontDefinition
    {
        public abstract string FontName
        {
            get;
        }

        public abstract Size FontSize
        {
            get;
        }

        protected abstract int CharCount
        {
            get;
        }

        protected abstract int StartASCIICode
        {
            get;
        }

        protected abstract int FontWordSize
        {
            get;
        }

        protected abstract UInt32[] FontDefArray
        {
            get;
        }

        /// <summary>
        /// The virtual calls run before the derived constructor body, so the overrides must not
        /// depend on fields set in that body. The array must hold at least one word per character
        /// row: 95 characters of height 24 need 2280 entries.
        /// </summary>
        public FontDefinition()
        {
            int charHeight = FontSize.Height;

            int size_FontDefArray = CharCount * charHeight;

            if (FontDefArray.Length < size_FontDefArray)
            {
                throw new Exception("The font definition array does not conform to the font specificaions");
            }
        }

        public bool[,] GetBitmap(int CharCode)
        {
            return GetBitmap(CharCode, LetterOrientations.Horizontal);
        }

        public abstract bool[,] GetBitmap(int CharCode, LetterOrientations LetterOrientation);

        /// <summary>
        /// The glyph of a font whose FontDefArray holds one word a row, CharCount glyphs from
        /// StartASCIICode on, column j (0 = leftmost pixel) at bit (width - 1 - j). It is
        /// bool[row, column], height x width when horizontal and width x height when vertical:
        /// LeftVertical turns it a quarter turn counter-clockwise (top on the left), RightVertical
        /// a quarter turn clockwise. A code outside the font gives a blank cell.
        /// </summary>
        protected bool[,] GetGlyph(int CharCode, LetterOrientations LetterOrientation)
        {
            int width = FontSize.Width;
            int height = FontSize.Height;
            bool vertical = (LetterOrientation == LetterOrientations.LeftVertical) || (LetterOrientation == LetterOrientations.RightVertical);
            bool[,] result = vertical ? new bool[width, height] : new bool[height, width];

            int index = CharCode - StartASCIICode;
            if ((index < 0) || (index >= CharCount))
            {
                return result;
            }

            for (int i = 0; i < height; i++)
            {
                UInt32 word = FontDefArray[(index * height) + i];
                for (int j = 0; j < width; j++)
                {
                    // Column j (0 = leftmost pixel) is bit (width - 1 - j) of the row word.
                    bool bit = GetBit(word, width - 1 - j);
                    if (LetterOrientation == LetterOrientations.LeftVertical)
                    {
                        // Quarter turn counter-clockwise: row i becomes column i, read bottom to top.
                        result[width - 1 - j, i] = bit;
                    }
                    else if (LetterOrientation == LetterOrientations.RightVertical)
                    {
                        // Quarter turn clockwise: row i becomes column (height - 1 - i), read top to bottom.
                        result[j, height - 1 - i] = bit;
                    }
                    else
                    {
                        result[i, j] = bit;
                    }
                }
            }

            return result;
        }

        protected bool GetBit(UInt32 InputWord, int BitPos)
        {
            // BitPos must lie between 0 and 31. C# masks shift counts to five bits, so 32 tests
            // bit 0 again.
            if (((1 << BitPos) & InputWord) == 0)
                return false;

            return true;
        }
    }
}
