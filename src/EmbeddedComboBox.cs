/*
 * Holds a combo box's option strings and turns them into C source text for the embedded target.
 * UpdateDesignElement copies the options onto a design-side combo box. The four Generate methods
 * each build a separate fragment: the control declaration, the code that places the control and
 * adds each option, and a matching declaration and empty body for each option's select handler.
 * Each option's handler name is built from the parent name, this element's name and the trimmed
 * option text, so the fragments link up only when they are generated from the same options.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace EmbedUIResEditor
{
    public class EmbeddedComboBox : EmbeddedElement
    {
        /// <summary>
        /// Backing array for ComboBoxOptions; when null, every generator below emits no option or
        /// handler lines.
        /// </summary>
        string[]  _ComboBoxOptions;

        [XmlElement("ComboBoxOptions")]
        public string[] ComboBoxOptions
        {
            get
            {
                return _ComboBoxOptions;
            }
            set
            {
                _ComboBoxOptions = value;
            }
        }


        /// <summary>
        /// The base update runs first; the options are copied only when the target is a
        /// DesignComboBox, and the assignment shares the array reference rather than copying its
        /// items.
        /// </summary>
        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);
            //Cast DesignElement to DesignComboBox type
            DesignComboBox designComboBox = designElement as EmbedUIResEditor.DesignComboBox;
            if (designComboBox != null)
            {
                designComboBox.ComboBoxOptions = this.ComboBoxOptions;

            }

        }

        /// <summary>
        /// Zero offset, so the Y written in GenerateControlDefinitions is Location.Y unchanged.
        /// </summary>
        public override int LocationOffset
        {
            get { return 0; }
        }

        public override string GenerateControlDeclarations()
        {
            StringBuilder strDeclaration = new StringBuilder();

            AddCodeLine(strDeclaration, 1, "GL_PageControls_TypeDef* " +
                this.Name + "= NewComboBoxGrp(" + this.GetNextControlID().ToString() + ");");
            return strDeclaration.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder strDefinition = new StringBuilder();

            // X is mirrored against the screen width: for width 320 and Location.X 20 it emits 320
            // - 20 - 1 = 299.
            AddCodeLine(strDefinition, 1, "AddPageControlObj( " +
              (EmbeddedScreen.ScreenSize.Width - this.Location.X - 1).ToString() + "," + (this.Location.Y + this.LocationOffset).ToString() + "," + this.Name + ",&" + this.Parent.Name + ");");

            if (ComboBoxOptions != null)
            {
                for (int i = 0; i < this.ComboBoxOptions.Length; i++)
                {
                    // The quoted label keeps the option text as written, while the handler name
                    // uses the trimmed text, so " Red " on parent Page1 and control cb gives label
                    // " Red " and handler Page1_cb_Red_Selected.
                    AddCodeLine(strDefinition, 1, "AddComboOption (" + Name + "->objPTR,\"" + ComboBoxOptions[i] + "\","
                        + Parent.Name + "_" + Name + "_" + ComboBoxOptions[i].Trim() + "_Selected);");
                }
            }
            return strDefinition.ToString();
        }

        public override string GenerateHandlerDefinitions()
        {
            StringBuilder strDefinition = new StringBuilder();
            if (ComboBoxOptions != null)
            {
                for (int i = 0; i < this.ComboBoxOptions.Length; i++)
                {
                    // The name is built from the trimmed option text, as referenced in
                    // GenerateControlDefinitions.
                    string cb_SelectedHandler = string.Format("{0}_{1}_{2}_Selected", this.Parent.Name,
                                this.Name,this.ComboBoxOptions[i].Trim());
                    string explanation = string.Format("This function gets called when user selects option {0}",
                        this.ComboBoxOptions[i]);

                    EmbeddedProject.AddFunctionComment(strDefinition, 0, "Combobox option select event handler",
                        explanation, "", new string[0]);
                    // Emits an empty handler body for each option.
                    AddCodeLine(strDefinition, 0, "void {0}()", cb_SelectedHandler);
                    AddCodeLine(strDefinition, 0, "{");
                    AddCodeLine(strDefinition, 0, "}");
                }
            }
            return strDefinition.ToString();
        }


        public override string GenerateHandlerDeclarations()
        {
            StringBuilder strDeclaration = new StringBuilder();
            if (ComboBoxOptions != null)
            {
                for (int i = 0; i < this.ComboBoxOptions.Length; i++)
                {
                    // Built the same way as in GenerateHandlerDefinitions so the prototype matches
                    // the stub and the AddComboOption reference.
                    string cb_SelectedHandler = string.Format("{0}_{1}_{2}_Selected", this.Parent.Name,
                           this.Name, this.ComboBoxOptions[i].Trim());
                    string explanation = string.Format("This function gets called when user selects option {0}",
                        this.ComboBoxOptions[i]);

                    EmbeddedProject.AddFunctionComment(strDeclaration, 0, "Combobox option select event handler",
                        explanation, "", new string[0]);
                    AddCodeLine(strDeclaration, 0, "void {0}(void);", cb_SelectedHandler);
                }
            }
            return strDeclaration.ToString();
        }
    }
}
