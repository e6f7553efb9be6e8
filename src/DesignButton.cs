/*
 * Draws a push button on the design surface from three resource images, sized to fit a bitmap of
 * its text, and passes its linked screen on to the embedded button. STM32Fonts rebuilds the text
 * bitmap each time the element text changes. OnPaint reads that bitmap to decide how many centre
 * pieces to draw and where the text goes. GetGraphics runs the same OnPaint into an off-screen
 * bitmap.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    /// <summary>
    /// A push button on the design surface; a click on the device can show the linked screen.
    /// </summary>
    public class DesignButton : DesignControl
    {
        #region data_members
        private string linkScreen = "";
        Image image;
        #endregion data_members

        #region public_methods
        public DesignButton()
        {
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        public override Image GetGraphics()
        {
            // The bitmap has the control's current size and belongs to the caller; the Graphics is
            // disposed before the bitmap is returned.
            Image returnValue = new Bitmap(Width, Height);

            Graphics graph = Graphics.FromImage(returnValue);
            this.OnPaint(new PaintEventArgs(graph, new Rectangle()));
            graph.Dispose();

            return returnValue;
        }
        #endregion public_methods

        #region public_members
        /// <summary>
        /// Name of the screen shown when the button is clicked; empty for none.
        /// </summary>
        [ScreenEditable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(LinkScreenPropertyConverter))]
        public string LinkScreen
        {
            get { return linkScreen; }
            set { linkScreen = value; }
        }
        #endregion public_members

        #region public_overridden_methods
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);
            EmbeddedButton button = embeddedElement as EmbeddedButton;

            // Any other embedded type gets only the base class's update.
            if (button != null)
            {
                button.LinkScreen = LinkScreen;
            }
        }

        public override string NamePrefix
        {
            get { return "DesignButton"; }
        }

        public override string TextPrefix
        {
            get { return "Button"; }
        }
        #endregion public_overridden_methods

        #region public_overridden_helper_methods
        public void StringUpdate()
        {
            // Renders black text on a transparent background in the small horizontal font. OnPaint
            // reads this bitmap's size, so it must be set before the first paint.
            image = STM32Fonts.GetStringImage(ElementText, Color.Black, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL);
        }

        protected override void OnElementTextChange()
        {
            // The text image is rebuilt before the base class handles the change, so it already
            // matches the new text.
            StringUpdate();
            base.OnElementTextChange();
        }
        #endregion public_overridden_helper_methods

        #region protected_overridden_methods
        /// <summary>
        /// Builds the button from a left cap, centre pieces and a right cap, wide enough for the
        /// text image, the way DesignSwitch does.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Image leftImage = Properties.Resources.BtnNormalLeft;
            Image centralImage = Properties.Resources.BtnNormalCentral;
            Image rightImage = Properties.Resources.BtnNormalRight;

            // One centre piece for each started step of the text width plus one pixel: text 40
            // wide and pieces 8 wide give ceil(41 / 8) = 6.
            int centralNumbers = (int)System.Math.Ceiling((image.Width + 1) / (double)centralImage.Width);

            int width = leftImage.Width + rightImage.Width + centralNumbers * centralImage.Width;
            int height = rightImage.Height;

            // Without the border the control shrinks or grows to the button's size; with the
            // border the size stays and the button is centred inside it.
            if (!IsBorderVisible)
            {
                Size = new Size(width, height);
            }

            int x = (this.Size.Width - width) / 2;
            int y = (this.Size.Height - height) / 2;

            Rectangle r = new Rectangle(x, y, leftImage.Width, leftImage.Height);
            e.Graphics.DrawImage(leftImage, r);

            // The loop runs centralNumbers + 1 times and moves x one centre width before each
            // draw; r keeps the left cap's size, so every piece is drawn at that size.
            for (int i = 0; i <= centralNumbers; i++)
            {
                x += centralImage.Width;
                r.X = x;
                e.Graphics.DrawImage(centralImage, r);
            }

            r.X = x;
            e.Graphics.DrawImage(rightImage, r);

            // Centres the text: a control 70 wide and text 40 wide give (70 - 40 + 1) / 2 = 15,
            // and the text is drawn at x = 16.
            x = (this.Size.Width - image.Width + 1) / 2;
            y = (this.Size.Height - image.Height) / 2;

            e.Graphics.DrawImage(image, new Point(x + 1, y));

            PostPaint(e);
        }
        #endregion protected_overridden_methods
    }
}
