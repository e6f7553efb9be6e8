/*
 * Models a histogram page control that stores two legend strings as XML elements and emits C code
 * for the target. UpdateDesignElement copies the legends onto a DesignHistogram. Code generation
 * declares a fixed sample data set of 25 values and calls NewHistogram with the escaped legends.
 * It then adds the control to its parent page at the origin. No handler code is produced.
 */
using System;
using System.Text;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using System.Drawing.Design;
using System.Xml.Serialization;



namespace EmbedUIResEditor
{
    /// <summary>
    /// Histogram ...
    /// </summary>
    public class EmbeddedHistogram : EmbeddedElement
    {
        #region LegendX
        /// <summary>
        /// The empty-string default means an unset legend serializes and generates as an empty C
        /// string rather than null.
        /// </summary>
        private string _LegendX = "";
        /// <summary>
        /// Get/Set LegendX
        /// </summary>
        [XmlElement("LegendX")]
        public string LegendX
        {
            get { return _LegendX; }
            set
            {
                _LegendX = value;
            }
        }
        #endregion

        #region LegendY
        private string _LegendY = "";
        /// <summary>
        /// Get/Set Y Legend
        /// </summary>
        [XmlElement("LegendY")]
        public string LegendY
        {
            get { return _LegendY; }
            set
            {
                _LegendY = value;
            }
        }

        #endregion

        #region Object Methods
        public override void UpdateDesignElement(DesignElement designElement)
        {
            // The base call runs first so shared element state is copied before the
            // histogram-specific legends.
            base.UpdateDesignElement(designElement);
            DesignHistogram design = designElement as DesignHistogram;
            // The legends are copied only when the target is a DesignHistogram; any other design
            // element gets just the base update.
            if (design != null)
            {
                design.LegendX = LegendX;
                design.LegendY = LegendY;           
            }
        }
        #endregion

        #region EmbeddedElement implementation
        /// <summary>
        /// return offset which is in addition to location.
        /// </summary>
        public override int LocationOffset
        {
            get { return 0;}  
        }        

        #region code generation

        public override string GenerateControlDeclarations()
        {
            StringBuilder sb = new StringBuilder();

            // The count of 25 matches the number of literals in data_points below, so editing one
            // requires editing the other.
            AddCodeLine(sb, 1, "uint16_t DataPointsCount=25;");
            AddCodeLine(sb, 1, "const uint16_t data_points[] = {300, 355, 323, 700, 650, 458, 622, 555, 412, 538, 712, 804, 932, 614, 278, 199, 387, 399, 423, 888, 917, 601, 753, 377, 112};");
            // The legend strings go between C double quotes, with backslashes and quotes escaped.
            // The control ID comes from GetNextControlID at generation time.
            AddCodeLine(sb, 1, string.Format(@"GL_PageControls_TypeDef* {0}= NewHistogram({1},""{2}"",""{3}"",(int16_t *)data_points, DataPointsCount);",
                Name, GetNextControlID(), CStringText(LegendX), CStringText(LegendY)));

            return sb.ToString();
        }

        public override string GenerateControlDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            
            // The control is placed at (0, 0) on its parent page whatever its Location is, and the
            // page is passed by address.
            AddCodeLine(sb, 1, "AddPageControlObj((uint16_t)(0), (uint16_t)(0),"
                + Name + ",&" + Parent.Name + ");");
            
            return sb.ToString();
        }

        public override string GenerateHandlerDefinitions()
        {
            // An empty string adds nothing to the generated handler section.
            return ("");
        }
        // no callbacks for Histogram
        public override string GenerateHandlerDeclarations()
        {
            return ("");
        }
        #endregion
        #endregion // EmbeddedElement implementation

    }
}
