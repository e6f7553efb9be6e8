/*
 * Turns an array of numbers into the text of a C-style brace initializer of hex literals, and
 * parses such text back into an array. The two methods do not call each other. The public fields
 * ColumnCount and Tabs shape the text that ArrayToString writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace MELRERO.VELLENO.ImageProcessing
{
    public class ArrayText<T> where T : IConvertible
    {
        public int ColumnCount = 16;
        public bool HexFormat = false;

        public int Tabs = 0;

        public string ArrayToString(T[] Array)
        {

            StringBuilder sb = new StringBuilder();
            int length = Array.Length;
            string tab = "";
            // The indent is only applied when Tabs is between 1 and 19; any other count gives
            // unindented text.
            if (Tabs > 0 && Tabs < 20)
            {
                for (int i = 0; i < Tabs; i++)
                {
                    tab += "\t";
                }
            }

            sb.Append(tab + "{");
            for (int i = 0; i < length - 1; i++)
            {
                // A line break opens every row, so with ColumnCount 16 the values at indexes 0, 16
                // and 32 each start a new line.
                if (i % ColumnCount == 0)
                {
                    sb.AppendLine().Append(tab);
                }
                // The x2 format pads to at least two hex digits, so 5 becomes 0x05 while 300
                // becomes 0x12c.
                sb.AppendFormat("0x{0:x2},", Array[i]);
            }
            // The last value is written apart so it gets no trailing comma. An empty array has
            // none and gives an empty initializer.
            if (length > 0)
                sb.AppendFormat("0x{0:x2}", Array[length - 1]);
            sb.AppendLine().Append(tab).Append("};");

            return sb.ToString();
        }


        public T[] StringToArray(string InputString)
        {
            List<T> intArray = new List<T>();
            char[] sParse = new char[] { '{', ',', '}', ';' };
            string[] astrTemp = null;
            try
            {
                // Each piece may still carry line breaks and tabs, which the loop trims off.
                astrTemp = InputString.Split(sParse);
            }
            catch
            {
            }

            {
                int iTemp;

                for (int i = 0; i < astrTemp.Length; i++)
                {
                    // Decimal tokens and hex tokens such as "0x1f", as ArrayToString writes them,
                    // parse; blank pieces are skipped.
                    string token = astrTemp[i].Trim();
                    if (token.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? int.TryParse(token.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out iTemp)
                        : int.TryParse(token, out iTemp))
                    {
                        // A parsed value outside the range of T makes ChangeType throw, for
                        // example 300 when T is byte.
                        intArray.Add((T)Convert.ChangeType(iTemp, typeof(T)));
                    }
                }

            }
            return intArray.ToArray();
        }
    }
}
