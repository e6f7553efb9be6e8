using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using MELRERO.VELLENO.ImageProcessing;
using EmbedUIResEditor.Classes;

namespace EmbedUIResEditor
{
    [XmlRoot("Project")]
    public class EmbeddedProject
    {
        //main project class
        public EmbeddedProject() : base()
        {

        }
        
 
        private bool IsVerboseComments = false;

        [XmlElement("ControllerType")]
        public string ControllerTypeString 
        {
            get
            {
                // The controller type is static, so loading a second project replaces the value
                // used by every project instance.
                return ControllerType.ToString();
            }
            set
            {
                 // Parsing ignores case but throws on a name that is not a ControllerTypes member,
                 // so a project file with an unknown controller fails to deserialize as a whole.
                 ControllerType = (ControllerTypes)Enum.Parse(typeof(ControllerTypes), value,true);
            }
        }

        private string _HomeScreenName;
        [XmlElement("HomeScreen")]
        public string HomeScreenName
        {
            get
            {
                return _HomeScreenName;
            }
            set
            {
                _HomeScreenName = value;
            }
        }

        /// <summary>
        /// Used only for serialization
        /// </summary>
        private string[] screens;

        /// <summary>
        /// Only screen names are written to the project XML; each screen's content lives in its own
        /// .ecr file under ScreensFolder, and loading finds it by these names.
        /// </summary>
        [XmlArray("Screens")]
        [XmlArrayItem("Screen")]
        public string[] Screens
        {
            get { return screens; }
            set { screens = value; }
        }

        /// <summary>
        /// Holds the list of screens (pages) to which the project is bound
        /// </summary>
        [XmlIgnore]
        public List<EmbeddedScreen> ScreenList = new List<EmbeddedScreen>();

        /// <summary>
        /// ProjectPath holds the path in which the project is stored
        /// </summary>
        private string projectPath;
        private string projectName;
        [XmlIgnore]
        public string ProjectPath
        {
            get
            {
                return projectPath;
            }
        }

        /// <summary>
        /// Rather than using the full path to name a project, the project name is kept separate from the project path for simplicity of usage
        /// </summary>
        [XmlIgnore]
        public string ProjectName
        {
            get
            {
                return projectName;
            }
        }

        /// <summary>
        /// The project file is the file where the project definition is stored. It is a xml file.
        /// </summary>
        [XmlIgnore]
        public string ProjectFile
        {
            get
            {
                // Reading this before ProjectFile has been set combines a null ProjectPath and
                // throws ArgumentNullException.
                return Path.Combine(ProjectFolder, this.projectName + ".erj");
            }
            set
            {
                this.projectName = Path.GetFileNameWithoutExtension(value);
                // The project file sits one level below ProjectPath, inside a folder named after
                // the project, so ProjectPath is the parent of the file's directory. For
                // "C:\Work\Demo\Demo.erj" the name is "Demo" and ProjectPath is "C:\Work";
                // ProjectFolder then rebuilds "C:\Work\Demo". A file not inside such a folder
                // gives a ProjectFolder that does not match its real location.
                this.projectPath = Directory.GetParent(Path.GetDirectoryName(value)).FullName;
            }
        }
        
        /// <summary>
        /// The project has its own folder to ensure correct storing of files
        /// This holds the path to that folder.
        /// </summary>
        [XmlIgnore]
        public string ProjectFolder
        {
            get
            {
                return Path.Combine(ProjectPath , projectName);
            }
        }
        
        /// <summary>
        /// Screens (pages) are stored in individual files and are stored in a Screens folder in the project folder.
        /// This has the path to the Screens folder.
        /// </summary>
        public string ScreensFolder
        {
            get
            {
                return Path.Combine(ProjectFolder, "Screens");
            }
        }
        
        /// <summary>
        /// The generated code is stored in a specific folder. The code generator also 
        /// refers this folder for storing the generated files.
        /// </summary>
        public string OutputFolder
        {
            get
            {
                return Path.Combine(ProjectFolder, "Output");
            }
        }

        /// <summary>
        /// User Controller Types(CortexM/Stm8)
        /// </summary>
        public static ControllerTypes ControllerType = ControllerTypes.STM32F10xxx;//default value

        /// <summary>
        /// Function which creates the child controls in the user interface embedded in each page (screen)
        /// </summary>
        /// <returns></returns>
        public string GenerateDefinitions()
        {
            StringBuilder sb = new StringBuilder();
            AddCommentLine(sb, " External variables ");
            AddCommentLine(sb, " Private typedef ");
            AddCommentLine(sb, " Private defines ");
            AddCommentLine(sb, " Private macros ");
            AddCommentLine(sb, " Private variables ");

            for (int i = 0; i < ScreenList.Count; i++)
            {
                AddCodeLine(sb, 0, "GL_Page_TypeDef {0};", ScreenList[i].Name);
            }
            AddCommentLine(sb, " Private function prototypes ");
            AddCommentLine(sb, " Private functions ");
            for (int i = 0; i < ScreenList.Count; i++)
            {
                sb.Append(ScreenList[i].GenerateControlDeclarations());
                sb.AppendLine();
            }
            sb.AppendLine();
            sb.AppendLine();
            for (int i = 0; i < ScreenList.Count; i++)
            {
                sb.Append(ScreenList[i].GenerateControlDefinitions());
                sb.AppendLine();
            }

            //The function which shows the first screen should be generated definately as an easy quick start routine for the user
            sb.Append(CreateShowHomeScreen());
            sb.AppendLine();


            return sb.ToString();
        }

        /// <summary>
        /// Generates the function which creates all screens and shows the home screen
        /// </summary>
        /// <returns></returns>
        public string CreateShowHomeScreen()
        {
            EmbeddedScreen FirstScreenForShow = null;
            int count;
            if (!string.IsNullOrEmpty(HomeScreenName))
            {
                for (count = 0; count < ScreenList.Count; count++)
                {
                    // The name match is exact and case sensitive; the first screen with that name
                    // wins.
                    if (ScreenList[count].Name == HomeScreenName)
                    {
                        FirstScreenForShow = ScreenList[count];
                        break;
                    }
                }
            }
            // Finding no home screen shows the message box and aborts the generation by
            // throwing, so Build reports the failure instead of success.
            if (FirstScreenForShow == null)
            {
                MessageBox.Show("Home Screen Not Found, Code Generation Aborted","Fatal Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                throw new InvalidOperationException("Home Screen Not Found");
            }

            StringBuilder sb = new StringBuilder();
            AddFunctionComment(sb, 0, "Controls home screen", "", "");
            AddCodeLine(sb, 0, "void Show_HomeScreen()");
            AddCodeLine(sb, 0, "{");
            // Every screen is created before the home screen is shown, so later page switches can
            // jump to screens that already exist.
            for (int i = 0; i < ScreenList.Count; i++)
            {
                AddCodeLine(sb, 1, "Create_{0}();", ScreenList[i].Name);
            }
            // CurrentScreen is defined in uiframework.c and declared extern in uiframework.h; the
            // two must keep the same type.
            AddCodeLine(sb, 1, "CurrentScreen = &{0};", FirstScreenForShow.Name);
            AddCodeLine(sb, 1, "GL_Clear({0});",FirstScreenForShow.ConvertTo565Color(FirstScreenForShow.ScreenBackColor));
            AddCodeLine(sb, 1, "GL_SetTextColor({0});",FirstScreenForShow.ConvertTo565Color(FirstScreenForShow.ScreenTextColor));
            AddCodeLine(sb, 1, "{0}.ShowPage(&{0},GL_TRUE);", FirstScreenForShow.Name);
            AddCodeLine(sb, 0, "}");
            return sb.ToString();

            
        }

        /// <summary>
        /// This function forms the global definitions for the uiframework.h file
        /// </summary>
        public string CreateDeclarations()
        {
            StringBuilder sb = new StringBuilder();
            AddCommentLine(sb, " Exported types ");
            AddCodeLine(sb, 0, "extern GL_Page_TypeDef *CurrentScreen;");
            sb.AppendLine();
            for (int i = 0; i < ScreenList.Count; i++)
            {
                AddCodeLine(sb, 0, "extern GL_Page_TypeDef {0};", ScreenList[i].Name);
            }
            sb.AppendLine();
            AddCommentLine(sb, " Exported constants ");
            
            sb.AppendLine();

            //output color definitions for all labels
            foreach (EmbeddedScreen screen in ScreenList)
            {
                foreach (EmbeddedElement element in screen.Children)
                {
                    if (element is EmbeddedLabel)
                    {
                        // Only labels that are direct Children of a screen get a colour define;
                        // the macro name is the label name with "Color" appended, so label names
                        // must be valid C identifiers.
                        AddCodeLine(sb, 0, "#define {0}Color \t\t\t\t\t{1}", ((EmbeddedLabel)element).Name, 
                            ((EmbeddedLabel)element).ConvertTo565Color(((EmbeddedLabel)element).FontColor));
                    }
                }
            }

            AddCommentLine(sb, " Exported macros ");
            sb.AppendLine();
            AddCommentLine(sb, " Exported functions ");
            // Each screen gets both a Create_ and a Show_ prototype; the definitions come from the
            // screens' own generated code.
            for (int i = 0; i < ScreenList.Count; i++)
            {
                AddCodeLine(sb, 0, "void Create_{0}(void);", ScreenList[i].Name);
            }
            for (int i = 0; i < ScreenList.Count; i++)
            {
                AddCodeLine(sb, 0, "void Show_{0}(void);", ScreenList[i].Name);
            }
            AddCodeLine(sb, 0, "void Show_HomeScreen(void);");
            sb.AppendLine();
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Each control generates a handler function which is called when events on tha control occur
        /// These handlers are declared in uiappuser.h
        /// </summary>
        /// <returns></returns>
        public string GenerateUIAPPUSER_H()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("uiappuser.h", "Event HandlerDeclarations"));
            AddCommentLine(sb, " Exported types ");
            AddCommentLine(sb, " Exported constants ");
            AddCommentLine(sb, " Exported macros ");
            sb.AppendLine();
            AddCommentLine(sb, " Exported functions ");

            //write prototypes for all event handlers
            for (int i = 0; i < ScreenList.Count; i++)
            {
                sb.Append(ScreenList[i].GenerateHandlerDeclarations());
                sb.AppendLine();
            }



            sb.Append(GenerateFooter("uiappuser.h"));

            return sb.ToString();
        }

        /// <summary>
        /// All controls generate their default event handlers to react to user input.
        /// These event handlers are written here. These handlers are calles from the 
        /// embedded GUI code to execute user code.
        /// </summary>
        /// <returns></returns>
        public string GenerateUIAPPUSER_C()
        {

            //This generates the event handlers, the user has to add user code inside
            //the handlers to provide the functionality
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("uiappuser.c", "Event Handlers"));
            AddCommentLine(sb, "includes");
            AddHeaderInclude(sb, 0, "uiframework.h");
            AddHeaderInclude(sb, 0, "uiappuser.h");
            AddHeaderInclude(sb, 0, "LcdHal.h");
           
            AddGroupStart(sb, 0, "Embedded_GUI_Example");
            sb.AppendLine();
            AddDefGroupStart(sb, 0, "User_Functions", "Contains event handlers for controls to execute the user code");
            sb.AppendLine();

            AddCommentLine(sb, " External variables ");
            AddCommentLine(sb, " Private typedef ");
            AddCommentLine(sb, " Private defines ");
            AddCommentLine(sb, " Private macros ");
            AddCommentLine(sb, " Private variables ");
            AddCommentLine(sb, " Private function prototypes ");
            AddCommentLine(sb, " Private functions ");

            sb.AppendLine();
            //write defintions for all event handlers
            for (int i = 0; i < ScreenList.Count; i++)
            {
                sb.Append(ScreenList[i].GenerateHandlerDefinitions());
                sb.AppendLine();
            }



            AddGroupEnd(sb, 0);
            sb.AppendLine();
            AddGroupEnd(sb, 0);
            sb.AppendLine();
            sb.Append(GenerateFooter("uiappuser.c"));


            return sb.ToString();
        }

        /// <summary>
        /// Generates the header file for the main part of the code uiframework.h
        /// </summary>
        /// <returns></returns>
        public string GenerateUIFRAMEWORK_H()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("uiframework.h", "Screen Declarations"));
            AddHeaderInclude(sb, 0, "graphicObjectTypes.h");
            AddHeaderInclude(sb, 0, "graphicObject.h");
            sb.AppendLine();
            sb.Append(CreateDeclarations());
            sb.AppendLine();
            sb.AppendLine();
            sb.Append(GenerateFooter("uiframework.h"));
            return sb.ToString();
        }

        /// <summary>
        /// Generates the code which contains the actual implementation of the UI
        /// </summary>
        /// <returns></returns>
        public string GenerateUIFRAMEWORK_C()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("uiframework.c", "Screen Code"));
            AddCommentLine(sb, "includes");
            AddHeaderInclude(sb, 0, "uiframework.h");
            AddHeaderInclude(sb, 0, "uiappuser.h");
            AddHeaderInclude(sb, 0, "float.h");
           AddHeaderInclude(sb, 0, "LcdHal.h");
           AddHeaderInclude(sb, 0, "TscHal.h");
            AddHeaderInclude(sb, 0, "pictures.h");
            
            sb.AppendLine();
            AddCodeLine(sb, 0, "GL_Page_TypeDef *CurrentScreen;");
            AddCodeLine(sb, 0, "");
            AddGroupStart(sb, 0, "Embedded_GUI_Example");
            sb.AppendLine();
            AddDefGroupStart(sb, 0, "UI_Framework", "This file contains functions to configure the screens and controls");
            sb.AppendLine();
            sb.Append(GenerateDefinitions());
            AddGroupEnd(sb, 0);
            sb.AppendLine();
            AddGroupEnd(sb, 0);
            sb.AppendLine();
            sb.Append(GenerateFooter("uiframework.c"));

            return sb.ToString();
        }


        /// <summary>
        /// Generates image declarations in the pictures.h file that is included in the uiframework.c file
        /// for the 565 bitmaps of the icons placed in the project
        /// </summary>
        /// <returns></returns>
        public string GeneratePICTURES_H()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("pictures.h", "Image Declarations"));

            string temp = "";


            Image img;
            string iconName = " ";

            //The declaration needs the total size of the converted image
            int SizeOfImage = 0;

            for (int i = 0; i < ScreenList.Count; i++)
            {
                // Icons are visited in screen order and then control order; GeneratePICTURES_C
                // walks them the same way, so declarations and definitions line up.
                for (int p = 0; p < ScreenList[i].ControlList.Length; p++)
                {
                    //Any control of type EmbeddedIcon gets a declaration of its image array
                    if (ScreenList[i].ControlList[p] is EmbeddedIcon)
                    {
                        EmbeddedIcon emi = (EmbeddedIcon)ScreenList[i].ControlList[p];
                        // The icon is rescaled to the control size before conversion, so the array
                        // holds exactly the pixels drawn on the display, not the source image.
                        img = new Bitmap(emi.IconImage, emi.Size);
                        iconName = emi.Name;
                        ArrayText<byte> ar = new ArrayText<byte>();

                        Image565 destination = new Image565();


                        using (Stream myStr = new MemoryStream())
                        {//populate memory stream with 565 formated image
                            destination.ConvertTo565(myStr, img);
                            byte[] IMAGEBYTESARRAY = new byte[myStr.Length];
                            myStr.Seek(0, SeekOrigin.Begin);
                            // A MemoryStream returns all requested bytes in one Read, so the array
                            // is filled completely here.
                            myStr.Read(IMAGEBYTESARRAY, 0, (int)myStr.Length);

                            // The size is the byte count of the converted stream; at 16 bits per
                            // pixel a 32x32 icon gives 32*32*2 = 2048, if the converter adds no
                            // header.
                            SizeOfImage = IMAGEBYTESARRAY.Length;
                        }



                        // These section banners are written again for every icon, so a project
                        // with several icons repeats them in pictures.h.
                        AddCommentLine(sb, " Exported types ");
                        sb.AppendLine();
                        AddCommentLine(sb, " Exported constants ");
                        sb.AppendLine();
                        sb.AppendLine();

                        // The array name is the icon name plus "_Image", matching ImageToText; two
                        // icons with the same name produce a duplicate C symbol.
                        sb.Append(string.Format("extern const unsigned char {0}[{1}];", iconName + "_Image", SizeOfImage));
                        sb.AppendLine();
                        sb.AppendLine();
                        img.Dispose();
                        AddCommentLine(sb, " Exported macros ");

                        AddCommentLine(sb, " Exported functions ");
                    }
                }
            }





            sb.Append(temp);
            sb.Append(GenerateFooter("pictures.h"));

            return sb.ToString();
        }


        /// <summary>
        /// Image values are serialized to bytearray and stored in the pictures.c code file
        /// </summary>
        /// <returns></returns>
        public string GeneratePICTURES_C()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GenerateHeader("pictures.c", "Images"));
            
            AddGroupStart(sb, 0, "Embedded_GUI_Example");
            sb.AppendLine();
            AddDefGroupStart(sb, 0, "Pictures", "This file contains the bitmap arrays of the pictures used");
            sb.AppendLine();
            AddCommentLine(sb, " External variables ");







            string array = SerializeImage();




            sb.Append(array);
            sb.AppendLine();
            AddCommentLine(sb, " Private typedef ");
            AddCommentLine(sb, " Private defines ");
            AddCommentLine(sb, " Private macros ");
            AddCommentLine(sb, " Private variables ");
            AddCommentLine(sb, " Private function prototypes ");
            AddCommentLine(sb, " External variables ");
            AddCommentLine(sb, " Private functions ");
            AddGroupEnd(sb, 0);
            sb.AppendLine();
            AddGroupEnd(sb, 0);
            sb.AppendLine();
            sb.Append(GenerateFooter("pictures.c"));

            return sb.ToString();
        }

        /// <summary>
        /// Generates a function which contains no code and can be used to prevent 
        /// compile time errors if a value is not mentioned. This function can be used
        /// for instance of on_press and on_release event if the user doesnt want it  
        /// </summary>
        /// <returns></returns>
        public string GetNullFunctionName()
        {
            return ("NullFunc");//maintain some kind of consitency
        }

        /// <summary>
        /// Creates a function stub used for empty event handlers. These can be plugged into
        /// the embedded gui if the user does not want an event to occur
        /// </summary>
        /// <param name="GenerateDeclarationOnly">Generates only the function call if true</param>
        /// <returns></returns>
        public string GenerateNullFunction(bool GenerateDeclarationOnly)
        {
            StringBuilder sb = new StringBuilder();

            // With true this gives a prototype ending in ";"; with false it gives the header line
            // followed by an empty body.
            string func = "void " + GetNullFunctionName() + "()" + (GenerateDeclarationOnly == true ? ";" : "");
            AddCodeLine(sb, 0, func);
            if (!GenerateDeclarationOnly)
            {
                AddCodeLine(sb, 0, "{");
                AddCodeLine(sb, 0, "}");
            }
            return sb.ToString(); ;
        }

        /// <summary>
        /// Index 0 is a placeholder so DateTime.Month, which runs 1 to 12, indexes the names
        /// directly.
        /// </summary>
        static string[] MonthOfYear = new string[] { "0", "Jan", "Feb", "Mar", "Apr", "May", "June", "July", "Aug", "Sept", "Oct", "Nov", "Dec" };
        private static string GenerateHeader(string FileName, string Description)
        {
            
            StringBuilder sb = new StringBuilder();
            string Day = string.Format("{0}-{1}-{2}", DateTime.Now.Day,
                MonthOfYear[DateTime.Now.Month],
                DateTime.Now.Year);
            AddCodeLine(sb, 0, "/*******************************************************************************");
            AddCodeLine(sb, 0, "* @file\t\t: {0}",FileName);
            AddCodeLine(sb, 0, "* @author\t: Example Devices Systems LAB & Technical Marketing");
            AddCodeLine(sb, 0, "* @version\t: V1.0.0");
            AddCodeLine(sb, 0, "* @date\t\t: {0}", Day);
            AddCodeLine(sb, 0, "* @brief\t: {0}",Description);
            AddCodeLine(sb, 0, "*******************************************************************************/");
            AddCodeLine(sb, 0, "/* @attention");
            AddCodeLine(sb, 0, "*");
            AddCodeLine(sb, 0, "* THE PRESENT FIRMWARE WHICH IS FOR GUIDANCE ONLY AIMS AT PROVIDING CUSTOMERS");
            AddCodeLine(sb, 0, "* WITH CODING INFORMATION REGARDING THEIR PRODUCTS IN ORDER FOR THEM TO SAVE");
            AddCodeLine(sb, 0, "* TIME. AS A RESULT, EXAMPLE DEVICES SHALL NOT BE HELD LIABLE FOR ANY");
            AddCodeLine(sb, 0, "* DIRECT, INDIRECT OR CONSEQUENTIAL DAMAGES WITH RESPECT TO ANY CLAIMS ARISING");
            AddCodeLine(sb, 0, "* FROM THE CONTENT OF SUCH FIRMWARE AND/OR THE USE MADE BY CUSTOMERS OF THE");
            AddCodeLine(sb, 0, "* CODING INFORMATION CONTAINED HEREIN IN CONNECTION WITH THEIR PRODUCTS.");
            AddCodeLine(sb, 0, "*");
            AddCodeLine(sb, 0, "* <h2><center>&copy; COPYRIGHT {0} Example Devices</center></h2>",DateTime.Now.Year);
            AddCodeLine(sb, 0, "*******************************************************************************");
            AddCodeLine(sb, 0, "*/ ");
            string shortfile;
            // Only .h files get the include guard and extern "C" opening; GenerateFooter closes
            // them by the same extension test, so both must use the same file name.
            if (Path.GetExtension(FileName) == ".h")
            {
                //make the define
                shortfile = Path.GetFileNameWithoutExtension(FileName);
                shortfile = shortfile.ToUpper();
                AddCodeLine(sb, 0, "/* Define to prevent recursive inclusion -------------------------------------*/ ");
                // The guard is __NAME_H from the file name without extension, for example
                // "uiappuser.h" gives __UIAPPUSER_H.
                AddCodeLine(sb, 0, "#ifndef __{0}_H", shortfile.ToUpper());
                AddCodeLine(sb, 0, "#define __{0}_H", shortfile.ToUpper());
                AddCodeLine(sb, 0, "#ifdef __cplusplus");
                AddCodeLine(sb, 0, "extern \"C\" {");
                AddCodeLine(sb, 0, "#endif");
                sb.AppendLine();

                AddCodeLine(sb, 0, "/* Includes ------------------------------------------------------------------*/");
            }
            sb.ToString();
            return sb.ToString();
        }


        private static string GenerateFooter(string Filename)
        {
            StringBuilder sb = new StringBuilder();

            if (Path.GetExtension(Filename) == ".h")
            {
                //make the define
                Filename = Path.GetFileNameWithoutExtension(Filename);


                AddCodeLine(sb, 0, "#ifdef __cplusplus");
                AddCodeLine(sb, 0, "}");
                AddCodeLine(sb, 0, "#endif");





                sb.AppendLine();
                // Must match the guard name built in GenerateHeader for the same file.
                AddCodeLine(sb, 0, "#endif /*__{0}_H */ ", Filename.ToUpper());
            }

            sb.AppendLine();
            AddCodeLine(sb, 0, "/******************* (C) COPYRIGHT {0} Example Devices *****END OF FILE****/ ",DateTime.Now.Year);
            return sb.ToString();
        }


        private static void AddCommentLine(StringBuilder sb, string text)
        {
            AddCommentLine(sb, text, 2, 80, "-");
        }
        private static void AddCommentLine(StringBuilder sb, string text, int lineStart, int lineWidth)
        {
            AddCommentLine(sb, text, lineStart, lineWidth, "-");
        }
        
       /// <summary>
       /// Generates comment above the title which is used to organize the code better
       /// </summary>
       /// <param name="sb"></param>
       /// <param name="text"></param>
       /// <param name="lineStart"></param>
       /// <param name="lineWidth"></param>
       /// <param name="fillerChar"></param>
        private static void AddCommentLine(StringBuilder sb, string text, int lineStart, int lineWidth, string fillerChar)
        {
            string start = "/*";
            string end = "*/";
            int before = 0;
            int after = 0;
            if (lineStart < 0)
            {
                // A negative lineStart centres the text, and lineStart is subtracted so it shifts
                // the text right by its absolute value. With width 80 and a 20-character text this
                // gives 40-10-2+1 = 29 fillers before and 40-10-2 = 28 after.
                before = lineWidth / 2 - text.Length / 2 - start.Length - lineStart;
                after = lineWidth / 2 - text.Length / 2 - end.Length;

            }
            else
            {
                before = lineStart - start.Length;
                after = lineWidth - before - text.Length - end.Length;
            }


            sb.Append(start);
            // A negative count from a text longer than the width just adds no filler, so long text
            // makes the line wider instead of failing.
            for (int i = 0; i < before; i++)
            {
                sb.Append(fillerChar);
            }
            sb.Append(text);
            for (int i = 0; i < after; i++)
            {
                sb.Append(fillerChar);
            }
            sb.Append(end);
            sb.AppendLine();
        }



        /// <summary>
        /// A header include preprocessing
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="Indenation"></param>
        /// <param name="fileName"></param>
        private static void AddHeaderInclude(StringBuilder sb, int Indenation, string fileName)
        {
            AddCodeLine(sb, Indenation, "#include \"{0}\"", fileName);
        }
        
        /// <summary>
        /// Function comments to be generated the doxygen way
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="Indentation"></param>
        /// <param name="functionBrief"></param>
        /// <param name="functionNote"></param>
        /// <param name="returnValueDescription"></param>
        /// <param name="args"></param>
        public static void AddFunctionComment(StringBuilder sb, int Indentation, string functionBrief, string functionNote, string returnValueDescription = "", params string[] args)
        {
            // Parameters come in pairs of description and note, so an odd count is rejected before
            // anything is written.
            if (args != null && args.Length % 2 != 0)
            {
                throw new ArgumentException("Functons paramaters must by even in number : Param <description> and Param <Note>");
            }
            AddCodeLine(sb, Indentation, "/**");
            AddCodeLine(sb, Indentation, "  * @brief {0}", functionBrief);

            if (!string.IsNullOrEmpty(functionNote))
            {
                AddCodeLine(sb, Indentation, "  * @note {0}", functionNote);
            }
            int i = 0;
            int Length = 0;
            if (args != null)
            {
                Length = args.Length;
            }
            // The loop body always runs at least once, so a function with no parameters still gets
            // one "@param None" line.
            do
            {
                string paramterdescription = "";
                string parameterNote = "";

                if (args != null && args.Length > 0)
                {
                    paramterdescription = args[i]; i++;
                    parameterNote = args[i]; i++;
                }
                // A parameter whose description is empty is written as "None".
                if (string.IsNullOrEmpty(paramterdescription))
                {
                    paramterdescription = "None";
                }


                AddCodeLine(sb, Indentation, "  * @param {0}", paramterdescription);

                if (!string.IsNullOrEmpty(parameterNote))
                {
                    AddCodeLine(sb, Indentation, "  * @note {0}", parameterNote);
                }

            } while (i < Length);

            if (string.IsNullOrEmpty(returnValueDescription))
            {
                returnValueDescription = "None";
            }

            // Indentation is not applied to the retval and closing lines, so they start at column
            // 0 whatever indentation the opening used.
            AddCodeLine(sb, 0, "  * @retval {0}", returnValueDescription);
            AddCodeLine(sb, 0, "  */");
        }

        private static void AddBriefStart(StringBuilder sb, int Indenation, string brief)
        {
            AddCodeLine(sb, Indenation, "/** @brief {0}", brief);
            AddCodeLine(sb, Indenation, "  * @{");
            AddCodeLine(sb, Indenation, "  */");

        }
        private static void AddGroupStart(StringBuilder sb, int Indenation, string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                groupName = "MAIN_GROUP< OPTIONAL >";
            }
            AddCodeLine(sb, Indenation, "/** @addtogroup {0}", groupName);
            AddCodeLine(sb, Indenation, "  * @{");
            AddCodeLine(sb, Indenation, "  */");
        }

        private static void AddDefGroupStart(StringBuilder sb, int Indenation, string groupName, string brief)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                groupName = "SUB_GROUP< OPTIONAL >";
            }
            AddCodeLine(sb, Indenation, "/** @defgroup {0}", groupName);
            AddCodeLine(sb, Indenation, "  * @brief {0}", brief);
            AddCodeLine(sb, Indenation, "  * @{");
            AddCodeLine(sb, Indenation, "  */");
        }

        private static void AddGroupEnd(StringBuilder sb, int Indenation)
        {
            AddCodeLine(sb, Indenation, "/**");
            AddCodeLine(sb, Indenation, "  * @}");
            AddCodeLine(sb, Indenation, "  */");
        }

        public static void AddCodeLine(StringBuilder sb, int Indentation, string Line, object Param0)
        {
            // string.Format is applied here, so a literal brace in generated C text passed through
            // these overloads must be written as "{{" or "}}"; the overload with no parameter
            // writes Line unchanged.
            AddCodeLine(sb, Indentation, string.Format(Line, Param0));
        }

        public static void AddCodeLine(StringBuilder sb, int Indentation, string Line, object Param0, object Param1)
        {
            AddCodeLine(sb, Indentation, string.Format(Line, Param0, Param1));
        }

        public static void AddCodeLine(StringBuilder sb, int Indentation, string Line)
        {
            for (int i = 0; i < Indentation; i++)
            {
                sb.Append("\t");
            }

            sb.AppendLine(Line);
        }

        /// <summary>
        /// Converts image to text array
        /// </summary>
        /// <param name="InputImage"></param>
        /// <param name="ImageName"></param>
        /// <returns></returns>
        private string ImageToText(Image InputImage, string ImageName)
        {
            StringBuilder sb = new StringBuilder();
            ArrayText<byte> ar = new ArrayText<byte>();

            //Call method to convert to 565 format
            Image565 destination = new Image565();


            using (Stream myStr = new MemoryStream())
            {//populate memory stream with 565 formated image
                destination.ConvertTo565(myStr, InputImage);
                byte[] IMAGEBYTESARRAY = new byte[myStr.Length];
                myStr.Seek(0, SeekOrigin.Begin);
                myStr.Read(IMAGEBYTESARRAY, 0, (int)myStr.Length);

                int SizeOfImage = IMAGEBYTESARRAY.Length;

                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();

                // Declared as a byte array sized from the stream length so it matches the extern
                // in pictures.h byte for byte.
                sb.AppendFormat("const unsigned char {0}[{1}]=", ImageName + "_Image", SizeOfImage);
                sb.AppendLine();

                sb.Append(ar.ArrayToString(IMAGEBYTESARRAY));
            }


            return sb.ToString();
        }

        /// <summary>
        /// This function serializes all images and returns the serailized values
        /// </summary>
        /// <returns></returns>
        public string SerializeImage()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ScreenList.Count; i++)
            {
                for (int p = 0; p < ScreenList[i].ControlList.Length; p++)
                {
                    if (ScreenList[i].ControlList[p] is EmbeddedIcon)
                    {
                        EmbeddedIcon emi = (EmbeddedIcon)ScreenList[i].ControlList[p];
                        // The same rescale as in GeneratePICTURES_H; the two must stay equal or
                        // the extern size and the definition differ.
                        Image img = new Bitmap(emi.IconImage, emi.Size);
                        sb.Append(ImageToText(img, emi.Name));
                        img.Dispose();
                    }
                }
            }
            return sb.ToString();
        }

        #region Serialize / De-serialize


        public bool Build()
        {
            bool bRetVal = false;
            string message="";
            if (!MiscUtils.CheckFolderPermission(this.ProjectFolder, out message))
            {
                MainForm.StatusMessage(message, true);
                return false;
            }

            MainForm.StatusMessage("Building ... ", false);
            Directory.CreateDirectory(this.OutputFolder);
            StreamWriter headerFW = null;
            StreamWriter sourceFW = null;
            StreamWriter headerAPP = null;
            StreamWriter sourceAPP = null;
            StreamWriter pictureCFD = null;
            StreamWriter pictureHFD = null;

            //Reset control ids so the builds are always iddentical for the same ui
            EmbeddedElement.ResetControlID();

            try
            {
                // Generation order counts only where shared state changes: a missing home screen
                // makes CreateShowHomeScreen show a message and throw, so the build fails.
                string fwHeader = GenerateUIFRAMEWORK_H();
                string fwCode = GenerateUIFRAMEWORK_C();
                string appHeader = GenerateUIAPPUSER_H();
                string appCode = GenerateUIAPPUSER_C();
                string pictureCode = GeneratePICTURES_C();
                string pictureHeader = GeneratePICTURES_H();

                // The six files are opened, and so truncated, only once all text is generated, so
                // an aborted generation leaves the previous output as it was.
                headerFW = new StreamWriter(Path.Combine(this.OutputFolder, "uiframework.h"));
                sourceFW = new StreamWriter(Path.Combine(this.OutputFolder, "uiframework.c"));
                headerAPP = new StreamWriter(Path.Combine(this.OutputFolder, "uiappuser.h"));
                sourceAPP = new StreamWriter(Path.Combine(this.OutputFolder, "uiappuser.c"));
                pictureCFD = new StreamWriter(Path.Combine(this.OutputFolder, "pictures.c"));
                pictureHFD = new StreamWriter(Path.Combine(this.OutputFolder, "pictures.h"));

                headerFW.WriteLine(fwHeader);
                sourceFW.WriteLine(fwCode);
                headerAPP.WriteLine(appHeader);
                sourceAPP.WriteLine(appCode);
                pictureHFD.WriteLine(pictureHeader);
                pictureCFD.WriteLine(pictureCode);

                bRetVal = true;
            }
            catch (Exception)
            {
                MainForm.StatusMessage("Error in building project", true);
            }
            finally
            {
                // Each writer is closed on its own, so files opened before a failure are still
                // flushed and released.
                if (headerFW != null) headerFW.Close();
                if (sourceFW != null) sourceFW.Close();
                if (headerAPP != null) headerAPP.Close();
                if (sourceAPP != null) sourceAPP.Close();
                if (pictureHFD != null) pictureHFD.Close();
                if (pictureCFD != null) pictureCFD.Close();

            }
            return bRetVal;
        }
        /// <summary>
        /// Saves a project and all sub files in the Project folder.
        /// 
        /// </summary>
        public bool SerializeProject()
        {
            bool bRetVal = false;
            XmlSerializer mySerializer = null;
			TextWriter myWriter = null;
            try
            {
                // Screens is rebuilt from ScreenList right before serialization so the XML name
                // list always matches the screens written below.
                this.screens = new string[this.ScreenList.Count];
                for (int i = 0; i < this.ScreenList.Count; i++)
                {
                    this.screens[i] = this.ScreenList[i].Name;
                }

                //create folders

                if (!Directory.Exists(this.ProjectFolder))
                {
                    Directory.CreateDirectory(this.ProjectFolder);
                }
                if (!Directory.Exists(this.ScreensFolder))
                {
                    Directory.CreateDirectory(this.ScreensFolder);
                }
                if (!Directory.Exists(this.OutputFolder))
                {
                    Directory.CreateDirectory(this.OutputFolder);
                }

                //Serialize Project file
                mySerializer = new XmlSerializer(typeof(EmbeddedProject));
                // The project file is written before the screen files; if a screen save throws,
                // the .erj already lists screens that may not be on disk.
                myWriter = new System.IO.StreamWriter(this.ProjectFile);
                mySerializer.Serialize(myWriter, this);

                //serialize all screens
                int screenCount=0;
                for (screenCount = 0; screenCount < this.ScreenList.Count; screenCount++)
                {
                    // The file name comes from the screen name, so two screens with the same name
                    // write to one file and the later one overwrites the earlier.
                    string screenfilepath = Path.Combine(this.ScreensFolder, this.ScreenList[screenCount].Name + ".ecr");
                    this.ScreenList[screenCount].Serialize(screenfilepath);
                }

                //final check
                if (screenCount == this.ScreenList.Count)
                {
                    bRetVal = true;
                }
            }
            catch (Exception)
            {
                MainForm.StatusMessage("Error Saving Project", true);
            }
            finally
            {
                if (myWriter != null)
                {
                    myWriter.Close();
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Loads a project from disk
        /// </summary>
        /// <param name="ProjectFile"></param>
        /// <returns></returns>
        public static EmbeddedProject DeserializeProjects(string ProjectFile)
        {
            EmbeddedProject proj = null;
            XmlSerializer mySerializer = null;
            StreamReader myReader = null; ;
            try
            {
                mySerializer = new XmlSerializer(typeof(EmbeddedProject));
                myReader = new StreamReader(ProjectFile);
                proj = (EmbeddedProject)mySerializer.Deserialize(myReader);
                // Setting ProjectFile here sets ProjectPath and projectName, which ScreensFolder
                // needs before any screen file can be found.
                proj.ProjectFile = ProjectFile;

                // A project XML with no Screens element leaves screens null, so Length throws here
                // and the whole load returns null.
                for (int i = 0; i < proj.screens.Length; i++)
                {
                    string filepath = Path.Combine(proj.ScreensFolder, proj.screens[i] + ".ecr");
                    // Screens are added in the order of the saved name list, which fixes the order
                    // of every generated array and Create_ call.
                    EmbeddedScreen scr = EmbeddedScreen.DeSerialize(filepath);
                    proj.ScreenList.Add(scr);
                }
            }
            catch (Exception)
            {
                // Any failure, including one missing screen file, throws away the whole project;
                // no part of it is returned.
                MainForm.StatusMessage("Error Loading Project ", false);
                return null;
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                }
            }
            return proj;
        }


        #endregion


        #region Helpers

        /// <summary>
        /// Gets display size as per project conditions
        /// </summary>
        [XmlElement("ScreenSize")]
        public Size ScreenSize
        {
            get
            {
                // The screen size is a static of EmbeddedScreen, so it is shared by every screen;
                // deserializing a project sets it for all of them.
                return EmbeddedScreen.ScreenSize;
            }
            set
            {
                EmbeddedScreen.ScreenSize = value;

            }
        }


        public void UpdateDesignProject(DesignProject designProject)
        {
            designProject.ProjectFile = this.ProjectFile;
            List<EmbedUIResEditor.DesignElements.DesignScreen> ds = new List<EmbedUIResEditor.DesignElements.DesignScreen>();
            for (int i = 0; i < this.ScreenList.Count; i++)
            {
                EmbedUIResEditor.DesignElements.DesignScreen ds2 = new EmbedUIResEditor.DesignElements.DesignScreen();
                ds2.ElementName = this.ScreenList[i].Name;
                ds.Add(ds2);
            }

            // ds is built with one entry per screen in the same order, so each screen updates the
            // design element at its own index.
            for (int i = 0; i < this.ScreenList.Count; i++)
            {
                this.ScreenList[i].UpdateDesignElement(ds[i]);
            }
            // Set once the screens exist, since it looks the home screen up by name.
            designProject.HomeScreenName = this.HomeScreenName;
        }
    }
    #endregion
}
