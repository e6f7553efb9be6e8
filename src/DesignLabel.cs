/*
 * A designer control that shows text as a bitmap rendered by STM32Fonts and, on export, copies its
 * font settings onto an EmbeddedLabel. Changes to font size, orientation, color, text or parent,
 * and explicit refreshes, all go through StringUpdate. StringUpdate rebuilds the cached image and
 * invalidates the control, so OnPaint then draws that image centred.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;




using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    public class DesignLabel : DesignControl
    {
        [ScreenEditable(true), Browsable(true)]
        public STM32FontSizes FontSize
        {
            get { return _FontSize; }
            set
            {
                // Unlike the orientation and color setters, this one rebuilds the image even when
                // the assigned value equals the current one.
                _FontSize = value;
                StringUpdate();
            }
        }
        [Browsable(true)]
        [ScreenEditable(true)]
        public FontOrientations FontOrientation
        {
            get { return _FontOrientation; }
            set
            {
                if (value != _FontOrientation)
                {
                    _FontOrientation = value;
                    StringUpdate();
                }
            }
        }
        [Browsable(true)]
        [ScreenEditable(true)]
        public Color FontColor
        {
            get { return _FontColor; }
            set
            {
                if (_FontColor != value)
                {
                    _FontColor = value;
                    StringUpdate();
                }
            }
        }

        private const STM32FontSizes DefaultFontSize = STM32FontSizes.FONT_SMALL;
        private const FontOrientations DefaultFontOrinetation = FontOrientations.GL_HORIZONTAL;
        private STM32FontSizes _FontSize = STM32FontSizes.FONT_SMALL;
        private FontOrientations _FontOrientation;

        private static Color DefaultFontColor = Color.Red;
        private Color _FontColor = DefaultFontColor;

        private SolidBrush DrawBrush = new SolidBrush(DefaultFontColor);

        public DesignLabel()
        {
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.ForeColor = System.Drawing.Color.Red;
            _FontSize = STM32FontSizes.FONT_SMALL;
            StringUpdate();
            this.ParentChanged += new EventHandler(DesignLabel_ParentChanged);
        }

        /// <summary>
        /// Renders the control off-screen by calling OnPaint directly with an empty clip rectangle.
        /// The Graphics is disposed here, but the returned bitmap belongs to the caller.
        /// </summary>
        public override Image GetGraphics()
        {
            Image image = new Bitmap(Width, Height);
            Graphics gs = Graphics.FromImage(image);
            OnPaint(new PaintEventArgs(gs, new Rectangle()));
            gs.Dispose();
            return image;
        }

        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            // The base copies the shared properties first. The font fields are added only when the
            // target really is an EmbeddedLabel; other element types get just the base update.
            base.UpdateEmbeddedElement(embeddedElement);
            EmbeddedLabel _EmbeddedLabel = embeddedElement as EmbeddedLabel;
            if (_EmbeddedLabel != null)
            {
                _EmbeddedLabel.FontSize = FontSize;
                _EmbeddedLabel.FontOrientation = FontOrientation;
                _EmbeddedLabel.FontColor = FontColor;
            }
        }


        public override string NamePrefix
        {
            get { return "DesignLabel"; }
        }
        public override string TextPrefix
        {
            get { return "Label"; }
        }


        private Image image;
        public void StringUpdate()
        {
            // A transparent background lets the control's own background show around the glyphs.
            image = STM32Fonts.GetStringImage(ElementText, FontColor, Color.Transparent, FontSize, FontOrientation);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (image != null)
            {


                int x, y;
                int width = (int)(image.Size.Width + 0.5);
                int height = (int)(image.Size.Height + 0.5);

                // Without a border the control is resized to fit the image exactly, so both
                // offsets below come out 0. With a border the image is centred in the current
                // size: a 100x40 control and a 60x20 image give x=20, y=10.
                if (!IsBorderVisible)
                    this.Size = new Size(width, height);

                x = (this.Size.Width - (int)(image.Size.Width + 0.5)) / 2;
                y = (this.Size.Height - (int)(image.Size.Height + 0.5)) / 2;

                Point point = new Point(x, y);
                e.Graphics.DrawImage(image, point);
            }
            // Called after the text image is drawn, so whatever it paints lies over the text.
            PostPaint(e);

        }
        public override void ElementRefresh()
        {
            StringUpdate();
        }
        /// <summary>
        /// Text edits come through here, keeping the cached image in step with ElementText.
        /// </summary>
        protected override void OnElementTextChange()
        {
            StringUpdate();
        }

        private void DesignLabel_ParentChanged(object sender, EventArgs e)
        {
            StringUpdate();
        }
    }
}
