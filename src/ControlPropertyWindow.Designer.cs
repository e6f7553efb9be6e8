using System.ComponentModel;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    partial class ControlPropertyWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            controlpropertyGrid = new PropertyGrid ();
            SuspendLayout ();
            // 
            // controlpropertyGrid
            // 
            controlpropertyGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            controlpropertyGrid.Dock = DockStyle.Fill;
            controlpropertyGrid.HelpBackColor = System.Drawing.SystemColors.ControlLightLight;
            controlpropertyGrid.Location = new System.Drawing.Point (0, 0);
            controlpropertyGrid.Name = "controlpropertyGrid";
            controlpropertyGrid.Size = new System.Drawing.Size (228, 219);
            controlpropertyGrid.TabIndex = 0;
            // 
            // ControlPropertyWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            ClientSize = new System.Drawing.Size (228, 219);
            Controls.Add (controlpropertyGrid);
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Location = new System.Drawing.Point (500, 10);
            Name = "ControlPropertyWindow";
            ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TabText = "Properties";
            Text = "Control Properties";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.ControlPropertyWindow_FormClosing);
            ResumeLayout (false);
        }

        #endregion

        public PropertyGrid controlpropertyGrid;
    }
}
