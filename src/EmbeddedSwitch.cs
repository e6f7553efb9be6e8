/*
 * Models a two-state switch page control that carries a second label for its disabled state,
 * serialized under the XML element TextDisabled. UpdateDesignElement copies that label onto a
 * DesignSwitch. Code generation ties together a declaration that passes a toggle callback, a
 * definition that places the control on its parent page, and a handler prototype with an empty
 * handler body. The callback name is built the same way in three places, so all three must stay in
 * step.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;

namespace EmbedUIResEditor
{
    /// <summary>
    /// A switch is object with two states ON/OFF
    /// </summary>
    public class EmbeddedSwitch : EmbeddedElement
    {
        #region DPROP_Variables
        /// <summary>
        /// This is the backing store for DisabledStateText and is also publicly writable.
        /// </summary>
        public string _DisabledStateText;
        #endregion

        #region DisabledStateText
        /// <summary>
        /// Gets/Sets the DisabledSateText.
        /// </summary>
        /// <value>Label Text Serializable String.</value>
        [XmlElement("TextDisabled")]
        public string DisabledStateText
        {
            get { return _DisabledStateText; }
            set
            {
                _DisabledStateText = value;
            }
        }
        #endregion

        #region Object Methods
        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);
            DesignSwitch design = designElement as DesignSwitch;
            // The disabled label is copied only to a DesignSwitch; other design elements get just
            // the base update.
            if (design != null)
            {
                design.DisabledStateText = this.DisabledStateText;
            }
        }
        #endregion

        #region EmbeddedElement implementation
        /// <summary>
        /// return offset which is in addition to location.
        /// </summary>
        public override int LocationOffset
        {
            get { return 0; }
        }
        #region code generation

        public override string GenerateControlDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            // The callback name Parent_Name_Toggle must match the function emitted by the handler
            // generators. Both labels are inserted between double quotes as they stand.
            AddCodeLine(sb, 1,
                "GL_PageControls_TypeDef* "
                + Name + "= NewSwitch("
                + GetNextControlID() + ",\""
                + Text + "\",\"" + DisabledStateText + "\","
                + Parent.Name + "_" + Name + "_Toggle);");
                      
            return sb.ToString();
        }
        // Definition will include location and linking to page
        public override string GenerateControlDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // X is mirrored against the screen width; with a width of 320 and Location.X of 100
            // the emitted x is 320 - 100 - 1 = 219. Y adds LocationOffset, which is 0 here.
            AddCodeLine(sb, 1, "AddPageControlObj("
                + (EmbeddedScreen.ScreenSize.Width - Location.X - 1)
                + "," + (Location.Y + LocationOffset) + "," + Name + ",&" + Parent.Name + ");");

            return sb.ToString();
        }
        /// <summary>
        /// Generates the handler definitions.
        /// </summary>
        public override string GenerateHandlerDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // This name format must match the callback passed in GenerateControlDeclarations.
            string functionName = string.Format("{0}_{1}_Toggle", Parent.Name, Name);
            string functionDescription = string.Format("This function is called when user toggles the switch {0}",
                Name);

            EmbeddedProject.AddFunctionComment(sb, 0, "Switch toggle event handler",
                functionDescription, "");
            // The handler is emitted with an empty body, taking no parameters.
            AddCodeLine(sb, 0, "void {0}()", functionName);
            AddCodeLine(sb, 0, "{");
            AddCodeLine(sb, 0, "}");
            return (sb.ToString());
        }
        /// <summary>
        /// Generates the handler declarations.
        /// </summary>
        public override string GenerateHandlerDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            string functionName = string.Format("{0}_{1}_Toggle", Parent.Name, Name);
            string functionDescription = string.Format("This function is called when user toggles the switch {0}",
                Name);

            EmbeddedProject.AddFunctionComment(sb, 0, "Switch toggle event handler",
                functionDescription, "");
            // The prototype spells out (void) to declare an empty parameter list in C.
            AddCodeLine(sb, 0, "void {0}(void);", functionName);
            return (sb.ToString());
        }
        #endregion
        #endregion // EmbeddedElement implementation

    }
}
