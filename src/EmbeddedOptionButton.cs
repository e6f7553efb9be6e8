using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.Properties;

namespace EmbedUIResEditor
{
    /// <summary>
    /// Design Screen elements, embedded inside target project
    /// </summary>
    public class EmbeddedOptionButton : EmbeddedElement 
    {
        #region Private Variables

        /// <summary>
        /// GenerateControlDeclarations Function Mask
        /// </summary>
        private const string CD_Mask = "GL_PageControls_TypeDef* {0} = RADIO_BUTTON_ADD({1},\"{2}\",{3}_{0}_Selected);";

        /// <summary>
        /// GenerateControlDefinitions Function Mask
        /// </summary>
        private const string CI_Mask = "AddPageControlObj({0},{1},{2},&{3});";

        #endregion

        #region Public Properties

        /// <summary>
        /// Group name of the option button
        /// </summary>
        [XmlElement("Group")]
        public string OptionButtonGroup { get; set; }

        /// <summary>
        /// Used by serializer to retrieve group list
        /// on deserialization
        /// </summary>
        [XmlIgnore]
        public static string[] GroupList;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EmbeddedOptionButton()
        { }

        #endregion

        #region Overrides

        /// <summary>
        /// Updates given designelement's property from this instance
        /// </summary>
        /// <param name="designElement"></param>
        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);

            if (designElement is DesignOptionButton)
            {
                DesignOptionButton MyElement = designElement as DesignOptionButton;

                // The setter adjusts the counts of the buttons' groups here.
                MyElement.OptionButtonGroup = this.OptionButtonGroup;

                // If no group list was loaded, the dictionary keeps its current contents.
                if ((DesignOptionButton.GroupDictionary != null) && (EmbeddedOptionButton.GroupList != null))
                {
                    // Keeps the counts the buttons made and adds each saved name that no button
                    // holds with count 1, so it is still offered as a group.
                    for (int i = 0; i < EmbeddedOptionButton.GroupList.Length; i++)
                    {
                        string CurItem = EmbeddedOptionButton.GroupList[i];

                        if (!DesignOptionButton.GroupDictionary.ContainsKey(CurItem))
                        {
                            DesignOptionButton.GroupDictionary.Add(CurItem, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applice nessesary offset to the element's virtical location
        /// </summary>
        public override int LocationOffset
        {
            get
            {
                // Option buttons use their Y location unchanged.
                return 0;
            }
        }

        // Generate Control Declerations
        public override string GenerateControlDeclarations()
        {
            // Variables for general use
            StringBuilder SB = new StringBuilder();

            // Declaration
            AddCodeLine(SB, 1, string.Format(CD_Mask, Name, OptionButtonGroup, Text, Parent.Name));

            // Name, group, text and parent name fill {0}..{3} of CD_Mask in that order.
            return SB.ToString();
        }

        // Generate Control Definitions
        public override string GenerateControlDefinitions()
        {
            // Variables for general use
            StringBuilder SB = new StringBuilder();

            // Initialization
            AddCodeLine(SB, 1, string.Format(CI_Mask, (EmbeddedScreen.ScreenSize.Width - Location.X) - 1, (Location.Y + LocationOffset), Name, Parent.Name));

            // X is written counted from the right edge: screen width minus X minus 1. For example,
            // width 320 and X 10 give 309.
            return SB.ToString();
        }

        // Generate Hanfler Definitions
        public override string GenerateHandlerDefinitions()
        {
            // Variables for general use
            StringBuilder SB = new StringBuilder();

            // Write selected event handler function
            string FunctionTitle = string.Format("{1}_{0}_Selected", this.Name, Parent.Name);

            // Must match the {3}_{0}_Selected callback in CD_Mask, that is
            // ParentName_Name_Selected, or the generated C will not link.
            string FunctionDesc = string.Format("This function gets called when user selects option {0}", this.Name);
            EmbeddedProject.AddFunctionComment(SB, 0, "Option button selected event handler", FunctionDesc, "");

            // Emits an empty handler body for the user to fill in.
            AddCodeLine(SB, 0, "void {0}()", FunctionTitle);
            AddCodeLine(SB, 0, "{");
            AddCodeLine(SB, 0, "}");

            return SB.ToString();
        }

        // Generate Hanfler Declarations
        public override string GenerateHandlerDeclarations()
        {
            // Variables for general use
            StringBuilder SB = new StringBuilder();

            // Write declaration of selected event handler function
            string FunctionTitle = string.Format("{1}_{0}_Selected", this.Name, Parent.Name);

            string FunctionDesc = string.Format("This function gets called when user selects option {0}", this.Name);
            EmbeddedProject.AddFunctionComment(SB, 0, "Option button selected event handler", FunctionDesc, "");

            // Prototype for the handler emitted by GenerateHandlerDefinitions; the names must stay
            // in step.
            AddCodeLine(SB, 0, "void {0}(void);", FunctionTitle);

            return SB.ToString();
        }

        #endregion
    }
}
