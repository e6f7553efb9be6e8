using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.Properties;
using System.ComponentModel;

namespace EmbedUIResEditor
{
    public class DesignOptionButton : DesignElements.DesignControl
    {
        #region Private Variables

        private const string DefaultOptionGroup = "Group01";

        /// <summary>
        /// Starts equal to DefaultOptionGroup, so the constructor's assignment of that value is
        /// skipped by the setter and the constructor counts the default group itself.
        /// </summary>
        private string optionButtonGroup = DefaultOptionGroup;
        SolidBrush DrawBrush = new SolidBrush(Color.Black);

        // Bitmap of the element's text
        private Image image;

        #endregion

        #region Public Properties

        /// <summary>
        /// Shared by all option buttons. It maps a group name to the number of references to it,
        /// and a name is removed when its count would drop below 1.
        /// </summary>
        public static Dictionary<string, int> GroupDictionary = new Dictionary<string, int>();

        /// <summary>
        /// Returns a new list of the current names, so changing it leaves the dictionary untouched.
        /// </summary>
        public static List<string> GroupList
        {
            get
            {
                return new List<string>(GroupDictionary.Keys);
            }
        }

        [Browsable(true), ScreenEditable(true)]
        [TypeConverter(typeof(OptionButtonGroupPropertyConverter))]
        public string OptionButtonGroup
        {
            get
            {
                return optionButtonGroup;
            }
            set
            {
                // Setting the same group again is ignored, so counts are not inflated. The current
                // group must already be a key, or the decrement below throws KeyNotFoundException.
                if (optionButtonGroup != value)
                {
                    //update collection of grouped controls
                    //adding the new and leaving the old

                    // If Element group name alreadyt exist
                    if (GroupDictionary.ContainsKey(value))
                    {
                        // Increment its reference count
                        GroupDictionary[value]++;
                    }
                    else
                    {
                        // Add a new group name to the dictionary
                        GroupDictionary.Add(value, 1);
                    }

                    // If able to delet this element's current group name
                    if (GroupDictionary[optionButtonGroup] > 1)
                    {
                        // Decrement its reference count
                        GroupDictionary[optionButtonGroup]--;
                    }
                    else
                    {
                        // Remove group name from thw collection
                        GroupDictionary.Remove(optionButtonGroup);
                    }

                    // Update this element's group
                    optionButtonGroup = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DesignOptionButton()
        {
            // Attach dispose event handler
            Disposed += new EventHandler(DesignOptionButton_Disposed);

            // Set outline pen style
            OutlinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // Set Default Group Selection
            this.OptionButtonGroup = DefaultOptionGroup;

            //Update static collection dictionary
            if (GroupDictionary.ContainsKey(DefaultOptionGroup))
            {
                // Increment reference count
                GroupDictionary[DefaultOptionGroup]++;
            }
            else
            {
                // Add a new group
                GroupDictionary.Add(DefaultOptionGroup, 1);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a string that represents the images of this and its available child controls internally
        /// </summary>
        /// <returns></returns>
        public override Image GetGraphics()
        {
            // Renders through OnPaint onto a bitmap of the current size. The caller owns the
            // returned bitmap.
            Image ReturnValue = new Bitmap(this.Width, this.Height);
            Graphics GRX = Graphics.FromImage(ReturnValue);

            OnPaint(new PaintEventArgs(GRX, new Rectangle()));

            GRX.Dispose();

            return ReturnValue;
        }

        /// <summary>
        /// Update settings of current design element to embedded element
        /// </summary>
        /// <param name="embeddedElement"></param>
        public override void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            base.UpdateEmbeddedElement(embeddedElement);

            if (embeddedElement is EmbeddedOptionButton)
            {
                EmbeddedOptionButton MyElement = embeddedElement as EmbeddedOptionButton;

                MyElement.OptionButtonGroup = this.OptionButtonGroup;

                if ((MyElement != null) && (DesignOptionButton.GroupDictionary != null))
                {
                    List<string> GrpLst = new List<string>();

                    foreach (string CurVal in DesignOptionButton.GroupDictionary.Keys)
                    {
                        GrpLst.Add(CurVal);
                    }

                    // Publishes a snapshot of all current group names, without their counts,
                    // through the static GroupList. Each option button overwrites it, and
                    // UpdateDesignElement reads it back.
                    EmbeddedOptionButton.GroupList = GrpLst.ToArray();
                }
            }
        }

        /// <summary>
        /// This prefix will be used in designelement's name generation
        /// </summary>
        public override string NamePrefix
        {
            get { return "DesignOptionButton"; }
        }

        /// <summary>
        /// This prefix will be used in designelement's text generation
        /// </summary>
        public override string TextPrefix
        {
            get { return "OptionButton"; }
        }
        #endregion

        #region Event Handlers

        // OptionButtonGroup dispose event handler
        private void DesignOptionButton_Disposed(object sender, EventArgs e)
        {
            // Update static collection dictionary
            if (GroupDictionary[OptionButtonGroup] > 1)
            {
                // Decrement reference count
                GroupDictionary[OptionButtonGroup]--;
            }
            else
            {
                // Remove group from dictionary
                GroupDictionary.Remove(OptionButtonGroup);
            }
        }

        #endregion

        #region Overrides

        // Creates a string bitmap
        public void StringUpdate()
        {
            // Transparent background lets only the text pixels cover the control. ElementText is
            // never empty, so image is never null when OnPaint reads image.Width.
            this.image = STM32Fonts.GetStringImage(this.ElementText, Color.Black, Color.Transparent, STM32FontSizes.FONT_SMALL, FontOrientations.GL_HORIZONTAL);
        }

        // OnElementTextChange event handler
        protected override void OnElementTextChange()
        {
            // Update string bitmap
            StringUpdate();

            // The string bitmap is rebuilt before the base handler runs.
            base.OnElementTextChange();
        }

        /// <summary>
        /// Draws images on graphical unit
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            string CurText = ElementText;

            #region Draw main button image

            // Calculate auto width and height
            int AutoWidth = (Resources.rButtonEn.Width + image.Width + 1);
            // The natural size is the radio icon, one gap pixel and the text. For example, a
            // 16-wide icon and "AB" in the 8-wide small font give 33.
            int AutoHeigh = Resources.rButtonEn.Height;

            // If user can not change the size of this object then use the auto generated size
            if (!this.IsBorderVisible)
            {
                // With the border hidden, the size is forced on every paint, including the paint
                // done inside GetGraphics.
                this.Size = new Size(AutoWidth, AutoHeigh);
            }

            // Centres the icon and text block; the offset is 0 when the auto size is in use.
            int HStartOffset = (this.Size.Width - ((Resources.rButtonEn.Width + image.Width) + 1)) / 2;
            int VStartOffset = (this.Size.Height - Resources.rButtonEn.Height) / 2;
            
            // Create a rectangle where item button image to be drawn
            Rectangle ItemButtonRect = new Rectangle(HStartOffset, VStartOffset, Resources.rButtonEn.Width, Resources.rButtonEn.Height);
            e.Graphics.DrawImage(Resources.rButtonEn, ItemButtonRect);

            #endregion

            #region Draw string image

            HStartOffset += Resources.rButtonEn.Width;

            // Calculate virtical offset to center the string - height is specific to font used
            VStartOffset = (this.Size.Height - image.Height) / 2;

            Point StringDrawingPoint = new Point(HStartOffset + 1, VStartOffset);
            e.Graphics.DrawImage(image, StringDrawingPoint);

            #endregion

            PostPaint(e);
        }

        #endregion
    }
}
