using EmbedUIResEditor.Classes;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EmbedUIResEditor
{
    /// <summary>
    /// Icon element that is embedded into the screen during code generation
    /// </summary>
    [XmlInclude(typeof(Bitmap))]
    public class EmbeddedIcon : EmbeddedElement
    {
        #region Fields
        /// <summary>
        /// Stores the image that is to be shown in the icon
        /// </summary>
        private Image _IconImage;

        /// <summary>
        /// Stores the size of the icon
        /// </summary>
        private Size _Size;
        #endregion
        #region Properties

        /// <summary>
        /// Gets or Sets the image that is to be shown in the icon
        /// </summary>
        [XmlIgnore]
        public Image IconImage
        {
            get
            {
                return _IconImage;
            }
            set
            {
                _IconImage = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Size  of the image
        /// </summary>
        [XmlElement("Size")]
        public Size Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// This is workaround that is needed for proper serialization of the object 
        /// as the Image is not serilizable, this gets or Sets the image from a string
        /// holding the PNG image data in base 64
        /// </summary>
        [XmlElement("IconImage")]
        public string IconImageString
        {
            get
            {
                // A null image is saved as an empty string, not as a missing element.
                string ImageString = "";
                using (MemoryStream ms = new MemoryStream())
                {
                    if (IconImage != null)
                    {
                        // Always stored as PNG, whatever format the image was loaded in.
                        IconImage.Save(ms, ImageFormat.Png);
                        byte[] data = ms.ToArray();
                        ImageString = Convert.ToBase64String(data);
                    }
                }
                return ImageString;
            }
            set
            {
                bool converted = false;
                byte[] lBinaryData = null;
                try
                {
                    // Bad base64 leaves lBinaryData null, and the message box below then reports
                    // it.
                    lBinaryData = Convert.FromBase64String(value);
                }
                catch
                {

                }

                if (lBinaryData != null)
                {
                    // The stream is left open, as a GDI+ image made from a stream needs it for
                    // the image's whole life.
                    MemoryStream memimg = new MemoryStream(lBinaryData);
                    try
                    {
                        IconImage = Image.FromStream(memimg);
                        converted = true;
                    }
                    catch (Exception)
                    {
                    }
                }
                // An empty string is an icon saved without an image, which is not an error.
                if (!converted && !string.IsNullOrEmpty(value))
                {
                    MessageBox.Show("Image data in corrupt", "Project Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            DesignIcon designControl = designElement as DesignIcon;

            if (designControl != null)
            {
                designControl.Image = IconImage;
                // Size comes from the stored value, not from the image's own dimensions.
                designControl.Size = Size;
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
                // Both branches return 0, so the offset never depends on the image.
                if (IconImage == null)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// Generates the control declarations
        /// </summary>
        /// <returns>Returns the code snippet for declration of the element in the specified screen</returns>
        public override string GenerateControlDeclarations()
        {
            StringBuilder sbCodeString = new StringBuilder();
            // Refers to a C symbol called <Name>_Image, which this method does not emit. Width and
            // height come from Size, not from the image.
            AddCodeLine(sbCodeString, 1, "GL_PageControls_TypeDef* " + Name + "= NewIcon (" + GetNextControlID().ToString() + "," + Name + "_Image," + Size.Width + "," + Size.Height + "," + Parent.Name + "_" + Name + "_Click);");

            return sbCodeString.ToString();
        }

        /// <summary>
        /// Generates the UI element object definitions for the code snippet
        /// </summary>
        /// <returns>Returns the code snippet for the definition of the control in the specified screen</returns>
        public override string GenerateControlDefinitions()
        {
            StringBuilder sbCodeString = new StringBuilder();
            // Same mirrored X as the other elements: ScreenSize.Width - Location.X - 1.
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
            // Handler name pattern is <Screen>_<Control>_Click; it must match the name used in
            // GenerateControlDeclarations.
            string HandlerName = Parent.Name + "_" + Name + "_Click";
            string description = "This function gets called when user clicks  " + Name;
            EmbeddedProject.AddFunctionComment(sbCodeString, 0, "Icon click event handler", description, "");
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
            string HandlerName = Parent.Name + "_" + Name + "_Click";
            string description = "This function gets called when user clicks  " + Name;
            EmbeddedProject.AddFunctionComment(sbCodeString, 0, "Icon click event handler", description, "");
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
