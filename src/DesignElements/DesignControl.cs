using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;

namespace EmbedUIResEditor.DesignElements
{
    public abstract class DesignControl : DesignElement
    {
        /// <summary>
        /// OutlinePen draws the optional border and SelectedOutlinePen draws the selection frame;
        /// both are set to dashed styles in the constructor.
        /// </summary>
        protected Pen OutlinePen = new Pen(Color.Black, 1);
        protected Pen SelectedOutlinePen = new Pen(Color.Red, 1);
        protected Font DrawFont = new System.Drawing.Font("Microsoft Sans Serif", 8);

        private bool isBorderVisible;

        /// <summary>
        /// Event is invoked when the visibility of the border has changed. This is currently used for Screen 
        /// to resize as per the size of the paged control on the Design screen
        /// </summary>
        protected event MethodInvoker BorderVisibilityChanged;

        /// <summary>
        /// Determins if the border around the control should be visibile or not. Implements Event scheme
        /// </summary>
        public bool IsBorderVisible
        {
            get
            {
                return isBorderVisible;
            }
            // The event fires on every assignment, even when the value does not change.
            set
            {
                isBorderVisible = value;

                if (BorderVisibilityChanged != null)
                    BorderVisibilityChanged();


            }
        }



        public DesignControl()
        {
            OutlinePen.DashStyle = DashStyle.Dot;
            SelectedOutlinePen.DashStyle = DashStyle.Dash;
        }

        public override bool IsParentElement
        {
            get { return false; }
        }


        /// <summary>
        /// This method generates an image of the Paged Control which can be saved as a file
        /// </summary>
        /// <returns>Image of the Design Element</returns>
        public virtual Image GetGraphics()
        {
            return null;
        }



        /// <summary>
        /// Releases the pens and the font along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OutlinePen.Dispose();
                SelectedOutlinePen.Dispose();
                DrawFont.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (IsBorderVisible)
            {

                Rectangle r = this.ClientRectangle;
                // Pulls the frame one pixel inward so its right and bottom edges stay inside the
                // client area.
                r.Inflate(-1, -1);
                e.Graphics.DrawRectangle(OutlinePen, r);
            }

        }

        /// <summary>
        /// This methods performs any pending drawing operation over the current paint object
        /// </summary>
        /// <param name="e">Paint event object</param>
        protected void PostPaint(PaintEventArgs e)
        {
            //if some design element is selected (generated from right click menu)
            // then highlight that element
            if (IsSelected)
            {
                Rectangle r = this.ClientRectangle;
                r.Inflate(-1, -1);
                e.Graphics.DrawRectangle(SelectedOutlinePen, r);
            }

            //An element is locked. This is shown by displaying a lock icon at the top right corner
            if (LockControl)
            {
                Image l = Properties.Resources.Lock_Closed_Black_16x16;

                Point p;

                Rectangle r = this.ClientRectangle;

                // The lock icon sits at the top right, overlapping whatever the control drew
                // there.
                p = new Point(r.Right - l.Width, ClientRectangle.Top);
                e.Graphics.DrawImage(l, p);
                // Each read of the resource makes a new bitmap, so this one is released here.
                l.Dispose();
            }

        }

    }
}
