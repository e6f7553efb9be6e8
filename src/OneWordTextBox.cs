/*
 * A text box that lets only letters, digits and backspace be typed, and marks itself red when
 * empty or light green when filled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EmbedUIResEditor
{
    public class OneWordTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if ((Char.IsLetterOrDigit(e.KeyChar) &&
                !Char.IsPunctuation(e.KeyChar)) || e.KeyChar == 8)
            {
                base.OnKeyPress(e);
            }
            else
            {
                // Setting Handled drops the keystroke, so spaces and symbols never reach the text.
                e.Handled = true;
            }
        }

        public bool Validate()
        {
            bool validated = false;

            if (string.IsNullOrEmpty(Text))
                BackColor = Color.Red;
            else
            {
                BackColor = Color.LightGreen;
                validated = true;
            }

            return validated;
        }

        public void Reset()
        {
            BackColor = Color.White;
            Text = "";
        }
    }
}
