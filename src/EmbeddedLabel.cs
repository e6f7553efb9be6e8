/*
 * Holds a text label's font, orientation and colour for the saved project and turns them into
 * generated C code. The XML serializer only sees the string properties, which convert to and from
 * the enum and Color properties and show a message box instead of failing when a value cannot be
 * read, leaving the earlier value in place. UpdateDesignElement copies the three settings onto a
 * DesignLabel, and the Generate methods emit a declaration line and a line that places the label
 * on its parent page.
 */
using System;
using System.Text;
using EmbedUIResEditor.Classes;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace EmbedUIResEditor
{
    public class EmbeddedLabel : EmbeddedElement
    {
        private STM32FontSizes _FontSize;
        [XmlElement("Font")]
        public string FontSizeString
        {
            get
            {
                return FontSize.ToString();
            }
            set
            {
                // Enum.IsDefined with a string matches member names exactly, case included, so
                // only a name written by the getter's ToString is accepted.
                if (Enum.IsDefined(typeof(STM32FontSizes), value))
                {
                    FontSize = (STM32FontSizes)Enum.Parse(typeof(STM32FontSizes), value);
                }
                else
                {
                    MessageBox.Show("Font Name in incorrect format", "Project Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private FontOrientations _FontOrientation;
        [XmlIgnore]
        public FontOrientations FontOrientation
        {
            get
            {
                return _FontOrientation;
            }
            set
            {
                _FontOrientation = value;
            }
        }

        [XmlElement("Orientation")]
        public string FontOrientationString
        {
            get
            {
                return _FontOrientation.ToString();
            }
            set
            {
                try
                {
                    // An unparsable orientation is reported, as a bad colour is, and the previous
                    // orientation is kept.
                    _FontOrientation = (FontOrientations)Enum.Parse(typeof(FontOrientations), value);
                }
                catch
                {
                    MessageBox.Show("error interpreting orientation");
                }
            }
        }

        [XmlIgnore]
        public STM32FontSizes FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                _FontSize = value;
            }
        }

        private Color _FontColor;
        [XmlIgnore]
        public Color FontColor
        {
            get
            {
                return _FontColor;
            }
            set
            {
                _FontColor = value;
            }
        }

        [XmlElement("FontColor")]
        public string FontColorString
        {
            get
            {
                return string.Format("R:{0},G:{1},B:{2}", FontColor.R, FontColor.G, FontColor.B);
            }
            set
            {
                try
                {
                    // Splitting "R:10,G:20,B:30" on ':' and ',' gives R, 10, G, 20, B, 30, so the
                    // channel values sit at indexes 1, 3 and 5; a shorter string or a number
                    // outside 0 to 255 throws and is caught below.
                    string[] strs = value.Split(':', ',');

                    int R = int.Parse(strs[1]);
                    int G = int.Parse(strs[3]);
                    int B = int.Parse(strs[5]);

                    // Alpha is always 255, because only the three colour channels are stored.
                    FontColor = Color.FromArgb(R, G, B);
                }
                catch (Exception)
                {
                    MessageBox.Show("error interpreting color");
                }
            }
        }

        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);

            DesignLabel dl = designElement as DesignLabel;

            if (dl != null)
            {
                dl.FontSize = FontSize;
                dl.FontOrientation = FontOrientation;
                dl.FontColor = FontColor;
            }

        }

        public override int LocationOffset
        {
            get
            {
                // Every font size falls to the default case, so the vertical offset is 0 for all
                // of them.
                switch (FontSize)
                {
                    default:
                        return 0;
                }
            }
        }

        public override string GenerateControlDeclarations()
        {
            StringBuilder strBuilder = new StringBuilder();

            // The label text goes between quotes as it is, the font becomes the enum name with a
            // GL_ prefix, and the colour is expected in a C variable named after the control with
            // Color appended.
            AddCodeLine(strBuilder, 1, "GL_PageControls_TypeDef* " + Name + "= NewLabel(" + GetNextControlID().ToString() + 
                ",\"" + Text + "\"," + FontOrientation.ToString() + ",GL_" + FontSizeString + "," + Name + "Color);");

            return strBuilder.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder strBuilder = new StringBuilder();

            // The x coordinate is mirrored across the screen: with a screen width of 320 and
            // Location.X of 10 the label is placed at 309, while y is Location.Y plus
            // LocationOffset.
            AddCodeLine(strBuilder, 1, "AddPageControlObj(" + (EmbeddedScreen.ScreenSize.Width - Location.X - 1) +  "," + ((Location.Y + LocationOffset)) + "," + Name + ",&" + Parent.Name + ");");

            return strBuilder.ToString();
        }

        public override string GenerateHandlerDefinitions()
        {
            // Labels produce no event handler code.
            return "";
        }
    }
}
