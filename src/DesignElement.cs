/*
 * Base class for the editor's design elements, which are user controls with an element name, text
 * and location. A static name list shared by every element keeps names unique. The constructor
 * picks the first free prefix-and-number name, and the ElementName setter and Rename check a new
 * name through CheckElementName before swapping it in the list. Each accepted change to name, text
 * or location calls its On...Change hook and then ElementRefresh, which parent elements pass on to
 * their child elements. UpdateEmbeddedElement copies these values onto an EmbeddedElement for
 * saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmbedUIResEditor.Classes;

namespace EmbedUIResEditor
{
    public abstract class DesignElement : UserControl
    {
        #region data_members
        /// <summary>
        /// Names currently taken by elements. CheckElementName rejects any name already here, and a
        /// name leaves the list on rename, dispose or finalization.
        /// </summary>
        protected static List<string> NameList = new List<string>();
        /// <summary>
        /// Holds a reference to every element constructed and not yet disposed, so the finalizer
        /// below does not run while an element is still in this list.
        /// </summary>
        protected static List<DesignElement> ElementList = new List<DesignElement>();

        private string _ElementName;
        private string _ElementText;
        private bool lockControl;
        /// <summary>
        /// Set only through IsSelected, so that each change is followed by a repaint.
        /// </summary>
        private bool isSelected;
        #endregion data_members

        #region public_methods

        public DesignElement()
        {
            string Name = "";
            string Text = "";

            // Numbering starts at 1 and takes the first number whose name is free. With
            // DesignSwitch01 and DesignSwitch02 taken, it stops at 3 and gives the name
            // DesignSwitch03 and the text Switch03. The d2 format pads to two digits, so number
            // 100 gives DesignSwitch100.
            int i = 1;

            while (true)
            {
                Name = String.Format("{0}{1:d2}", NamePrefix, i);

                if (!NameList.Contains(Name))
                    break;

                i++;
            }

            Text = String.Format("{0}{1:d2}", TextPrefix, i);

            // The setter, not this constructor, adds the name to NameList. It also calls the
            // change hooks and ElementRefresh of the derived type.
            ElementName = Name;
            ElementText = Text;

            ElementList.Add(this);
        }

        ~DesignElement()
        {
            NameList.Remove(ElementName);
            ElementList.Remove(this);
        }

        /// <summary>
        /// A disposed element, such as a deleted control, leaves the registry as the finalizer
        /// would, since disposing suppresses the finalizer: its name is free again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NameList.Remove(ElementName);
                ElementList.Remove(this);
            }
            base.Dispose(disposing);
        }



        #endregion public_methods

        #region public_members
        [ScreenEditable(true)]
        [Browsable(true)]
        public virtual string ElementName
        {
            get { return _ElementName; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    string oldName = _ElementName;

                    // Setting the current name again does nothing, so it is not rejected as a
                    // duplicate of itself.
                    if (oldName != value)
                    {
                        // Passing true shows a message box naming the rule that failed. On failure
                        // the name is left unchanged.
                        if (CheckElementName(value, true))
                        {
                            NameList.Remove(oldName);
                            _ElementName = value.Trim();
                            NameList.Add(value.Trim());

                            OnElementNameChange();
                            ElementRefresh();
                        }
                    }

                }
            }

        }


        /// <summary>
        /// Follows the same rules and steps as the ElementName setter but shows no message boxes,
        /// and the result tells the caller whether the name changed. It returns false for null or
        /// empty input, for the current name, and for any name CheckElementName rejects.
        /// </summary>
        public bool Rename(string NewName)
        {
            bool ReturnValue = false;

            if (!String.IsNullOrEmpty(NewName))
            {
                string oldName = _ElementName;

                if (oldName != NewName)
                {
                    if (CheckElementName(NewName, false))
                    {
                        NameList.Remove(oldName);
                        _ElementName = NewName.Trim();
                        NameList.Add(NewName.Trim());

                        OnElementNameChange();
                        ElementRefresh();
                        ReturnValue = true;
                    }
                }

            }


            return ReturnValue;
        }

        [ScreenEditable(true)]
        [Browsable(true)]
        public virtual Point ElementLocation
        {
            get { return Location; }
            set
            {
                Point oldLocation = Location;

                if (oldLocation != value)
                {
                    Location = value;
                    OnElementLocationChange();
                    ElementRefresh();
                }
            }
        }

        [ScreenEditable(true)]
        [Browsable(true)]
        public virtual string ElementText
        {
            get { return _ElementText; }
            set
            {
                // Text of only spaces is ignored like empty text, since every control draws its
                // text image and an empty text has none.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    string oldText = _ElementText;

                    // Compares after trimming, so "Switch01 " does not count as a change from
                    // "Switch01" and fires no hooks.
                    if (oldText != value.Trim())
                    {
                        _ElementText = value.Trim();

                        OnElementTextChange();
                        ElementRefresh();
                    }

                }
            }

        }

        public bool LockControl
        {
            get
            {
                return lockControl;
            }
            set
            {
                lockControl = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    Invalidate();
                }

            }
        }
        #endregion public_members

        #region public_static_methods
        /// <summary>
        /// Searches ElementList in construction order and returns the first element with exactly
        /// this name, or null when none has it.
        /// </summary>
        public static DesignElement GetElementByName(string Name)
        {
            DesignElement ReturnValue = null;

            for (int i = 0; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementName == Name)
                {
                    ReturnValue = ElementList[i];
                    break;
                }
            }

            return ReturnValue;
        }
        #endregion public_static_methods

        #region public_virtual_methods

        public abstract bool IsParentElement { get; }

        public abstract string NamePrefix
        {
            get;
        }

        public abstract string TextPrefix
        {
            get;
        }

        /// <summary>
        /// Elements that are not parents do nothing here. Parents refresh each child control that
        /// is a DesignElement, which recurses through nested parents; other child controls are
        /// skipped.
        /// </summary>
        public virtual void ElementRefresh()
        {
            if (IsParentElement)
            {
                if (Controls.Count > 0)
                {
                    foreach (Control c in Controls)
                    {
                        DesignElement de = c as DesignElement;

                        if (de != null)
                        {
                            de.ElementRefresh();
                        }
                    }
                }
            }
        }
        #endregion public_virtual_methods

        #region protected_virtual_methods
        /// <summary>
        /// The default hooks only repaint. Overrides such as the DesignSwitch text hook rebuild
        /// their cached drawing data first and then call these.
        /// </summary>
        protected virtual void OnElementNameChange()
        {
            Refresh();
        }

        protected virtual void OnElementTextChange()
        {
            Refresh();
        }

        protected virtual void OnElementLocationChange()
        {
            Refresh();
        }
        #endregion protected_virtual_methods

        #region public_helper_methods

        /// <summary>
        /// This function checks if the control name consists of one word only.
        /// It returns false if any character is a whitespace.
        /// </summary>
        /// <param name="Text">Control Name string</param>
        /// <returns></returns>
        public bool CheckOneWordText(string Text)
        {
            // Any whitespace character, including tabs and line breaks, makes the name more than
            // one word.
            bool ReturnValue = true;
            char[] chArrayVar;
            chArrayVar = Text.ToCharArray();
            foreach (char chVar in chArrayVar)
            {
                if (Char.IsWhiteSpace(chVar))
                {
                    ReturnValue = false;
                    break;
                }

            }

            return ReturnValue;
        }

        /// <summary>
        /// This function checks if the control name begin with an alphabet or not.
        /// In case invalid name it returns false
        /// </summary>
        /// <param name="Text">Control Name</param>
        /// <returns></returns>
        public bool CheckStartChar(string Text)
        {
            // Only the ASCII letters A to Z and a to z pass; digits, underscores and accented
            // letters fail. Text[0] needs at least one character after trimming. That holds when
            // CheckElementName calls this method, because its callers pass non-empty names and the
            // whitespace check has already passed.
            Text = Text.Trim();
            bool ReturnValue = false;

            if ((Text[0] >= (char)'A' && Text[0] <= (char)'Z') || (Text[0] >= (char)'a' && Text[0] <= (char)'z'))
            {
                ReturnValue = true;
            }

            return ReturnValue;
        }

        /// <summary>
        /// This function is to check if Control Name is valid as per following conditions
        /// 1- Name should be unique
        /// 2- Name should only contain one word
        /// 3- Name should begin with an alphabet
        /// </summary>
        /// <returns></returns>
        public bool CheckElementName(string NewName, bool IsShowErrorActive)
        {
            // The checks run in order and stop at the first failure, so only one message shows: "2
            // go" fails the whitespace check and never reaches the start-letter check. The
            // uniqueness test is an exact, case-sensitive match against NameList.
            bool ReturnValue = true;

            if (NameList.Contains(NewName))
            {
                ReturnValue = false;

                if (IsShowErrorActive)
                    MessageBox.Show("This name already exists", "Not unique", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else if (!CheckOneWordText(NewName))
            {
                ReturnValue = false;

                if (IsShowErrorActive)
                    MessageBox.Show("Whitespaces are not allowed in names", "Incorrect Input", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (!CheckStartChar(NewName))
            {
                ReturnValue = false;

                if (IsShowErrorActive)
                    MessageBox.Show("Invalid alphabet at the start of name", "Incorrect Input", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return ReturnValue;
        }
        /// <summary>
        /// Copies the shared values onto the saved model. Derived elements call this method and
        /// then add their own fields.
        /// </summary>
        public virtual void UpdateEmbeddedElement(EmbeddedElement embeddedElement)
        {
            embeddedElement.Name = ElementName;
            embeddedElement.Text = ElementText;
            embeddedElement.Location = ElementLocation;
        }

        public static List<string> GetNameList()
        {
            // Returns a copy, so callers can read or change it without touching the registry.
            return new List<string>(NameList);
        }

        public static void Reset()
        {
            // Only the names are cleared. ElementList keeps its elements, and their names become
            // free for new elements.
            if (NameList != null)
                NameList.Clear();
        }

        #endregion public_helper_methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DesignElement
            // 
            this.Name = "DesignElement";
            this.Load += new System.EventHandler(this.DesignElement_Load);
            this.ResumeLayout(false);
        }

        private void DesignElement_Load(object sender, EventArgs e)
        {
        }

    }
}
