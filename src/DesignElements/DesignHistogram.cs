using System;
using System.Windows.Forms;
using System.Drawing;
using EmbedUIResEditor.Properties;
using EmbedUIResEditor.Classes;
using System.ComponentModel;

namespace EmbedUIResEditor.DesignElements
{
    /// <summary>
    /// Histogram Control Class
    /// </summary>
    public class DesignHistogram : DesignControl, ISingleControl
    {
        #region Private Variables

        /// <summary>
        /// Both legends start empty and reach the embedded element only through
        /// UpdateEmbeddedElement.
        /// </summary>
        private string _LegendX = "";
        private string _LegendY = "";

        #endregion

        #region Public Properties

        /// <summary>
        /// Horizontal legend of graph.
        /// </summary>
        [Browsable(true), ScreenEditable(true)]
        public string LegendX
        {
            get { return _LegendX; }
            set
            {
                _LegendX = value;
            }
        }
        /// <summary>
        /// Vertical legend of graph.
        /// </summary>
        [Browsable(true), ScreenEditable(true)]
        public string LegendY
        {
            get { return _LegendY; }
            set
            {
                _LegendY = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DesignHistogram()
        {
            // Never allow resising
            this.LockControl = true;
            // Update background image
            this.BorderVisibilityChanged += new MethodInvoker(DesignHistogram_BorderVisibilityChanged);
            // Always Stretch the background image
            this.BackgroundImageLayout = ImageLayout.Stretch;

            // The constructor, the border handler and GetGraphics each pick the image from
            // IsBorderVisible, so all three must make the same choice.
            if (this.IsBorderVisible)
            {
                this.BackgroundImage = Resources.Histograph_Icon113x35;
            }
            else
            {
                this.BackgroundImage = Resources.Histograph_Image;
            }

            // Set size fo the control to match with its image
            this.Width = this.BackgroundImage.Width;
            // The control always takes the size of its image; LockControl keeps the user from
            // resizing it.
            this.Height = this.BackgroundImage.Height;
        }

        #endregion

        #region Event Handlers

        // BorderVisibilityChanged event handler
        private void DesignHistogram_BorderVisibilityChanged()
        {
            if (this.IsBorderVisible)
            {
                this.BackgroundImage = Resources.Histograph_Icon113x35;
            }
            else
            {
                this.BackgroundImage = Resources.Histograph_Image;
            }

            // Set size fo the control to match with its image
            this.Width = this.BackgroundImage.Width;
            this.Height = this.BackgroundImage.Height;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a string that represents the images of this and its available child controls internally
        /// </summary>
        /// <returns></returns>
        public override Image GetGraphics()
        {
            Image Graphics = null;

            if (this.IsBorderVisible)
            {
                Graphics = Resources.Histograph_Icon113x35;
            }
            else
            {
                Graphics = Resources.Histograph_Image;
            }

            return Graphics;
        }

        /// <summary>
        /// Updates given element instances properties accoding to current instance of this control.
        /// </summary>
        /// <param name="embeddedElement"></param>
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);

            if (embeddedElement is EmbeddedHistogram)
            {
                EmbeddedHistogram CastEmbeddedElement = embeddedElement as EmbeddedHistogram;

                CastEmbeddedElement.LegendX = this.LegendX;
                CastEmbeddedElement.LegendY = this.LegendY;
            }
        }

        /// <summary>
        /// This prefix will be used in designelement's name generation
        /// </summary>
        public override string NamePrefix
        {
            get { return "DesignHistogram"; }
        }

        /// <summary>
        /// This prefix will be used in designelement's text generation
        /// </summary>
        public override string TextPrefix
        {
            get { return "Histogram"; }
        }

        #endregion

        #region Overrides

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // Every parent change and every move is overridden, so the histogram stays pinned to
            // the top centre of a DesignScreen.
            ResetLocation();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            ResetLocation();
        }

        protected void ResetLocation()
        {
            // On any parent other than a DesignScreen, the location is left as the user set it.
            if (this.Parent is DesignScreen)
            {
                // Centres the control horizontally. For example, a 320-wide screen and a 113-wide
                // control give XLoc 103.
                int XLoc = (DesignScreen.ScreenSize.Width - this.Width) / 2;

                // This assignment raises OnLocationChanged again; the second pass computes the
                // same point, so WinForms raises no further change and the calls stop.
                this.Location = new Point(XLoc, 0);
            }
        }

        /// <summary>
        /// Draws post paint graphics.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Paint post graphics
            PostPaint(e);
        }

        #endregion

        #region IsNewInstanceAllowed

        /// <summary>
        /// Checks if a new instance allowed to be created on given target screen.
        /// </summary>
        /// <param name="designScreen"></param>
        /// <returns></returns>
        public bool IsNewInstanceAllowed(DesignScreen designScreen)
        {
            // No instance found yet
            int HistogramCounter = 0;

            // Check if there is a single instance control inside Target Screen
            if (designScreen != null)
            {
                // Any ISingleControl counts, not only histograms, and the loop stops at the first
                // one found. A null screen always allows a new instance.
                foreach (Control CurElement in designScreen.Controls)
                {
                    // Count each new found instance
                    if (CurElement is ISingleControl)
                    {
                        HistogramCounter++;
                        break;
                    }
                }
            }

            // If there was no instance found then return true
            // Otherwise return false
            if (HistogramCounter == 0)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
