/*
 * Text box for non-negative whole numbers: typing is limited to digits and backspace, and Validate
 * colours the box by whether its text parses.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace EmbedUIResEditor
{
    public class NumericTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 8 is backspace, kept so that digits can be deleted.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 8)
                base.OnKeyPress(e);
            else
                e.Handled = true;
        }

        public bool Validate()
        {
            bool Valid = false;

            int value = 0;

            if (!String.IsNullOrEmpty(Text))
            {
                // Text too large for an int, such as 99999999999, fails to parse and turns the box
                // red.
                if (int.TryParse(Text, out value))
                {
                    if (value >= 0)
                    {
                        BackColor = Color.LightGreen;
                        Valid = true;
                    }
                    else
                        BackColor = Color.Red;
                }
                else
                    BackColor = Color.Red;
            }
            else
                BackColor = Color.Red;

            return Valid;
        }

        public void Reset()
        {
            BackColor = Color.White;
            Text = "";
        }

    }
}
