/*
 * Represents a graph on a design screen as a locked control whose look is a stretched background
 * image. The image switches between a small icon and the full graph image whenever border
 * visibility changes, and the control is resized to match it. The control keeps itself
 * horizontally centred at the top of its screen whenever it is re-parented or moved. Its two
 * legend strings are copied into an EmbeddedGraph on export. The single-control check refuses a
 * new instance when the screen already holds any ISingleControl.
 */
using EmbedUIResEditor.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmbedUIResEditor.DesignElements
{
    public class DesignGraph : DesignControl,ISingleControl
    {
        private int GRAPH_MARGIN_LENGTH = 20;
        private readonly int GraphWidth;
        private readonly int GraphHeight;

        private string _LegendX = "";
        private string _LegendY = "";

        [Classes.ScreenEditable(true)]
        [Browsable(true)]
        public string LegendX
        {
            get { return _LegendX; }
            set { _LegendX = value; }
        }

        [Classes.ScreenEditable(true)]
        [Browsable(true)]
        public string LegendY
        {
            get { return _LegendY; }
            set { _LegendY = value; }
        }

        public DesignGraph()
        {
            this.LockControl = true;
            this.BorderVisibilityChanged += DesignHistogram_BorderVisibilityChanged;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // The same image choice is repeated in the border handler and in GetGraphics. Setting
            // Width and Height from the image keeps the stretched background at its native size.
            Image image;
            if (IsBorderVisible)
            {
                image = Resources.Graph_Icon113x35;
            }
            else
            {
                image = Resources.Graph_Image;
            }

            this.BackgroundImage = image;
            this.Width = image.Width;
            this.Height = image.Height;
        }

        void DesignHistogram_BorderVisibilityChanged()
        {
            Image image;
            if (IsBorderVisible)
            {
                image = Resources.Graph_Icon113x35;
            }
            else
            {
                image = Resources.Graph_Image;
            }

            this.BackgroundImage = image;
            this.Width = image.Width;
            this.Height = image.Height;
        }

        public override Image GetGraphics()
        {
            Image image = null;
            if (IsBorderVisible)
            {
                image = Resources.Graph_Icon113x35;
            }
            else
            {
                image = Resources.Graph_Image;
            }

            return image;
        }

        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);
            // For any other embedded type the cast yields null, and only the base update applies.
            EmbeddedGraph ebdgraph = embeddedElement as EmbeddedGraph;
            if (ebdgraph != null)
            {
                ebdgraph.LegendX = this.LegendX;
                ebdgraph.LegendY = this.LegendY;
            }
        }

        public override string NamePrefix
        {
            get
            {
                return "DesignGraph";
            }
        }

        public override string TextPrefix
        {
            get { return "Graph"; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent is DesignScreen)
            {
                DesignScreen ds = (DesignScreen)this.Parent;
                // Centres against the parent's width and pins the graph to y = 0; for example, a
                // 320-wide screen and a 200-wide graph give x = 60.
                int xloc = (ds.Width - this.Width) / 2;

                this.Location = new Point(xloc, 0);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (this.Parent is DesignScreen)
            {
                DesignScreen ds = (DesignScreen)this.Parent;
                // Centring here uses the static DesignScreen.ScreenSize width, so any move snaps
                // back to that column at the top. The nested Location assignment re-enters this
                // handler, but once the point is already in place WinForms raises no further
                // change.
                int xloc = (DesignScreen.ScreenSize.Width - this.Width) / 2;

                this.Location = new Point(xloc, 0);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PostPaint(e);
        }

        #region ISingleControl Members

        public bool IsNewInstanceAllowed(DesignScreen designScreen)
        {
            int existingGraphs = 0;
            if (designScreen != null)
            {
                foreach (Control ctrl in designScreen.Controls)
                {
                    // The loop stops at the first ISingleControl of any type, so the counter is
                    // only ever 0 or 1. A null screen always allows a new instance.
                    if (ctrl is ISingleControl)
                    {
                        existingGraphs++;
                        break;
                    }
                }
            }

            if (existingGraphs == 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
