/*
 * Paints a design-time preview of a combo box as two arrow bitmaps followed by a rendered text
 * image, centred in the control. The text image is rebuilt whenever the element text changes, and
 * OnPaint uses it. The options array passes a per-entry check before it is stored, and
 * UpdateEmbeddedElement copies it onto an EmbeddedComboBox. GetGraphics reuses OnPaint to draw the
 * same preview into a standalone bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using EmbedUIResEditor.Properties;
using System.Drawing.Design;

namespace EmbedUIResEditor
{
    public class DesignComboBox : DesignControl
    {
        SolidBrush DrawBrush = new SolidBrush(Color.Black);

        string StringText;
        Image image;

        /// <summary>
        /// Holds the last array accepted by the setter, which can be null.
        /// </summary>
        private String[] comboBoxOptions;

        [EmbedUIResEditor.Classes.ScreenEditable(true)]
        [System.ComponentModel.Browsable(true)]

        public String[] ComboBoxOptions
        {
            get
            {
                return comboBoxOptions;
            }

            set
            {
                // A null value gives a length of 0, so the loop is skipped and null is stored as a
                // valid list.
                int strArrayLength = 0;
                if (value != null)
                {
                    strArrayLength = value.Length;
                }
                Boolean isValid = true;
                // The first entry that fails CheckOneWordText ends the scan and rejects the whole
                // array.
                for (int i = 0; i < strArrayLength; i++)
                {
                    if (!CheckOneWordText(value[i]))
                    {
                        isValid = false;
                        break;
                    }
                }
                // A rejected array leaves the previous options in place, and no error is raised.
                if (isValid)
                {
                    comboBoxOptions = value;
                }

            }
        }

        public DesignComboBox()
            : base()
        {
            // A dotted outline sets this element's frame apart from other design controls.
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);
            EmbeddedComboBox embeddedComboBox = embeddedElement as EmbeddedComboBox;
            if (embeddedComboBox != null)
            {
                // The same array instance is assigned, so both objects share one array rather than
                // separate copies.
                embeddedComboBox.ComboBoxOptions= ComboBoxOptions;
            }
        }

        public override Image GetGraphics()
        {
            
            // The bitmap takes the control's current size, and OnPaint draws into it through a
            // Graphics that is disposed before the bitmap is returned.
            Image wg = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(wg);
            this.OnPaint(new PaintEventArgs(g, new Rectangle()));
            g.Dispose();
            return wg;
            
        }
        public override string NamePrefix
        {
            get { return "DesignComboBox"; }
        }

        public override string TextPrefix
        {
            get { return "ComboBox"; }
        }
        #region Paint

        
        public void StringUpdate()
        {
            image = EmbedUIResEditor.Classes.STM32Fonts.GetStringImage(ElementText, System.Drawing.Color.Black, System.Drawing.Color.Transparent,
                        EmbedUIResEditor.Classes.STM32FontSizes.FONT_SMALL,
                        EmbedUIResEditor.Classes.FontOrientations.GL_HORIZONTAL);
        }

        protected override void OnElementTextChange()
        {
            // The text image is rebuilt before the base handler runs, so the next paint draws the
            // new text; OnPaint needs this image to be set.
            StringUpdate();
            base.OnElementTextChange();
        }   
     
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The content width is both arrows plus the text plus a 1-pixel gap; with 20-pixel
            // arrows and 50-pixel text it is 91.
            int width = (Properties.Resources.ArrowUpTouched.Width +
                Properties.Resources.ArrowDownTouched.Width + image.Width + 1);
            int height = Properties.Resources.ArrowUpTouched.Height;
            
            // Without a border the control shrinks to exactly the content size, so the centring
            // below then yields 0.
            if (!IsBorderVisible)
            {
                this.Size = new Size(width, height);
            }
            
            // Content is centred horizontally; a 111-wide control with 91-wide content gives x =
            // (111 - 91) / 2 = 10.
            int x = ((this.Size.Width - (Properties.Resources.ArrowUpTouched.Width +
                Properties.Resources.ArrowDownTouched.Width + image.Width + 1)) / 2);
            int y = ((this.Size.Height - Properties.Resources.ArrowUpTouched.Height) / 2);
            // The down arrow reuses this rectangle, so it is drawn at the up arrow's size.
            Rectangle ImageRect = new Rectangle(x, y, Properties.Resources.ArrowUpTouched.Width, Properties.Resources.ArrowUpTouched.Height);
            //Making Arrow Up as Pressed
            e.Graphics.DrawImage(Properties.Resources.ArrowUpTouched, ImageRect);
            x += Properties.Resources.ArrowUpTouched.Width;
            ImageRect.X = x;
            //Making Arrow Down as Default
            e.Graphics.DrawImage(Properties.Resources.ArrowDownTouched, ImageRect);
            
            x += Properties.Resources.ArrowDownTouched.Width;
            // By precedence this is (Height - image.Height + 1) / 2; a height of 20 and text
            // height of 11 give y = 5.
            y = ((this.Size.Height - image.Height+1) / 2);
            // The extra 1 is the gap counted in the width above.
            Point path = new Point(x+1,y);
            e.Graphics.DrawImage(image, path);
            // PostPaint runs after all content is drawn, so anything it draws lies on top.
            PostPaint(e);
        }
        #endregion
    }
}
