using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    /// <summary>
    /// Every concrete element type must be listed here, or XmlSerializer cannot write or read it
    /// through an EmbeddedElement reference.
    /// </summary>
    [XmlInclude(typeof(EmbeddedGraph))]
    [XmlInclude(typeof(EmbeddedSwitch))]
    [XmlInclude(typeof(EmbeddedOptionButton))]
    [XmlInclude(typeof(EmbeddedComboBox))]
    [XmlInclude(typeof(EmbeddedIcon))]
    [XmlInclude(typeof(EmbeddedLabel))]
    [XmlInclude(typeof(EmbeddedScreen))]
    [XmlInclude(typeof(EmbeddedHistogram))]
    [XmlInclude(typeof(EmbeddedButton))]
    [XmlInclude(typeof(EmbeddedCheckBox))]
    [XmlInclude(typeof(EmbeddedSlideBar))]
    public class EmbeddedElement
    {
        /// <summary>
        /// Highest ID handed out by GetNextControlID before it warns about overflow.
        /// </summary>
        protected const int MaxElementID = 255;
        /// <summary>
        /// Static, so the ID sequence is shared across all elements and every element type during
        /// one code generation pass.
        /// </summary>
        protected static int ElementID;

        private Point _Location;
        private string _Name;
        private string _Text;
        private EmbeddedElement parent;

        [XmlElement("Location")]
        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }

        }

        [XmlElement("Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }

        }

        [XmlElement("Text")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Not serialized, since it would form a cycle with the parent's children; it has to be set
        /// again after loading, before GenerateControlDefinitions, which reads Parent.Name.
        /// </summary>
        [XmlIgnore()]
        public EmbeddedElement Parent
        {
            get { return parent; }
            set { parent = value; }

        }

        public EmbeddedElement()
        {

        }

        /// <summary>
        /// Copies the saved values onto a designer control; derived types call this base first and
        /// then copy their own fields.
        /// </summary>
        public virtual void UpdateDesignElement(DesignElement designElement)
        {
            designElement.ElementLocation = Location;
            designElement.ElementName = Name;
            designElement.ElementText = Text;
        }


        /// <summary>
        /// Different Controls require different offsets in Y axis. This value is to offset y coordinate of a control.
        /// </summary>
        public virtual int LocationOffset
        {
            get { return 0; }
        }


        /// <summary>
        /// Provides the variable declarations for the elements
        /// </summary>
        /// <returns>Variable code</returns>
        public virtual string GenerateControlDeclarations()
        {
            // Blank as declaration is overridden by the derived classes
            return " ";
        }


        /// <summary>
        /// Provide the control code definition statements for the control
        /// </summary>
        /// <returns>Control Code Definitions</returns>
        public virtual string GenerateControlDefinitions()
        {
            return "";
        }


        /// <summary>
        /// Handler Declarations required by certain Controls such as Option Button. 
        /// </summary>
        /// <returns></returns>
        public virtual string GenerateHandlerDeclarations()
        {
            return " ";
        }


        /// <summary>
        /// Handler definitions required by certain Controls such as Option Button.
        /// </summary>
        /// <returns>Handler Code</returns>
        public virtual string GenerateHandlerDefinitions()
        {
            return " ";
        }

        /// <summary>
        /// The text as it goes between the quotes of a C string literal: backslashes and double
        /// quotes are escaped.
        /// </summary>
        protected static string CStringText(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Appends a new code line "Line" to the StringBuilder variable "sb"
        /// by adding number of tabs corresponding to indentation value followed
        /// by the new line
        /// </summary>
        /// <param name="sb">StringBuilder variable with the existing code</param>
        /// <param name="Indentation">No. of tabs to be added before the code line</param>
        /// <param name="Line">New Line of code</param>
        public void AddCodeLine(StringBuilder sb, int Indentation, string Line)
        {
            for (int i = 0; i < Indentation; i++)
                sb.Append("\t");

            sb.AppendLine(Line);
        }


        /// <summary>
        /// Appends a new code line "Line0" to the StringBuilder variable "sb"
        /// by adding number of tabs corresponding to indentation value followed
        /// by the new line. Parameter Param0 is used in string.Format method 
        /// </summary>
        /// <param name="sb">StringBuilder variable with the existing code</param>
        /// <param name="Indentation">No. of tabs to be added before the code line</param>
        /// <param name="Line0">New Line of code</param>
        /// <param name="Param0">Parameter required for String.Format method</param>
        public void AddCodeLine(StringBuilder sb, int Indentation, string Line0, object Param0)
        {
            // Line0 is a String.Format pattern, so literal braces in the generated C code must be
            // doubled as {{ and }}.
            AddCodeLine(sb, Indentation, String.Format(Line0, Param0));
        }


        /// <summary>
        /// Appends a new code line "Line0" to the StringBuilder variable "sb"
        /// by adding number of tabs corresponding to indentation value followed
        /// by the new line. Parameter Param0 and Param1 is used in string.Format method 
        /// </summary>
        /// <param name="sb">StringBuilder variable with the existing code</param>
        /// <param name="Indentation">No. of tabs to be added before the code line</param>
        /// <param name="Line0">New Line of code</param>
        /// <param name="Param0">Parameter required for String.Format method</param>
        /// <param name="Param1">Parameter required for String.Format method</param>
        public void AddCodeLine(StringBuilder sb, int Indentation, string Line0, object Param0, object Param1)
        {
            // As with the single parameter overload, literal braces in Line0 must be written as {{
            // and }}.
            AddCodeLine(sb, Indentation, String.Format(Line0, Param0, Param1));
        }


        /// <summary>
        /// Appends a new code line "Line0" to the StringBuilder variable "sb"
        /// by adding number of tabs corresponding to indentation value followed
        /// by the new line. Parameters Param0, Param1 and Param2 are used in string.Format method 
        /// </summary>
        /// <param name="sb">StringBuilder variable with the existing code</param>
        /// <param name="Indentation">No. of tabs to be added before the code line</param>
        /// <param name="Line0">New Line of code</param>
        /// <param name="Param0">Parameter required for String.Format method</param>
        /// <param name="Param1">Parameter required for String.Format method</param>
        /// <param name="Param2">Parameter required for String.Format method</param>
        public void AddCodeLine(StringBuilder sb, int Indentation, string Line0, object Param0, object Param1, object Param2)
        {
            AddCodeLine(sb, Indentation, String.Format(Line0, Param0, Param1, Param2));
        }


        /// <summary>
        /// Converts the color to RGB565 format which is used by the display controller
        /// </summary>
        /// <param name="InputColor">Color to be converted in System.Drawing.Color format</param>
        /// <returns>U16 color in RGB565 format</returns>
        public ushort ConvertTo565Color(Color InputColor)
        {
            // Keeps the top 5 bits of red, 6 of green and 5 of blue and packs them as RRRRRGGG
            // GGGBBBBB. For example, pure red (255,0,0) gives 0xF800, and white gives 0xFFFF.
            return (ushort)(((InputColor.R) & 0xF8) << 8 | ((InputColor.G) & 0xFC) << 3 | ((InputColor.B) & 0xF8) >> 3);

        }

        /// <summary>
        /// Increments the Element Index to the next value. Generates a Message for overflow condition
        /// </summary>
        /// <returns>Element ID</returns>
        public int GetNextControlID()
        {
            // Every call consumes an ID, so calling a generator twice in one pass shifts the IDs
            // of all later elements.
            ElementID++;

            // Only a warning is shown; the ID above 255 is still returned and ends up in the
            // generated code.
            if (ElementID > MaxElementID)
                MessageBox.Show("Maximum number of elements reached\n Delete some controls and try again", "Compilation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            return ElementID;
        }

        /// <summary>
        /// Resets the Element Index value to the first value. Used internally.
        /// </summary>
        public static void ResetControlID()
        {
            // Must be called before each generation pass so that IDs start again at 1.
            ElementID = 0;
        }


        
    }

    public class EmbeddedGraph : EmbeddedElement 
    {
        [XmlElement("LegendX")]
        public string LegendX
        {
            get { return _LegendX; }
            set { _LegendX = value; }

        }

        [XmlElement("LegendY")]
        public string LegendY
        {
            get { return _LegendY; }
            set { _LegendY = value; }

        }

        public override void UpdateDesignElement(DesignElement designElement)
        {
            base.UpdateDesignElement(designElement);

            DesignElements.DesignGraph graph = designElement as DesignElements.DesignGraph;
            if (graph != null)
            {
                graph.LegendX = LegendX;
                graph.LegendY = LegendY;
            }
        }

        public override int LocationOffset
        {
            // Graphs are shifted 25 pixels on the Y axis relative to the other controls.
            get { return 25; }
        }

        public override string GenerateControlDeclarations()
        {
            StringBuilder sb = new StringBuilder();

            // The data count and the sample array are fixed demo values written for every graph,
            // not taken from the design.
            AddCodeLine(sb, 1, "uint16_t DataPointsCount2=24;");
            AddCodeLine(sb, 1, "const uint16_t data_points2[] = {300, 700, 320, 650, 288, 622, 167, 512, 218, 932, 314, 804, 199, 787, 299, 923, 388, 917, 201, 753, 277, 912, 326, 799};");
            // The legends go into C string literals with backslashes and quotes escaped.
            AddCodeLine(sb, 1, "GL_PageControls_TypeDef* " + Name + "= NewGraphChart(" + GetNextControlID() + ",\"" + CStringText(LegendX) + "\",\"" + CStringText(LegendY) + "\",(int16_t *)data_points2, DataPointsCount2, GL_TRUE);");

            return sb.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder sb = new StringBuilder();

            // Parent must be set before this call, or Parent.Name throws.
            AddCodeLine(sb, 1, "AddPageControlObj((uint16_t)(0), (uint16_t)(0),{0},&{1});", this.Name, this.Parent.Name);

            return sb.ToString();
        }

        public override string GenerateHandlerDefinitions()
        {
            return "";

        }

        public override string GenerateHandlerDeclarations()
        {
            return "";
        }






        private string _LegendX = "";
        private string _LegendY = "";
    }
}
