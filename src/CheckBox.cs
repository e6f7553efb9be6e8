/*
 * Draws a check box design element as a fixed check box resource image followed by a cached text
 * bitmap. Text changes rebuild that bitmap through StringUpdate before the base change handler
 * runs. OnPaint then lays out the icon and text, and GetGraphics reuses OnPaint to render into an
 * offscreen bitmap. A static holder class keeps one shared DesignElement reference.
 */
using EmbedUIResEditor;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using EmbedUIResEditor.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    public class DesignCheckBox : DesignControl
    {
        public DesignCheckBox()
        {           
        }
        SolidBrush DrawBrush = new SolidBrush(System.Drawing.Color.Black);
        public override Image GetGraphics()
        {
            Image image = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(image);
            // The empty rectangle is only the clip argument; drawing goes straight onto the
            // bitmap's Graphics, which is disposed before the image is returned.
            OnPaint(new PaintEventArgs(g, new Rectangle()));
            g.Dispose();
            return image;
        }
        public override string NamePrefix
        {
            get
            {
                return "DesignCheckBox";
            }
        }
        public override string TextPrefix
        {
            get
            {
                return "CheckBox";
            }
        }
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);
        }
        Image image;
        public void StringUpdate()
        {
            // The text bitmap is built once per text change and cached, so painting never
            // re-renders the string; OnPaint needs it to exist already. The previous one is
            // released.
            if (image != null)
                image.Dispose();
            image = STM32Fonts.GetStringImage(ElementText, Color.Black,
                            System.Drawing.Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL);
        }
        protected override void OnElementTextChange()
        {
            StringUpdate();
            base.OnElementTextChange();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Content width is the icon plus the text plus a one-pixel gap, matching the +1 added
            // to TextX further down.
            int width = Resources.CheckBox2.Width + image.Width + 1;
            int height = Resources.CheckBox2.Height;

            // With the border hidden the control shrinks to fit the content exactly; with it shown
            // the current size is kept and the content is centred in it.
            if (!IsBorderVisible)
            {
                this.Size = new Size(width, height);
            }

            int TextX, TextY;

            // For example, a 60-pixel-wide control holding 54 pixels of content gives TextX = 3;
            // integer division drops an odd remainder.
            TextX = (this.Size.Width - (Resources.CheckBox2.Width+image.Width+1)) / 2;
            TextY = (this.Size.Height - Resources.CheckBox2.Height) / 2;

            Rectangle rec = new Rectangle(TextX, TextY, Resources.CheckBox2.Width, Resources.CheckBox2.Height);

            e.Graphics.DrawImage(Resources.CheckBox2, rec);

            TextX += Resources.CheckBox2.Width;
            // The text row is centred using the height of the device-font text bitmap.
            TextY = (this.Size.Height - image.Height) / 2;

            Point point = new Point(TextX+1, TextY);

            e.Graphics.DrawImage(image, point);

            PostPaint(e);
        }
    }
}
namespace EmbedUIResEditor
{
    class glblvar
    {
        public static DesignElement ToolBoxControl;
    }
}
