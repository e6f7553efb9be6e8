/*
 * Shows an image as a design-surface control and copies it into the embedded model. Setting Image
 * to a different picture repaints through OnImageChanged, and null falls back to the built-in
 * placeholder image. OnPaint either shrinks the control to the image or centres the image inside
 * the bordered control, and GetGraphics reuses that painting to produce a bitmap of the control.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    public class DesignIcon : DesignControl
    {

        private Image _Image;

        [Browsable(true)]
        [ScreenEditable(true)]
        public Image Image
        {
            get
            {
                return _Image;
            }
            set
            {
                // Null resets to the placeholder without calling OnImageChanged, so no repaint is
                // requested in that case.
                if (value == null)
                {
                    _Image = Properties.Resources.newimage;
                }
                else if (_Image != value)
                {
                    _Image = value;

                    OnImageChanged();
                }
            }
        }

        public DesignIcon()
        {
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Image = Properties.Resources.newimage;
        }

        public override Image GetGraphics()
        {
            Image img = new Bitmap(Width, Height);

            Graphics g = Graphics.FromImage(img);

            // OnPaint draws straight into the new bitmap through g; the Graphics is disposed
            // afterwards, but the bitmap itself goes back to the caller.
            PaintEventArgs e = new PaintEventArgs(g, new Rectangle());

            OnPaint(e);

            g.Dispose();

            return img;
        }

        public override string NamePrefix
        {
            get
            {
                return "DesignIcon";
            }
        }

        public override string TextPrefix
        {
            get
            {
                return "Icon";
            }
        }

        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);

            EmbeddedIcon eib = embeddedElement as EmbeddedIcon;

            if (eib != null)
            {
                eib.IconImage = Image;
                eib.Size = Size;
            }

        }

        protected virtual void OnImageChanged()
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!IsBorderVisible)
            {
                // Without a border the control is resized to the image, so the draw below fills it
                // exactly from the origin.
                Size = _Image.Size;

                int x = 0;
                int y = 0;

                e.Graphics.DrawImage(Image, x, y, Size.Width, Size.Height);
            }
            else
            {
                Size s = this.Size;


                // Centring example: a 40x30 control with a 20x10 image draws at (10, 10); an image
                // larger than the control gets negative offsets and is cut off equally on both
                // sides.
                int x = (s.Width - _Image.Width) / 2;
                int y = (Size.Height - _Image.Height) / 2;

                e.Graphics.DrawImage(Image, new Point(x, y));
            }

            PostPaint(e);

        }
    }
}
