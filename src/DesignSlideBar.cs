using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using EmbedUIResEditor.DesignElements;
using EmbedUIResEditor.Classes;

namespace EmbedUIResEditor
{
    /// <summary>
    /// Design-time slider that renders its bar, knob and label into one cached image, which OnPaint
    /// centres on the control.
    /// </summary>
    public class DesignSlideBar : DesignControl
    {
        // The slider's sections size properties
        readonly int PieceWidth = 4;
        /// <summary>
        /// The field initialisers are defaults only; the constructor replaces piece and cursor
        /// sizes with the real sizes of the resource images.
        /// </summary>
        readonly int PieceHeight = 0;
        readonly int PieceOffsetX = 0;
        readonly int PieceOffsetY = 2;

        // The cursor's size properties
        readonly int CursorWidth = 6;
        readonly int CursorHeight = 20;
        readonly int CursorOffsetX = 4;
        readonly int CursorOffsetY = 1;

        // The central area size properties
        readonly int CenterPieceCount = 27;

        // The text size properties
        readonly int MaxTextLength = 16;
        /// <summary>
        /// Vertical gap in pixels between the bar and the label drawn under it.
        /// </summary>
        readonly int TextOffset = 2;

        // The slider's size values
        const int SLIDEBAR_CURSOR_LENGTH = 6;
        const int SLIDEBAR_CURSOR_HEIGHT = 20;

        /// <summary>
        /// These constants are not read in this class; the drawing uses the readonly fields above.
        /// </summary>
        const int SLIDEBAR_CENTRAL_LENGTH = 27;
        const int SLIDEBAR_OFFSET_LENGTH   = 4;
        const int SLIDEBAR_PIECE_LENGTH   = 4;
        const int SLIDEBAR_HEIGHT = 18;
        // The Maximum slidebar label length
        const int MAX_SLIDE_LABEL_LENGTH = 16;


        // Holds the element's string
        private string StringText = null;
        // Holds the element's string image
        private Image StringImage = null;

        // The graphic object used to draw the entire visual slider.
        private Image SliderImage = null;

        // The slider middle portion.
        private Image CenterPiece = null;

        // The slider's left piece.
        private Image LeftPiece = null;

        // The slider's right piece.
        private Image RightPiece = null;

        // The slider's cursor.
        private Image CursorPiece = null;

        private FontOrientations _SliderOrientation = FontOrientations.GL_HORIZONTAL;
        /// <summary>
        /// Gets or sets the slider's orientation.
        /// </summary>
        [Browsable(true)]
        [ScreenEditable(true)]
        public FontOrientations SliderOrientation
        {

            get { return _SliderOrientation; }
            set
            {
                // Rebuilding is skipped when the same orientation is assigned again.
                if (_SliderOrientation != value)
                {
                    _SliderOrientation = value;
                    OnSliderOrientationChanged();
                }
            }
        }

        private SolidBrush DrawBrush = new SolidBrush(Color.Black);
       

        /// <summary>
        /// The default constructor...
        /// </summary>
        public DesignSlideBar()
        {
            CenterPiece = global::EmbedUIResEditor.Properties.Resources.SlidebarCentral;
            LeftPiece = global::EmbedUIResEditor.Properties.Resources.SlidebarLeft;
            RightPiece = global::EmbedUIResEditor.Properties.Resources.SlidebarRight;
            CursorPiece = global::EmbedUIResEditor.Properties.Resources.SlidebarCursor;

            // Bar pieces are drawn into rectangles of this size, so taking it from the bitmap
            // keeps them unscaled.
            PieceWidth = CenterPiece.Width;
            PieceHeight = CenterPiece.Height;

            CursorHeight = CursorPiece.Height;
            CursorWidth = CursorPiece.Width;

            OutlinePen.DashStyle = DashStyle.Dot;
            // Builds the image once so GetGraphics has a value before any handle exists.
            UpdateSliderImage();
        }


        /// <summary>
        /// Gets a visual representation of the slider.
        /// </summary>
        public override Image GetGraphics()
        {
            // Returns the cached image; it can be stale until a handle exists and an update runs,
            // and the next rebuild releases it.
            return SliderImage;
        }
        /// <summary>
        /// Updates the embedded element from this design element.
        /// </summary>
        /// <param name="embeddedElement">The instance of the element that should be updated from this design element.</param>
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);

            // Orientation is copied only when the target is a slide bar; any other element gets
            // just the base fields.
            EmbeddedSlideBar embeddedButton = embeddedElement as EmbeddedSlideBar;
            if (embeddedButton != null)
            {
                embeddedButton.SliderOrientation = SliderOrientation;
            }
        }
        /// <summary>
        /// Gets the prefix used for generating names for this type of element.
        /// </summary>
        public override string NamePrefix
        {
            get { return "DesignSlideBar"; }
        }
        /// <summary>
        /// Gets the prefix used for generating element text for this type of element.
        /// </summary>
        public override string TextPrefix
        {
            get { return "SlideBar"; }
        }
        /// <summary>
        /// Updates the image of the slider's string object.
        /// </summary>
        private void UpdateStringImage()
        {
            // The previous string image is released before it is replaced.
            if (StringImage != null)
                StringImage.Dispose();
            StringImage = STM32Fonts.GetStringImage(
                ElementText,
                DefaultForeColor,
                DefaultBackColor,
                STM32FontSizes.FONT_SMALL,
                FontOrientations.GL_HORIZONTAL);
        }
        /// <summary>
        /// Updates the image of the slider.
        /// </summary>
        private Image UpdateSliderImage()
        {
            Image temp;
            int imageWidth;
            int imageHeight;
            Rectangle source;
            Graphics drawer;

            // Draw the text image.
            UpdateStringImage();
            // Total bar length before rotation, for example 4 + 4 * 27 + 4 = 116 when every piece
            // is 4 pixels wide.
            imageWidth = LeftPiece.Width + CenterPiece.Width * CenterPieceCount + RightPiece.Width;
            // Height is the bar's top offset, the bar, the gap and one line of small text.
            imageHeight = PieceOffsetY + CenterPiece.Height + TextOffset + StringImage.Height;

            switch (SliderOrientation)
            {
                case FontOrientations.GL_LEFT_VERTICAL:
                    // Vertical layouts swap the bitmap's width and height, then rotate the drawing
                    // so the code below can always draw horizontally.
                    temp = new Bitmap(imageHeight, imageWidth);
                    drawer = Graphics.FromImage(temp);
                    // Moving the origin to the bottom-left corner and turning -90 degrees makes
                    // the bar run upward.
                    drawer.TranslateTransform(0, imageWidth);
                    drawer.RotateTransform(-90);
                    break;
                case FontOrientations.GL_RIGHT_VERTICAL:
                    temp = new Bitmap(imageHeight, imageWidth);
                    drawer = Graphics.FromImage(temp);
                    // Moving the origin to the top-right corner and turning 90 degrees makes the
                    // bar run downward.
                    drawer.TranslateTransform(imageHeight, 0);
                    drawer.RotateTransform(90);
                    break;
                case FontOrientations.GL_HORIZONTAL:
                default:
                    temp = new Bitmap(imageWidth, imageHeight);
                    drawer = Graphics.FromImage(temp);
                    break;
            }
            // Draw the slider's bar.
            source = new Rectangle(PieceOffsetX, PieceOffsetY, PieceWidth, PieceHeight);
            drawer.DrawImage(LeftPiece, source);
            // Each piece starts where the previous one ends, so the pieces join with no gap or
            // overlap.
            source.X += LeftPiece.Width;

            for (int i = 0; i < CenterPieceCount; i++)
            {
                drawer.DrawImage(CenterPiece, source);
                source.X += CenterPiece.Width;
            }
            drawer.DrawImage(RightPiece, source);
            // Draw the slider's cursor (or knob).
            source = new Rectangle(CursorOffsetX, CursorOffsetY, CursorWidth, CursorHeight);
            // The knob is placed at a fixed offset near the left end of the bar.
            drawer.DrawImage(CursorPiece, source);
            // Draw the textImage.
            source.X = (imageWidth - StringImage.Width) / 2;
            source.Y = PieceOffsetY + PieceHeight + TextOffset;
            source.Width = StringImage.Width;
            source.Height = StringImage.Height;
            drawer.DrawImage(StringImage, source);

            // The Graphics is disposed here; the bitmap stays alive as the cached image.
            drawer.Dispose();
            // Store the resulting image as the slider's image, releasing the one it replaces.
            if (SliderImage != null)
                SliderImage.Dispose();
            SliderImage = temp;
            // Forces a repaint so OnPaint draws the new image.
            this.Invalidate();
            return temp;
        }
        

        /// <summary>
        /// This function is called when the text of slider is changed and makes sure the text does not
        /// exceed the maximum length.
        /// </summary>
        protected override void OnElementTextChange()
        {
            base.OnElementTextChange();

            // Labels longer than MaxTextLength are truncated; assigning ElementText may raise this
            // handler again with the shorter text.
            if (ElementText.Length > MaxTextLength)
            {
                ElementText = ElementText.Substring(0, MaxTextLength);
            }

            // The image is rebuilt only when a handle exists; OnParentChanged and OnVisibleChanged
            // rebuild it later.
            if (this.IsHandleCreated)
            {
                UpdateSliderImage();
            }
        }

        /// <summary>
        /// Called when we the SliderOrientation changes.
        /// </summary>
        protected void OnSliderOrientationChanged()
        {
            if (this.IsHandleCreated)
            {
                UpdateSliderImage();
            }
        }

        /// <summary>
        /// Called when the slider's visiblity is changed.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.IsHandleCreated)
                UpdateSliderImage();
        }

        /// <summary>
        /// Called when the slider's parent is changed.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Rebuilds with no handle check, so the image is ready when the control is added to a
            // screen.
            UpdateSliderImage();
        }

        /// <summary>
        /// Called when we should paint the slider.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (SliderImage != null)
            {
                if (!IsBorderVisible)
                {
                    // Without a border the control shrinks to fit the image exactly, so the
                    // centring below gives an offset of 0.
                    this.Size = new Size(SliderImage.Width, SliderImage.Height);
                }
                Point location = new Point((Width - SliderImage.Width) / 2, (Height - SliderImage.Height) / 2); //Calculate center.
                e.Graphics.DrawImage(SliderImage, location);
            }
            PostPaint(e);
        }
       
    }
}
