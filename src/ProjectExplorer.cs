 /*
  * Shows the open project as a tree in a dockable panel. The root node carries the project name,
  * and each entry in DesignScreen.ScreenList becomes a child node, with the home screen drawn in
  * bold. Each screen node's Name holds the element name, and every handler uses that name with
  * DesignElement.GetElementByName to find the DesignScreen. A left click opens the screen's design
  * window. A right click records the node in SelectedNode and attaches a context menu whose items
  * (open, delete, rename, set home screen) act on that node. Deleting a screen or changing the
  * home screen calls Update to rebuild the tree. One instance is kept through GetInstance, and a
  * user close only hides it.
  */
 using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using EmbedUIResEditor.DesignElements;
using System.Drawing;


namespace EmbedUIResEditor
{
    public class ProjectExplorer : DockContent
    {
        /// <summary>
        /// Image indexes follow the order of the Add calls in Init: 0 is the screen image and 1 is
        /// the project image, so nodes with no index set show the screen image.
        /// </summary>
        private ImageList TreeviewImageList = new ImageList();
        /// <summary>
        /// Created once and never replaced; Reset and Update change its text and children, so
        /// treeView.Nodes[0] stays this node, which AfterLabelEdit relies on.
        /// </summary>
        private TreeNode RootNode = new TreeNode();
        /// <summary>
        /// Set only by a left or right click on a screen node; the context menu handlers act on
        /// whatever it holds.
        /// </summary>
        private TreeNode SelectedNode;
        private ContextMenuStrip docMenu;
        private Font BoldFont;

        private DesignProject Project;

        /// <summary>
        /// Zero means no window exists; GetInstance raises it to 1 and FormClosed lowers it.
        /// </summary>
        public static int InstanceCounter = 0;
        public static ProjectExplorer Instance;

        private System.ComponentModel.IContainer components;
        public TreeView treeView;

        private ProjectExplorer()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Initializes the Tree View Explorer on the left side of the main form. 
        /// </summary>
        private void Init()
        {
            treeView.LabelEdit = true;

            // Derived from this.Font, which InitializeComponent sets, so Init must run after it.
            BoldFont = new Font(this.Font, FontStyle.Bold);

            treeView.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);

            docMenu = new ContextMenuStrip();

            ToolStripMenuItem openLabel = new ToolStripMenuItem();
            openLabel.Text = "Open";
            openLabel.Click += new EventHandler(openLabel_Click);

            ToolStripMenuItem deleteLabel = new ToolStripMenuItem();
            deleteLabel.Text = "Delete";
            deleteLabel.Click += new EventHandler(deleteLabel_Click);

            ToolStripMenuItem renameLabel = new ToolStripMenuItem();
            renameLabel.Text = "Rename";
            renameLabel.Click += new EventHandler(renameLabel_Click);

            ToolStripMenuItem HomeScreenLabel = new ToolStripMenuItem();
            HomeScreenLabel.Text = "SetHomeScreen";
            HomeScreenLabel.Click += new EventHandler(HomeScreenLabel_Click);

            // Built once and shared; treeView_NodeMouseClick attaches it to each screen node that
            // is right-clicked.
            docMenu.Items.AddRange(new ToolStripMenuItem[] { openLabel, deleteLabel, renameLabel, HomeScreenLabel });

            TreeviewImageList.Images.Add(EmbedUIResEditor.Properties.Resources.TreeViewScreens);
            TreeviewImageList.Images.Add(EmbedUIResEditor.Properties.Resources.TreeViewProject);

            treeView.ImageList = TreeviewImageList;

            // Index 1 is the project image, so the root is the only node that shows it.
            RootNode.SelectedImageIndex = 1;
            RootNode.ImageIndex = 1;
            treeView.Nodes.Add(RootNode);
        }

        /// <summary>
        /// Creates the window on the first call, or after FormClosed brings the counter back to 0;
        /// otherwise it returns the same object.
        /// </summary>
        public static ProjectExplorer GetInstance()
        {
            if (InstanceCounter == 0)
            {
                Instance = new ProjectExplorer();
                InstanceCounter++;
            }
            return Instance;
        }

        /// <summary>
        /// return a bool value if an instance of the Project Explorer is open 
        /// </summary>
        public static bool HasInstance
        {
            get
            {
                if (InstanceCounter > 0) return true;
                else return false;
            }
        }

        public static bool IsInstanceActive
        {
            get
            {
                // Visible turns false once FormClosing hides the window, so a hidden explorer
                // counts as existing but not active.
                if (InstanceCounter > 0 && Instance.Visible == true)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Stores the project even when it is null or no project is open; in that case the tree is
        /// left as it was. The screens listed come from the static DesignScreen.ScreenList, not
        /// from the passed project.
        /// </summary>
        public void Update(DesignProject Project)
        {
            this.Project = Project;

            if (Project != null && MainForm.Instance.IsProjectOpen)
            {
                // Clearing first keeps repeated calls from adding duplicate screen nodes.
                Reset();
                RootNode.Name = "Root Node";
                RootNode.Text = Project.ProjectName;

                foreach(DesignScreen screen in DesignScreen.ScreenList)
                {
                    string name = screen.ElementName;

                    TreeNode ScreenNode = new TreeNode(name);
                    ScreenNode.Name = screen.ElementName;
                    RootNode.Nodes.Add(ScreenNode);
                    if (screen.IsHomeScreen == true)
                    {
                        ScreenNode.NodeFont = BoldFont;
                        ScreenNode.Text += string.Empty;
                    }
                }
                treeView.ExpandAll();
            }
        }

        /// <summary>
        /// resets the name of the root node and clears the tree view.
        /// This occurs when a new project is opened or the current one 
        /// is closed.
        /// </summary>
        public void Reset()
        {
            RootNode.Text = "No Project Loaded";
            RootNode.Name = "";
            RootNode.Nodes.Clear();
            treeView.Refresh();
        }

        private void openLabel_Click(Object sender, EventArgs e)
        {
            if (SelectedNode == null)
                return;

            // The as cast gives null for an unknown name or an element that is not a screen, so
            // nothing opens.
            DesignScreen screen = DesignElement.GetElementByName(SelectedNode.Name) as DesignScreen;

            if (screen != null)
            {
                DesignWindow.ShowDesignWindow(screen);
            }
        }

        private void deleteLabel_Click(Object sender, EventArgs e)
        {
            if (Project != null && SelectedNode != null)
            {
                string screenName = SelectedNode.Name;

                if (!string.IsNullOrEmpty(screenName) && MainForm.Instance.IsProjectOpen)
                {
                    // Removes the screen from MainForm.Instance.Project; only on success is the
                    // tree rebuilt from the stored Project.
                    if (MainForm.Instance.Project.RemoveScreen(screenName))
                    {
                        Update(Project);
                        MainForm.StatusMessage("Screen Deleted...", false);
                    }
                    else
                        MainForm.StatusMessage("Screen Could Not Be Deleted...", true);
                }
            }
        }

        private void HomeScreenLabel_Click(Object sender, EventArgs e)
        {
            if (Project != null)
            {
                if (MainForm.Instance.IsProjectOpen && SelectedNode != null)
                    MainForm.Instance.Project.HomeScreenName = SelectedNode.Name;
                Update(Project);
            }
        }

        private void renameLabel_Click(Object sender, EventArgs e)
        {
            if (SelectedNode != null)
            {
                // Editing is possible because Init set LabelEdit; the result is accepted or
                // rejected in treeView_AfterLabelEdit.
                SelectedNode.BeginEdit();
            }
        }

        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Every path that does not complete a rename leaves this true, which puts the old
            // label back. WinForms passes a null Label when the text was not changed, which the
            // IsNullOrEmpty test below also rejects.
            bool cancelEdit = true;

            //don't allow the renaming of the root node, only screen nodes and even then, the screens are
            //only renamed in the project
            if (e.Node != treeView.Nodes[0])
            {
                DesignScreen screen = DesignElement.GetElementByName(e.Node.Name) as DesignScreen;

                if (screen != null && !string.IsNullOrEmpty(e.Label))
                {
                    if (e.Label.Length > 0)
                    {
                        //Confirm no white spaces
                        string[] possibles = e.Label.Split(' ', '\t', '\n');

                        // A label with a space, tab or newline in it is rejected, so the old
                        // label comes back.
                        string newName = possibles[0];

                        // For example, "Main Screen" splits into two parts and is refused, while
                        // "Main" gives one part and is passed to screen.Rename; a false result
                        // also keeps the old label.
                        if (possibles.Length == 1 && !string.IsNullOrEmpty(newName) && screen.Rename(newName) == true)
                        {
                            screen.ElementText = newName;
                            // The node's Name must follow the new element name, because every
                            // later lookup by name goes through it.
                            e.Node.Name = newName;
                            cancelEdit = false;
                        }
                    }
                }
            }

            e.CancelEdit = cancelEdit;
        }

       private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
       {
           // Clicks on the root or any node that is not a screen do nothing, so the root never
           // gets the context menu.
           DesignScreen screen = DesignElement.GetElementByName(e.Node.Name) as DesignScreen;

           if (screen != null)
           {
               if (e.Button == MouseButtons.Left)
               {
                   SelectedNode = e.Node;
                   DesignWindow.ShowDesignWindow(screen);
               }

               if (e.Button == MouseButtons.Right)
               {
                   SelectedNode = e.Node;
                   e.Node.ContextMenuStrip = docMenu;
               }
           }

       }

       private void ProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
       {
           // Only a user close is turned into a hide, which keeps the instance and its counter.
           // Other close reasons continue to FormClosed.
           if (e.CloseReason == CloseReason.UserClosing)
           {
               e.Cancel = true;
               this.Hide();
           }
       }

       /// <summary>
       /// When the counter reaches zero, the static reference is dropped so that the next
       /// GetInstance builds a new window.
       /// </summary>
       private void ProjectExplorer_FormClosed(object sender, FormClosedEventArgs e)
       {
           if (HasInstance)
               GetInstance().Close();

           InstanceCounter -= 1;
           if (InstanceCounter == 0)
           {
               Instance = null;
           }
        }

       private void ProjectExplorer_Resize(object sender, EventArgs e)
       {
           // Undoes minimize or maximize and keeps the panel in its normal state.
           this.WindowState = FormWindowState.Normal;
       }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires NodeMouseClick and the form events; AfterLabelEdit is hooked in Init instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(228, 292);
            this.treeView.TabIndex = 0;
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // ProjectExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ClientSize = new System.Drawing.Size(228, 292);
            this.Controls.Add(this.treeView);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProjectExplorer";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.ShowInTaskbar = false;
            this.Text = "Project Explorer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProjectExplorer_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectExplorer_FormClosing);
            this.Resize += new System.EventHandler(this.ProjectExplorer_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
