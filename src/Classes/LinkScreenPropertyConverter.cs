using System.Collections.Generic;
using System.ComponentModel;
using EmbedUIResEditor.DesignElements;


namespace EmbedUIResEditor.Classes
{
    /// <summary>
    /// This class provides a converter that changes what properties editors are
    /// associated with the object. It should be used so that it uses the [TypeConverter()()]
    /// directive for the ScreenName property. This converter is applicable to EmbedPopUpWindow only.
    /// </summary>
    class LinkScreenPropertyConverter : StringConverter
    {
        /// <summary>
        /// Overrides the GetStandardValueSupported method so a list is
        /// provided for the ScreenName property.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid show a drop-down for the property instead of
            // a plain text box.
            return true;
        }

        /// <summary>
        /// Overrides the GetStandardValues method ot provide the list
        /// of strings that should be displayed to the user. The strings
        ///  correspond to the names of the designed screens.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
           //Create a list of screen names
            List<string> names = new List<string>();
            //If there are no elements
            if (DesignScreen.ScreenList == null || DesignScreen.ScreenList.Count ==0)
                return null;
            // Names are added in the order of ScreenList, so the drop-down lists screens in that
            // order; duplicate names appear more than once.
            for (int i=0;i<DesignScreen.ScreenList.Count;i++)
            {  
                //Add the name to the list
                names.Add(DesignScreen.ScreenList[i].ElementName);
            }//End of for
          
            //Return the list
            return new StandardValuesCollection(names);
        }

        /// <summary>
        /// Since many names could be added, be sure to set the GetStandardValuesExclusive
        /// method so values cannot be entered just selected from a list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the grid accepts only a listed screen name, so a link cannot name a
            // screen that was not designed.
            return true;
        }
    }
}
