/*
 * Emits C source fragments for a check box. The declaration creates it with NewCheckbox from a
 * control ID, its text and a change handler. The definition adds it to its parent page, and the
 * handler methods emit an empty body and its prototype. The handler name is built the same way in
 * three places, so the call site, prototype and body match.
 */
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using System.Text;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    public class EmbeddedCheckBox : EmbeddedElement
    {        
        public override string GenerateControlDeclarations()
        {
            StringBuilder sb = new StringBuilder();

            AddCodeLine(sb, 1, "GL_PageControls_TypeDef* " + Name + "= NewCheckbox(" + GetNextControlID() + ",\"" +  this.Text + "\"," + Parent.Name + "_" + this.Name + "_CheckChanged);");
            return sb.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // The x coordinate is mirrored across the screen width; for example, width 320 and X
            // 10 give 309. The y coordinate adds LocationOffset, which is zero for this type.
            AddCodeLine(sb, 1, "AddPageControlObj(" + (EmbeddedScreen.ScreenSize.Width - Location.X - 1) + "," + (Location.Y + LocationOffset) + "," + Name + ",&" + Parent.Name + ");");

            return sb.ToString();
        }
        public override int LocationOffset
        {
            get
            {
                return 0;
            }
        }

        public override string GenerateHandlerDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            // The format arguments put the parent first, so screen Page1 and control Chk1 give
            // Page1_Chk1_CheckChanged.
            string handlername = string.Format("{1}_{0}_CheckChanged", this.Name, Parent.Name);
            string handlermsg = string.Format("This function gets called when user clicks {0}", this.Name);
            EmbeddedProject.AddFunctionComment(sb, 0, "Checkbox check event handler", handlermsg);

            AddCodeLine(sb, 0, "void {0}()", handlername);
            AddCodeLine(sb, 0, "{");
            AddCodeLine(sb, 0, "}");
            return sb.ToString();
        }

        public override string GenerateHandlerDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            string handlername = string.Format("{1}_{0}_CheckChanged", this.Name, Parent.Name);
            string handlermsg = string.Format("This function gets called when user clicks {0}", this.Name);
            EmbeddedProject.AddFunctionComment(sb, 0, "Checkbox check event handler", handlermsg);

            AddCodeLine(sb, 0, "void {0}(void);", handlername);
            return sb.ToString();
        }
    }
}
