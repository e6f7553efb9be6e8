/*
 * Supplies a property-grid drop-down for a string property, filled with the current group names
 * taken from DesignOptionButton.GroupList.
 */
using System.ComponentModel;

namespace EmbedUIResEditor.Classes
{
    public class OptionButtonGroupPropertyConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] Strings = DesignOptionButton.GroupList.ToArray();
            return new TypeConverter.StandardValuesCollection(Strings);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False lets the user type a new group name that is not yet in the list.
            return false;
        }
    }
}
