/*
 * Models one screen of an embedded UI: its background and text colors, its child controls, XML
 * save and load, filling a DesignScreen for editing, and generating C source for the target. For
 * XML, the Children list and the Color properties are skipped, and their data is carried by
 * ControlList and two "R:..,G:..,B:.." string properties. DeSerialize restores each child's Parent
 * after loading. UpdateDesignElement clears and refills the static DesignOptionButton.GroupList,
 * and GenerateControlDeclarations later reads that list to declare radio-button groups. The lists
 * in ScreenNameList and GroupList are static and shared by every screen.
 */
using EmbedUIResEditor.Classes;
using EmbedUIResEditor.DesignElements;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace EmbedUIResEditor
{

    public class EmbeddedScreen : EmbeddedElement
    {
     
        /// <summary>
        /// Static, so one list is shared by all screens; Reset empties it.
        /// </summary>
        public static List<string> ScreenNameList = new List<string>();

        /// <summary>
        /// Static, so one size is shared by every screen instance.
        /// </summary>
        public static Size ScreenSize = Size.Empty;


        /// <summary>
        /// Excluded from XML; its contents are written and read through ControlList instead.
        /// </summary>
        [XmlIgnore]
        public List<EmbeddedElement> Children = new List<EmbeddedElement>();

        private Color _ScreenBackColor;

        [XmlIgnore]
        public Color ScreenBackColor
        {
            get
            {
                return _ScreenBackColor;
            }
            set
            {
                _ScreenBackColor = value;
            }
        }
        /// <summary>
        /// Example: a back color of (255,0,16) is written as "R:255,G:0,B:16". Splitting on ':' and
        /// ',' gives ["R","255","G","0","B","16"], so indexes 1, 3 and 5 hold the components. Alpha
        /// is not stored, and FromArgb(R,G,B) makes the loaded color opaque. Text that is too
        /// short, not numeric, or outside 0–255 throws inside the try, shows a message box, and
        /// leaves the color unchanged.
        /// </summary>
        [XmlElement("ScreenBckColor")]
        public string ScreenBckColorString
        {
            get
            {
                return String.Format("R:{0},G:{1},B:{2}", ScreenBackColor.R, ScreenBackColor.G, ScreenBackColor.B);
            }
            set
            {
                try
                {
                    string[] vals = value.Split(':', ',');

                    int R = Int32.Parse(vals[1]);
                    int G = Int32.Parse(vals[3]);
                    int B = Int32.Parse(vals[5]);

                    ScreenBackColor = Color.FromArgb(R, G, B);

                }
                catch (Exception)
                {
                    MessageBox.Show("error interpreting color");
                }

            }
        }
        private Color _ScreenTextColor;
        [XmlIgnore]
        public Color ScreenTextColor
        {
            get
            {
                return _ScreenTextColor;
            }
            set
            {
                _ScreenTextColor = value;
            }
        }
        /// <summary>
        /// The getter builds a new array from Children on each read, so assigning into that array
        /// does not change Children. The setter replaces Children with a new list built from the
        /// given array.
        /// </summary>
        [XmlArrayItem("CONTROL")]
        [XmlArray("ARRAYOFCONTROLS")]
        public EmbeddedElement[] ControlList
        {
            get
            {
                return Children.ToArray();
            }
            set
            {
                Children = new List<EmbeddedElement>(value);
            }

        }
        /// <summary>
        /// Uses the same "R:x,G:y,B:z" format and index layout as ScreenBckColorString, with a
        /// different error message on failure.
        /// </summary>
        [XmlElement("ScreenTextColor")]
        public string TextColorString
        {
            get
            {
                return String.Format("R:{0},G:{1},B:{2}", ScreenTextColor.R, ScreenTextColor.G, ScreenTextColor.B);
            }
            set
            {
                try
                {
                    string[] vals = value.Split(':', ',');

                    int R = Int32.Parse(vals[1]);
                    int G = Int32.Parse(vals[3]);
                    int B = Int32.Parse(vals[5]);

                    this.ScreenTextColor = Color.FromArgb(R, G, B);

                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid color name ", "Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }




        public EmbeddedScreen()
            : base()
        {


        }

        /// <summary>
        /// Writes this screen, including ControlList and both color strings, as XML. Any existing
        /// file at the path is replaced.
        /// </summary>
        public void Serialize(string filename)
        {

            XmlSerializer s = new XmlSerializer(typeof(EmbeddedScreen));
            // StreamWriter creates the file or overwrites an existing one; it is closed even when
            // serializing throws.
            TextWriter w = new StreamWriter(filename);
            try
            {
                s.Serialize(w, this);
            }
            finally
            {
                w.Close();
            }
        }
        /// <summary>
        /// Errors from opening or parsing the file propagate to the caller, and the reader is still
        /// closed. Only direct children get their Parent set to the loaded screen.
        /// </summary>
        public static  EmbeddedScreen  DeSerialize(string filename)
        {
           EmbeddedScreen o = null;
            XmlSerializer s = null;
            TextReader r = null;
            try
            {
                s = new XmlSerializer(typeof(EmbeddedScreen));
                r = new StreamReader(filename);
                o = (EmbeddedScreen)s.Deserialize(r);

                // recrerate the parent references
                for(int i=0; i<o.Children.Count; i++)
                {
                    o.Children[i].Parent = o;
                }
            }
            finally
            {
                if (r != null)
                    r.Close();
            }
            return o;
        }


        /// <summary>
        /// Copies colors and location to the DesignScreen, then builds one design control per child
        /// through MiscUtils. The child's data is applied both before and after the control is
        /// added to the screen. Labels then refresh their text.
        /// </summary>
        public override void UpdateDesignElement(DesignElement designElement)
        {
            DesignScreen d = designElement as DesignScreen;
            if (designElement != null)
            {
                base.UpdateDesignElement(d);
                d.ScreenBckColor = this.ScreenBackColor;
                d.ScreenTextColor = this.ScreenTextColor;
                d.ScreenLocation=this.Location;

	// Cleared first so the list holds only the option-button groups found on this screen.
	DesignOptionButton.GroupList.Clear();

                for (int i = 0, n = this.ControlList.Length; i < n; i++)
                {
                    EmbeddedElement collaboratorCont = this.ControlList[i];
                    DesignControl newOne = (DesignControl)MiscUtils.GetNewDesignControl(collaboratorCont);

                    collaboratorCont.UpdateDesignElement(newOne);

                    EmbeddedOptionButton eOpt= collaboratorCont as EmbeddedOptionButton;
                    if(eOpt!=null)
                    {
                        string group=eOpt.OptionButtonGroup;
                        // Each group name is added once. For example, three option buttons in
                        // group "grpA" give one entry.
                        if(!DesignOptionButton.GroupList.Contains(group))
                            DesignOptionButton.GroupList.Add(group);

                    }
                    d.AddNewControl(newOne);
                    
                    collaboratorCont.UpdateDesignElement(newOne);
                    if (newOne is DesignLabel)
                    {
                        (newOne as DesignLabel).StringUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Emits a C function Create_&lt;Name&gt;; for a screen named "Main" that is "void
        /// Create_Main()". The body declares radio groups, then the other controls, then the option
        /// buttons, so groups exist before the buttons that use them. After that come
        /// Create_PageObj and every child's definitions.
        /// </summary>
        public override string GenerateControlDeclarations()
        {
            StringBuilder code = new StringBuilder();

            string funcName = String.Format("Create_{0}", base.Name);
            string comment = String.Format("This control creates the screen object and configures contained controls");


            EmbeddedProject.AddFunctionComment(code, 0, "Create and configure screen object", comment, "");
            AddCodeLine(code, 0, "void {0}() ", funcName);
            AddCodeLine(code, 0, "{ ");

            int countGroupButtons=0;
	    if (this.Children != null)
	    {
            for (int i = 0; i < this.Children.Count; i++)
	            {
	                if (this.Children[i] is EmbeddedOptionButton)
		                {
                     countGroupButtons++;
		                }
                    
	            }
	    }

            // Groups are declared only when this screen has at least one option button. Group
            // names come from the shared GroupList, which UpdateDesignElement last filled.
            if (countGroupButtons > 0)
            {
               
                for (int i = 0; i < DesignOptionButton.GroupList.Count; i++)
                {
                    // Blank or whitespace-only group names are skipped. Each remaining group gets
                    // its own ID from GetNextControlID.
                    if (!String.IsNullOrEmpty(DesignOptionButton.GroupList[i].Trim()))
                    {


                        AddCodeLine(code, 1, "GL_RadioButtonGrp_TypeDef* {0}=NewRadioButtonGrp({1});", DesignOptionButton.GroupList[i], this.GetNextControlID());
                        code.AppendLine();

                    }
                }

            }

            code.AppendLine();
            for (int i = 0; i < this.Children.Count; i++)
            {
                // only do controls that are not option buttons
                // declare the option buttons separately
                if (!(Children[i] is EmbeddedOptionButton))
                {
                    code.Append(this.Children[i].GenerateControlDeclarations());
                }
            }
            // now do the options

            for (int i = 0; i < this.Children.Count; i++)
            {
                if (Children[i] is EmbeddedOptionButton)
                {
                    code.Append(this.Children[i].GenerateControlDeclarations());
                }
            }

            // Emitted after all child declarations and before the child definitions that follow
            // it.
            AddCodeLine(code, 1, "Create_PageObj( &{0} ); ", Name);

            for (int i = 0; i < Children.Count; i++)
            {
                code.Append(Children[i].GenerateControlDefinitions());
            }

            AddCodeLine(code, 0, "}");
            AddCodeLine(code, 0, "");
            return code.ToString();

        }

        /// <summary>
        /// Emits Show_&lt;Name&gt;, which hides the current screen if one is set, clears the
        /// display to the background color, and sets the text color. It then shows this page and
        /// records it in CurrentScreen. Child definitions are not emitted here; they go inside
        /// Create_&lt;Name&gt;.
        /// </summary>
        public override string GenerateControlDefinitions()
        {
            StringBuilder code = new StringBuilder();
            string funcName = String.Format("Show_{0}", base.Name);
            string comment = String.Format("This control displayed the specified screen object");
            EmbeddedProject.AddFunctionComment(code, 0, "Show screen object", comment, "");

            AddCodeLine(code, 0, "void {0}()", funcName);
            AddCodeLine(code, 0, "{ ");
                    AddCodeLine(code, 1, "if(CurrentScreen!=GL_NULL)");
                    AddCodeLine(code, 1, "{");
                    AddCodeLine(code, 2, "CurrentScreen->ShowPage(CurrentScreen,GL_FALSE);");
                    AddCodeLine(code, 1, "}");
            // Both colors pass through ConvertTo565Color before being written into the generated
            // calls.
            AddCodeLine(code, 1, "GL_Clear({0});", ConvertTo565Color(ScreenBackColor));
            AddCodeLine(code, 1, "GL_SetTextColor({0});", ConvertTo565Color(ScreenTextColor));
            AddCodeLine(code, 1, "{0}.ShowPage(&{0}, GL_TRUE);",  Name);
            AddCodeLine(code, 1, "CurrentScreen=&{0}; ", Name);
            AddCodeLine(code, 0, "} ");

            return code.ToString();
        }



        private string GenerateCreateScreenFunctions()
        {
            StringBuilder code = new StringBuilder();
            AddCodeLine(code, 0, "  void CreateScreen_{0})", this.Name);
            AddCodeLine(code, 0, "  { ");
            AddCodeLine(code, 0, "  GL_Clear({0});", ConvertTo565Color(ScreenBackColor));
            AddCodeLine(code, 0, "  GL_SetTextColor({0});", ConvertTo565Color(ScreenTextColor));
            AddCodeLine(code, 0, "                ");
            AddCodeLine(code, 0, "  }");

            return code.ToString();


        }

        /// <summary>
        /// Concatenates each child's handler declarations, adding two line breaks after each child.
        /// </summary>
        public override string GenerateHandlerDeclarations()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Children.Count; i++)
            {
                sb.Append(Children[i].GenerateHandlerDeclarations());
                sb.AppendLine();
                sb.AppendLine();
            }
            return sb.ToString();
        }


        /// <summary>
        /// Concatenates each child's handler definitions in Children order, with no separators.
        /// </summary>
        public override string GenerateHandlerDefinitions()
        {
            StringBuilder code = new StringBuilder();
            for (int i = 0; i < Children.Count; i++)
            {
                code.Append(Children[i].GenerateHandlerDefinitions());
            }

            return code.ToString();
        }

        /// <summary>
        /// Clears only ScreenNameList; ScreenSize and DesignOptionButton.GroupList keep their
        /// values.
        /// </summary>
        public static void Reset()
        {
            ScreenNameList.Clear();
        }
    }


}
