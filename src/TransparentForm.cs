/*
 * A borderless form whose whole surface is drawn from a 32-bit bitmap with per-pixel alpha through
 * the Win32 layered-window API. CreateParams adds the layered extended style, which
 * UpdateLayeredWindow needs, and SetBitmap pushes a bitmap onto the window at the form's current
 * position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EmbedUIResEditor
{
    class TransparentForm : Form
    {
        public TransparentForm() :
            base()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        public void SetBitmap(Bitmap bitmap)
        {
            SetBitmap(bitmap, 255);
        }

        public void SetBitmap(Bitmap bitmap, byte opacity)
        {
            // Only 32bpp ARGB carries the alpha channel that AC_SRC_ALPHA blending reads.
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

            IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
            IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;

            try
            {
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBitmap = Win32.SelectObject(memDc, hBitmap);

                Win32.Size size = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.Point pointSource = new Win32.Point(0, 0);
                Win32.Point topPos = new Win32.Point(Left, Top);
                Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                // SourceConstantAlpha scales the whole bitmap on top of its own alpha: 255 keeps
                // it unchanged, 128 shows it at about half strength.
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = Win32.AC_SRC_ALPHA;

                Win32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
            }
            finally
            {
                Win32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    // The original bitmap is selected back before the HBITMAP is deleted, since
                    // GDI does not delete an object that is still selected into a DC.
                    Win32.SelectObject(memDc, oldBitmap);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.DeleteDC(memDc);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= Win32.WS_EX_LAYERED;
                return cp;
            }
        }
    }

}
