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
