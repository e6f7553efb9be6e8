using EmbedUIResEditor.Classes;
using System;
using System.Text;
using System.Xml.Serialization;

namespace EmbedUIResEditor
{
    /// <summary>
    /// SlideBar element that is embedded into the screen during code generation
    /// </summary>
    public class EmbeddedSlideBar : EmbeddedElement
    {
        #region Fields
        /// <summary>
        /// Stores the slider orientation 
        /// </summary>
        private FontOrientations _SliderOrientation;
        #endregion
        #region Properties

        /// <summary>
        /// Gets or Sets the slider orientation
        /// </summary>
        [XmlIgnore]
        public FontOrientations SliderOrientation
        {
            get
            {
                return _SliderOrientation;
            }
            set
            {
                _SliderOrientation = value;
            }
        }

        /// <summary>
        /// This is workaround that is needed for proper serialization of the object 
        /// as the enum values are not serialized properly by xml serilizer, this gets or Sets the orientation
        /// as a string value
        /// </summary>
        [XmlElement("Orientation")]
        public string SliderOrientationString
        {
            // The XML holds the enum name, such as the ToString output, not its numeric value.
            get
            {
                return SliderOrientation.ToString();
            }
            set
            {
                // If the name cannot be parsed, the previous orientation is kept and no error is
                // reported.
                try
                {
                    SliderOrientation = (FontOrientations)Enum.Parse(typeof(FontOrientations), value);
                }
                catch
                {

                }
            }
        }
        #endregion
        #region Overriden Methods
        /// <summary>
        /// Updates the properties of the design element control on the screen
        /// </summary>
        /// <param name="designElement">Reference to the design control</param>
        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);
            DesignSlideBar designControl = designElement as DesignSlideBar;

            if (designControl != null)
            {
                designControl.SliderOrientation = SliderOrientation;
            }
        }

        /// <summary>
        /// Gets the location offet of the element with respect to the screen.
        /// Helper method to calculate the screen location of the elemnt
        /// </summary>
        public override int LocationOffset
        {
            get
            {
                // No vertical offset for slide bars; the Y value is written unchanged.
                return 0;
            }
        }

        /// <summary>
        /// Generates the control declarations
        /// </summary>
        /// <returns>Returns the code snippet for declration of the element in the specified screen</returns>
        public override string GenerateControlDeclarations()
        {
            StringBuilder sbCodeString = new StringBuilder();
            // The orientation is written as its enum name, so the C side needs an identifier with
            // the same spelling. The handler name here must match the one produced by
            // GenerateHandlerDeclarations and GenerateHandlerDefinitions.
            AddCodeLine(sbCodeString, 1, "GL_PageControls_TypeDef* " + Name + "= NewSlidebar(" + GetNextControlID().ToString() + ",\"" + Text + "\"," + SliderOrientation + "," + Parent.Name + "_" + Name + "_ValueChanged);");

            return sbCodeString.ToString();
        }

        /// <summary>
        /// Generates the UI element object definitions for the code snippet
        /// </summary>
        /// <returns>Returns the code snippet for the definition of the control in the specified screen</returns>
        public override string GenerateControlDefinitions()
        {
            StringBuilder sbCodeString = new StringBuilder();
            // X is mirrored across the screen width. For example, with width 320 and Location.X
            // 10, the generated value is 320 - 10 - 1 = 309.
            AddCodeLine(sbCodeString, 1, "AddPageControlObj(" + (EmbeddedScreen.ScreenSize.Width - Location.X - 1) + ","
                + (Location.Y + LocationOffset) + "," + Name + ",&" + Parent.Name + ");");

            return sbCodeString.ToString();
        }

        /// <summary>
        /// Generates the event handler function declarations
        /// </summary>
        /// <returns>Returns the code snippet for the event handler function declration of the control in the specified screen</returns>
        public override string GenerateHandlerDeclarations()
        {
            StringBuilder sbCodeString = new StringBuilder();
            // Handler name pattern is <Screen>_<Control>_ValueChanged; it must stay the same as in
            // the declaration line.
            string HandlerName = Parent.Name + "_" + Name + "_ValueChanged";
            string description = "This function is called when user drags the slideBar " + Name + ".";
            EmbeddedProject.AddFunctionComment(sbCodeString, 0, "Slidebar dragged event handler", description, "");
            AddCodeLine(sbCodeString, 0, "void " + HandlerName + "(void);");

            return sbCodeString.ToString();
        }

        /// <summary>
        /// Generates the event handler definitions
        /// </summary>
        /// <returns>Returns the code snippet for the event handler function definition of the control in the specified screen</returns>
        public override string GenerateHandlerDefinitions()
        {
            StringBuilder sbCodeString = new StringBuilder();
            string HandlerName = Parent.Name + "_" + Name + "_ValueChanged";
            string description = "This function is called when user drags the slideBar " + Name + ".";
            EmbeddedProject.AddFunctionComment(sbCodeString, 0, "Slidebar dragged event handler", description, "");
            AddCodeLine(sbCodeString, 0, "void " + HandlerName + "()");
            AddCodeLine(sbCodeString, 0, "{");
            AddCodeLine(sbCodeString, 0, "}");

            return sbCodeString.ToString();
        }
        #endregion
        #region Constructors

        #endregion

    }
}
