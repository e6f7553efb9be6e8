using EmbedUIResEditor.DesignElements;
using System;

namespace EmbedUIResEditor.Classes
{
    /// <summary>
    /// Utility methods for design controls
    /// </summary>
    public static class MiscUtils
    {
        /// <summary>
        /// Creates a new instance of the design control object from an existing object
        /// </summary>
        /// <param name="ElementTemplate">Tempalte to copy from</param>
        /// <returns>Returns a new instance of a Design control</returns>
        public static DesignElement GetNewDesignControl(DesignElement ElementTemplate)
        {
            // Only the concrete type of the template is used; none of its property values are
            // copied onto the new instance.
            DesignElement NewInstanceDesignElement = null;

            // The "is" checks run in order, so if one design type derives from another listed
            // here, it has to be tested before its base type or it will match the base first.
            if (ElementTemplate is DesignButton)
            {
                NewInstanceDesignElement = new DesignButton();
            }
            else if (ElementTemplate is DesignCheckBox)
            {
                NewInstanceDesignElement = new DesignCheckBox();
            }
            else if (ElementTemplate is DesignSlideBar)
            {
                NewInstanceDesignElement = new DesignSlideBar();
            }
            else if (ElementTemplate is DesignSwitch)
            {
                NewInstanceDesignElement = new DesignSwitch();
            }
            else if (ElementTemplate is DesignComboBox)
            {
                NewInstanceDesignElement = new DesignComboBox();
            }
            else if (ElementTemplate is DesignOptionButton)
            {
                NewInstanceDesignElement = new DesignOptionButton();
            }
            else if (ElementTemplate is DesignIcon)
            {
                NewInstanceDesignElement = new DesignIcon();
            }
            else if (ElementTemplate is DesignLabel)
            {
                NewInstanceDesignElement = new DesignLabel();
            }
            else if (ElementTemplate is DesignGraph)
            {
                NewInstanceDesignElement = new DesignGraph();
            }
            else if (ElementTemplate is DesignHistogram)
            {
                NewInstanceDesignElement = new DesignHistogram();
            }
            // Returns null when the template is null or is not one of the listed types, so callers
            // must check the result.
            return NewInstanceDesignElement;
        }

        /// <summary>
        /// Creates a new instance of the design control object from an existing object
        /// </summary>
        /// <param name="ElementTemplate">Tempalte to copy from</param>
        /// <returns>Returns a new instance of a Design control</returns>
        public static DesignElement GetNewDesignControlWithProperties(DesignElement ElementTemplate)
        {
            // Same type dispatch as GetNewDesignControl, but each branch also copies the
            // properties specific to that type.
            DesignElement NewInstanceDesignElement = null;
            if (ElementTemplate is DesignButton)
            {
                NewInstanceDesignElement = new DesignButton();
            }
            else if (ElementTemplate is DesignCheckBox)
            {
                NewInstanceDesignElement = new DesignCheckBox();
            }
            else if (ElementTemplate is DesignSlideBar)
            {
                NewInstanceDesignElement = new DesignSlideBar
                {
                    SliderOrientation = ((DesignSlideBar)ElementTemplate).SliderOrientation
                };
            }
            else if (ElementTemplate is DesignSwitch)
            {
                NewInstanceDesignElement = new DesignSwitch
                {
                    DisabledStateText = ((DesignSwitch)ElementTemplate).DisabledStateText
                };
            }
            else if (ElementTemplate is DesignComboBox)
            {
                // ComboBoxOptions is assigned from the template, so if it is a reference type both
                // elements share the same object.
                NewInstanceDesignElement = new DesignComboBox
                {
                    ComboBoxOptions = ((DesignComboBox)ElementTemplate).ComboBoxOptions
                };
            }
            else if (ElementTemplate is DesignOptionButton)
            {
                NewInstanceDesignElement = new DesignOptionButton
                {
                    OptionButtonGroup = ((DesignOptionButton)ElementTemplate).OptionButtonGroup
                };
            }
            else if (ElementTemplate is DesignIcon)
            {
                // The template's Image object is assigned directly, so the template and the new
                // icon refer to the same image instance.
                NewInstanceDesignElement = new DesignIcon
                {
                    Image = ((DesignIcon)ElementTemplate).Image
                };
            }
            else if (ElementTemplate is DesignLabel)
            {
                NewInstanceDesignElement = new DesignLabel
                {
                    FontSize = ((DesignLabel)ElementTemplate).FontSize,
                    FontOrientation = ((DesignLabel)ElementTemplate).FontOrientation,
                    FontColor = ((DesignLabel)ElementTemplate).FontColor
                };

            }
            else if (ElementTemplate is DesignGraph)
            {
                NewInstanceDesignElement = new DesignGraph();
            }
            else if (ElementTemplate is DesignHistogram)
            {
                NewInstanceDesignElement = new DesignHistogram();
            }
            // The check skips this step for unmatched types, which also keeps a null template from
            // being dereferenced here.
            if (NewInstanceDesignElement != null)
            {
                NewInstanceDesignElement.ElementText = ElementTemplate.ElementText;
                // Visible is always set to true, whatever the template's own visibility is.
                NewInstanceDesignElement.Visible = true;
            }

            return NewInstanceDesignElement;
        }

        /// <summary>
        /// Creates a new instance of the design control object from an existing object
        /// </summary>
        /// <param name="ElementTemplate">Tempalte to copy from</param>
        /// <returns>Returns a new instance of a Design control</returns>
        public static DesignElement GetNewDesignControl(EmbeddedElement ElementTemplate)
        {
            DesignElement NewInstanceDesignElement = null;
            // Maps each embedded (code-generation) type to its matching design type; this must
            // stay in step with GetNewEmbeddedElement.
            if (ElementTemplate is EmbeddedButton)
            {
                NewInstanceDesignElement = new DesignButton();
            }
            else if (ElementTemplate is EmbeddedIcon)
            {
                NewInstanceDesignElement = new DesignIcon();
            }
            else if (ElementTemplate is EmbeddedLabel)
            {
                NewInstanceDesignElement = new DesignLabel();
            }
            else if (ElementTemplate is EmbeddedCheckBox)
            {
                NewInstanceDesignElement = new DesignCheckBox();
            }
            else if (ElementTemplate is EmbeddedComboBox)
            {
                NewInstanceDesignElement = new DesignComboBox();
            }
            else if (ElementTemplate is EmbeddedOptionButton)
            {
                NewInstanceDesignElement = new DesignOptionButton();
            }
            else if (ElementTemplate is EmbeddedSlideBar)
            {
                NewInstanceDesignElement = new DesignSlideBar();
            }
            else if (ElementTemplate is EmbeddedSwitch)
            {
                NewInstanceDesignElement = new DesignSwitch();
            }
            else if (ElementTemplate is EmbeddedGraph)
            {
                NewInstanceDesignElement = new DesignGraph();
            }
            else if (ElementTemplate is EmbeddedHistogram)
            {
                NewInstanceDesignElement = new DesignHistogram();
            }
            // Returns null for an unknown embedded type.
            return NewInstanceDesignElement;
        }

        /// <summary>
        /// Creates a new Embedded element from the design control object
        /// </summary>
        /// <param name="designControl">the design control</param>
        /// <returns>the embedded element</returns>
        public static EmbeddedElement GetNewEmbeddedElement(DesignControl designControl)
        {
            // Reverse of the embedded-to-design mapping. Only the type is chosen; no values are
            // carried over.
            EmbeddedElement newInstanceEmbeddedElement = null;
            if (designControl is DesignButton)
            {
                newInstanceEmbeddedElement = new EmbeddedButton();
            }
            else if (designControl is DesignIcon)
            {
                newInstanceEmbeddedElement = new EmbeddedIcon();
            }
            else if (designControl is DesignLabel)
            {
                newInstanceEmbeddedElement = new EmbeddedLabel();
            }
            else if (designControl is DesignCheckBox)
            {
                newInstanceEmbeddedElement = new EmbeddedCheckBox();
            }
            else if (designControl is DesignComboBox)
            {
                newInstanceEmbeddedElement = new EmbeddedComboBox();
            }
            else if (designControl is DesignOptionButton)
            {
                newInstanceEmbeddedElement = new EmbeddedOptionButton();
            }
            else if (designControl is DesignSlideBar)
            {
                newInstanceEmbeddedElement = new EmbeddedSlideBar();
            }
            else if (designControl is DesignSwitch)
            {
                newInstanceEmbeddedElement = new EmbeddedSwitch();
            }
            else if (designControl is DesignGraph)
            {
                newInstanceEmbeddedElement = new EmbeddedGraph();
            }
            else if (designControl is DesignHistogram)
            {
                newInstanceEmbeddedElement = new EmbeddedHistogram();
            }
            // Returns null when designControl is not one of the listed design types.
            return newInstanceEmbeddedElement;
        }

        /// <summary>
        /// Checks permission to write to a folder
        /// </summary>
        /// <param name="FolderPath">The file path to the folder to check for write permission</param>
        /// <param name="Result">The result string which gives posibile reason if permission is denied</param>
        /// <returns>true if permisson to write is avilable at the supplied folder path else returns false</returns>
        public static bool CheckFolderPermission(string FolderPath, out string Result)
        {
            // The probe file name is fixed, so a file with this name that a user already has in
            // the folder gets deleted by this check.
            string FilePath = System.IO.Path.Combine(FolderPath, "testfile.tmp");
            string result = "OK";
            bool PermissionEnabled = false;

            // Permission is tested by really creating a file, not by reading ACLs, so an explicit
            // deny on the folder also shows up as a failure.
            try
            {
                // Create a test file in the path provided.
                // This will raise an exception if write permissions not avilable for folder
                // This is to address scenarios where the folder is explicitly set to DENY write permission
                if (System.IO.File.Exists(FilePath))
                {
                    System.IO.File.Delete(FilePath);
                }
                // Close right away to release the handle, or the Delete below would fail with an
                // IOException.
                System.IO.File.Create(FilePath).Close();
                // Delete the test file, leaving the directory clean.                
                System.IO.File.Delete(FilePath);
                // Set only after both the create and the delete succeed; any exception leaves the
                // result false.
                PermissionEnabled = true;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                result = "Directory not found !";
            }
            catch (System.NotSupportedException)
            {
                result = "Path format invalid";
            }
            catch (System.IO.PathTooLongException)
            {
                result = "The path is too long";
            }
            catch (System.IO.IOException)
            {
                // Catch order matters: DirectoryNotFoundException and PathTooLongException derive
                // from IOException, so they have to come before this handler.
                result = "File in use";
            }
            catch (System.UnauthorizedAccessException)
            {
                // UnauthorizedAccessException is covered here, both for denied access and for
                // read-only targets.
                result = "You don't have required permissions \n Or the requeted path is read only";
            }
            catch (System.Exception ex)
            {
                result = ex.Message;
            }
            finally
            {
                // delete the file in case we created it and it somhow still exists
                try
                {
                    // Cleanup errors are swallowed so that they never hide the result of the
                    // probe.
                    if (System.IO.File.Exists(FilePath))
                    {
                        System.IO.File.Delete(FilePath);
                    }
                }
                catch
                {

                }
            }
            // Result is "OK" only when the method returns true; otherwise it holds the reason
            // text.
            Result = result;
            return PermissionEnabled;
        }

        /// <summary>
        /// Resets the Attributes of the screen editable controls
        /// This is needed as the designer takes the Browsable Attribute values set the
        /// first time they are accessed for a type and are cached
        /// </summary>
        public static void ResetControlAttributes()
        {
            // Properties are read from the DesignElement type itself, so the change applies to
            // every instance and every derived type that shares these attribute objects.
            System.ComponentModel.PropertyDescriptorCollection Prop =
                System.ComponentModel.TypeDescriptor.GetProperties(typeof(DesignElement));

            foreach (System.ComponentModel.PropertyDescriptor item in Prop)
            {
                // Gets the BrowsableAttribute instance that TypeDescriptor caches, so a change
                // made to it is seen by later property grid queries. A property with no marking of
                // its own gets the shared BrowsableAttribute.Default, which is left alone, as
                // changing it would hide unmarked properties of every type.
                System.ComponentModel.BrowsableAttribute AttBrowsable = (System.ComponentModel.BrowsableAttribute)item.Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
                ScreenEditableAttribute AttScreenEdtiable = (ScreenEditableAttribute)item.Attributes[typeof(ScreenEditableAttribute)];
                if (AttBrowsable != null && !ReferenceEquals(AttBrowsable, System.ComponentModel.BrowsableAttribute.Default))
                {
                    // Writes the private "browsable" field through reflection, because the
                    // attribute has no public setter.
                    System.Reflection.FieldInfo fld =
                        AttBrowsable.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

                    // When the field is not found, the property's browsable state is left
                    // unchanged.
                    if (fld != null)
                    {
                        // Only hides properties; nothing is ever set back to browsable, so calling
                        // this again has no further effect.
                        if (AttScreenEdtiable == null || !AttScreenEdtiable.IsScreenEditable)
                        {
                            fld.SetValue(AttBrowsable, false);
                        }
                    }
                }
            }
        }
    }
}
