/*
 * A text box whose Validate colours it red and returns false when empty, or light green and true
 * otherwise, and whose Reset clears it back to white.
 */
using System.Windows.Forms;
using System.Drawing;

namespace POSApplication.Classes
{
    public class ValidatedTextBox : TextBox
    {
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
