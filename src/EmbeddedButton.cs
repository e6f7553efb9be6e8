using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;

using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    /// <summary>
    /// Turns a design button into C code: a declaration, a placement call and a click handler that
    /// can open a linked screen.
    /// </summary>
    public  class EmbeddedButton : EmbeddedElement
    {

        /// <summary>
        /// Holds the name of the linked screen.
        /// </summary>
        [XmlElement("LinkScreen")]
        public string LinkScreen
        {
            get { return linkScreen; }
            set { linkScreen = value; }
        }
        /// <summary>
        /// Holds the linked screen.
        /// </summary>
        private string linkScreen = "";

        public EmbeddedButton()
            :base()
        {
        }
        /// <summary>
        /// Called to update a design screen element based on the values of this instance.
        /// </summary>
        /// <param name="designElement">THe design element which should be updated.</param>
        public override void UpdateDesignElement(DesignElement designElement)
        {
            // Nothing is copied unless the target is a DesignButton, not even the base fields.
            DesignButton designButton = (designElement as DesignButton);
            if (designButton != null)
            {
                base.UpdateDesignElement(designElement);
                designButton.LinkScreen = LinkScreen;
            }
        }
        public override int LocationOffset
        {
            get { return 0; }
        }
        public override string GenerateControlDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            // Each call to GetNextControlID hands out a new ID, so the declarations must be
            // generated once per build. The handler name must match the one built by the handler
            // methods below. Backslashes and quotes in the text are escaped for the C string.
            AddCodeLine(sb, 1, "GL_PageControls_TypeDef* {0}" + "= NewButton(" + GetNextControlID().ToString() + ",\"{1}\"," + "{2}_{0}_Click);", Name, CStringText(Text), Parent.Name);
            return sb.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // X is mirrored against the screen width, for example width 320 and Location.X 10 give
            // 309.
            AddCodeLine(sb, 1, "AddPageControlObj(" + (DesignScreen.ScreenSize.Width - Location.X - 1).ToString() + "," + (Location.Y + LocationOffset).ToString() + "," + Name + ",&" + Parent.Name + ");");
            return sb.ToString();
        }

        public override string GenerateHandlerDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // Uses the same Parent_Name_Click pattern as the declarations so that every reference
            // resolves to one function.
            string functionName = string.Format("{1}_{0}_Click", Name, Parent.Name);
            string functionDescription = string.Format("This function gets called when user clicks  {0}.", Name);
            EmbeddedProject.AddFunctionComment(sb, 0, "Button click event handler", functionDescription);
            AddCodeLine(sb, 0, "void {0}()", functionName);
            AddCodeLine(sb, 0, "{");

            // A button with no linked screen gets an empty handler body.
            if (!string.IsNullOrEmpty(LinkScreen))
                AddCodeLine(sb, 1, "Show_{0}();", LinkScreen);

            AddCodeLine(sb, 0, "}");


            return sb.ToString();
        }
        public override string GenerateHandlerDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            string functionName = string.Format("{1}_{0}_Click", Name, Parent.Name);
            string functionDescription = string.Format("This function gets called when user clicks  {0}.", Name);
            EmbeddedProject.AddFunctionComment(sb, 0, "Button click event handler", functionDescription);
            AddCodeLine(sb, 0, "void {0}(void);", functionName);
            return sb.ToString();
        }
    }
}
