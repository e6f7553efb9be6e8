/*
 * Design control that draws a switch from a left bitmap, repeated centre bitmaps and a right
 * bitmap, with a text image on top. The text image is rebuilt through STM32Fonts each time the
 * element text changes, and paint sizes the switch body to fit it. When the border is hidden, the
 * control also resizes itself to the drawn switch. GetGraphics renders the same drawing into a
 * bitmap, and UpdateEmbeddedElement adds the disabled-state text to the saved EmbeddedSwitch.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    public class DesignSwitch:DesignControl
    {

        #region data_members
        private string disabledStateText = "";
        /// <summary>
        /// Rendered image of the element text. The base constructor sets ElementText, which runs
        /// the OnElementTextChange override here, so the image exists before the first paint.
        /// </summary>
        Image image;

        #endregion data_members

        #region public_methods
        public DesignSwitch()
        {
            OutlinePen.DashStyle = DashStyle.Dot;
        } 

        /// <summary>
        /// with the help of this method dynamically generated switch can be saved as a screen
        /// in .png format
        /// </summary>
        /// <returns>
        /// Image object
        /// </returns>
        public override Image GetGraphics()
        {
            Image returnValue = new Bitmap(Width, Height);

            Graphics graph = Graphics.FromImage(returnValue);
            // Runs the normal paint, including PostPaint, against the bitmap's graphics, so the
            // selection and lock marks appear in the image too. The caller owns the returned
            // bitmap.
            this.OnPaint(new PaintEventArgs(graph, new Rectangle()));
            graph.Dispose();

            return returnValue;
        }


        #endregion public_methods

        #region public_members
        [ScreenEditable(true)]
        [Browsable(true)]
        public string DisabledStateText
        {
            get
            {
                return disabledStateText;
            }
            set
            {
                disabledStateText = value;
            }
        }
        #endregion public_members

        #region public_overridden_methods
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);
            // Other embedded types get only the base fields.
            EmbeddedSwitch swi = embeddedElement as EmbeddedSwitch;

            if (swi != null)
            {
                swi.DisabledStateText = DisabledStateText;
            }

        }

        /// <summary>
        /// Together with the constructor, these give names DesignSwitch01, DesignSwitch02 and so
        /// on, with texts Switch01, Switch02.
        /// </summary>
        public override string NamePrefix
        {
            get { return "DesignSwitch"; }
        }

        public override string TextPrefix
        {
            get { return "Switch"; }
        }
        #endregion public_overridden_methods

        #region public_overridden_helper_methods
        public void StringUpdate()
        {
            image = STM32Fonts.GetStringImage(ElementText, Color.Black, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL);
        }

        protected override void OnElementTextChange()
        {
            StringUpdate();
            base.OnElementTextChange();
        }

        #endregion public_overridden_helper_methods

        #region protected_overridden_methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Image centralImage = Properties.Resources.SwitchNormalCentral;

            // Number of centre pieces covering the text width, rounded up so the body is never
            // narrower than the text; e.g. text 41 wide with 10-pixel pieces gives 5.
            int centralNumbers = (int)System.Math.Ceiling((image.Width + 1) / (double)centralImage.Width);

            int width = Properties.Resources.SwitchNormalLeft.Width + Properties.Resources.SwitchNormalRight.Width + centralNumbers*Properties.Resources.SwitchNormalCentral.Width;
            int height = Properties.Resources.SwitchNormalRight.Height;

            // With the border hidden, the control shrinks or grows to fit the switch. With the
            // border shown, the size is kept and the switch is centred by the offsets below.
            if (!IsBorderVisible)
            {
                Size = new Size(width, height);
            }


            int x = (this.Size.Width - (Properties.Resources.SwitchNormalLeft.Width + Properties.Resources.SwitchNormalRight.Width + centralNumbers * Properties.Resources.SwitchNormalCentral.Width)) / 2;
            int y = (this.Size.Height - Properties.Resources.SwitchNormalRight.Height) / 2;

            Rectangle r = new Rectangle(x, y, Properties.Resources.SwitchNormalLeft.Width, Properties.Resources.SwitchNormalLeft.Height);

            //draw the left side
            e.Graphics.DrawImage(Properties.Resources.SwitchNormalLeft, r);

            //draw the central repeated pieces
            for (int i = 0; i <= centralNumbers; i++)
            {
                // Each pass steps one centre width to the right before drawing. With 5 pieces
                // counted, the loop draws 6, at offsets of one to six widths from the left piece,
                // and the right piece then goes at the last offset.
                x += centralImage.Width;
                r.X = x;
                e.Graphics.DrawImage(centralImage, r);

            }

            r.X = x;
            e.Graphics.DrawImage(Properties.Resources.SwitchNormalRight, r);

            //Draw the text
            SolidBrush sb = new SolidBrush(Color.Black);

            // Centres the text: for a control 70 wide and text 41 wide, x is (70 - 41 + 1) / 2 =
            // 15, and the text is drawn at 16.
            x = (this.Size.Width - image.Width + 1) / 2;
            y = (this.Size.Height - image.Height) / 2;

            Point drawPoint = new Point(x + 1, y);
            e.Graphics.DrawImage(image, drawPoint);
            sb.Dispose();

            // Runs last, so the selection outline and lock icon are drawn over the switch.
            PostPaint(e);

        } 
        #endregion protected_overridden_methods

    }
}
