using System;
using System.Linq;

namespace EmbedUIResEditor.Classes
{
    /// <summary>
    /// Class to take a bool field which is used in Designer.cs 
    /// to display/disable the properties from being displayed in propertygrid
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ScreenEditableAttribute : Attribute
    {
        private bool isScreenEditable;
        /// <summary>
        /// Gets the property isEditable.
        /// </summary>
        /// <value>Property isEditable.</value>
        public bool IsScreenEditable
        {
            get { return isScreenEditable; }
        }
        public ScreenEditableAttribute(bool IsScreenEditable)
        {
            isScreenEditable = IsScreenEditable;
        }
    }
}
