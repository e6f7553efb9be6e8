/*
 * Shows an about box from a native library through P/Invoke. ShowSTAboutBox calls Create with the
 * owner's window handle, then Clear, InsertModule and Show in that order, treats any return other
 * than 0 as failure and returns -1 at the first one; it returns 0 when all four succeed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    class stabout
    {

        /// <summary>
        /// Several names share a value: both OK codes are 0 and the field and function error codes
        /// are 1, which C# enums allow.
        /// </summary>
        private enum STAboutBoxErrorCodes : int
        {
            STABOUT_BOX_OK = 0,
            STABOUT_BOX_ERR_FIELD = 1,
            STABOUT_BOX_ERR_FILE = 2,
            STABOUT_BOX_FUNCTION_OK			= 0,
            STABOUT_BOX_FUNCTION_ERR		= 1
        }

        private enum STAboutBoxTypes : int
        {
            Simple = 0,
            Full = 1
        }
        
        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_Show(string szTitle, string szFileProduct, string szCopyright, string szGroup, string szSubject, string szEmail,
            int iAboutType);	// STABOUT_SIMPLE o STABOUT_FULL

        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_Clear();

        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_InsertInfo(string szRow);

        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_InsertModule(string szFileName);

        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_InsertFile(string szFileName);

        [DllImport("STAbout3.dll")]
        public static extern int STABOUT_Create(int wParent);

        public static int ShowSTAboutBox(Form OwnerWindow)
        {
            int stresult = 0;

            String Title;
            String Prodotto;
            String Copyright;
            String Gruppo;
            String Area;
            String eMail;
            
            int WindowHandle;

            // load about information
            Title = "EmbedUIResEditor";
            Prodotto = "EmbedUIResEditor.exe";
            Copyright = "(C) 2010 - Example Vendor";
            Gruppo = "Demo Group";
            Area = "EmbedUIResEditor";
            eMail = "support@vendor.example";

            // Reading Handle creates the owner's window handle if it does not exist yet.
            WindowHandle = OwnerWindow.Handle.ToInt32();

            try
            {
                // Create is the first call into the library, so a missing DLL surfaces here, and
                // this is the only place DllNotFoundException is caught.
                stresult = STABOUT_Create(WindowHandle);
            }
            catch (DllNotFoundException)
            {
                MessageBox.Show("Error loading STAbout1.dll", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return -1;
            }
            if (stresult != (int) STAboutBoxErrorCodes.STABOUT_BOX_FUNCTION_OK)
            {
                return -1;
            }

            stresult = STABOUT_Clear();
            if (stresult != (int)STAboutBoxErrorCodes.STABOUT_BOX_FUNCTION_OK)
            {
                return -1;
            }
         
        string ModuleFilename = "EmbedUIResEditor.exe";
        stresult = STABOUT_InsertModule(ModuleFilename);
        if (stresult != (int)STAboutBoxErrorCodes.STABOUT_BOX_FUNCTION_OK)
        {
            return -1;
        }

        stresult = STABOUT_Show(Title, Prodotto, Copyright, Gruppo, Area, eMail, (int)STAboutBoxTypes.Full);
        if (stresult != (int)STAboutBoxErrorCodes.STABOUT_BOX_FUNCTION_OK)
        {
            return -1;
        }
        
        return (int) STAboutBoxErrorCodes.STABOUT_BOX_FUNCTION_OK;
        
        }
    }
}
