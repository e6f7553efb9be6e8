using System.ComponentModel;
using System.Windows.Forms;
using POSApplication.Classes;

namespace EmbedUIResEditor.Forms
{
    public partial class BuildSettings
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
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent ()
        {
            components = new System.ComponentModel.Container ();
            bBrowseIncludePath = new Button ();
            bBrowseSourcePath = new Button ();
            label1 = new Label ();
            label2 = new Label ();
            toolTip1 = new ToolTip (components);
            tSrcPath = new ValidatedTextBox ();
            tIncPath = new ValidatedTextBox ();
            bSaveSettings = new Button ();
            SuspendLayout ();
            // 
            // bBrowseIncludePath
            // 
            bBrowseIncludePath.Location = new System.Drawing.Point (433, 13);
            bBrowseIncludePath.Name = "bBrowseIncludePath";
            bBrowseIncludePath.Size = new System.Drawing.Size (104, 23);
            bBrowseIncludePath.TabIndex = 2;
            bBrowseIncludePath.Text = "Browse Inc path";
            bBrowseIncludePath.UseVisualStyleBackColor = true;
            bBrowseIncludePath.Click += new System.EventHandler (bBrowseIncludePath_Click);
            // 
            // bBrowseSourcePath
            // 
            bBrowseSourcePath.Location = new System.Drawing.Point (433, 49);
            bBrowseSourcePath.Name = "bBrowseSourcePath";
            bBrowseSourcePath.Size = new System.Drawing.Size (104, 23);
            bBrowseSourcePath.TabIndex = 3;
            bBrowseSourcePath.Text = "Browse Src Path";
            bBrowseSourcePath.UseVisualStyleBackColor = true;
            bBrowseSourcePath.Click += new System.EventHandler (bBrowseSourcePath_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point (12, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size (86, 13);
            label1.TabIndex = 4;
            label1.Text = "Include File Path";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point (12, 54);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size (85, 13);
            label2.TabIndex = 5;
            label2.Text = "Source File Path";
            // 
            // tSrcPath
            // 
            tSrcPath.DataBindings.Add (new System.Windows.Forms.Binding ("Text", global::EmbedUIResEditor.Properties.Settings.Default, "SourceFilePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tSrcPath.Location = new System.Drawing.Point (104, 51);
            tSrcPath.Name = "tSrcPath";
            tSrcPath.ReadOnly = true;
            tSrcPath.Size = new System.Drawing.Size (323, 20);
            tSrcPath.TabIndex = 1;
            tSrcPath.Text = global::EmbedUIResEditor.Properties.Settings.Default.SourceFilePath;
            toolTip1.SetToolTip (tSrcPath, "Path where the .c files should\r\nbe copied after build.");
            // 
            // tIncPath
            // 
            tIncPath.DataBindings.Add (new System.Windows.Forms.Binding ("Text", global::EmbedUIResEditor.Properties.Settings.Default, "IncludeFilePath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            tIncPath.Location = new System.Drawing.Point (104, 15);
            tIncPath.Name = "tIncPath";
            tIncPath.ReadOnly = true;
            tIncPath.Size = new System.Drawing.Size (323, 20);
            tIncPath.TabIndex = 0;
            tIncPath.Text = global::EmbedUIResEditor.Properties.Settings.Default.IncludeFilePath;
            toolTip1.SetToolTip (tIncPath, "Path where the .h files should \r\nbe copied after build.");
            // 
            // bSaveSettings
            // 
            bSaveSettings.Location = new System.Drawing.Point (433, 81);
            bSaveSettings.Name = "bSaveSettings";
            bSaveSettings.Size = new System.Drawing.Size (104, 23);
            bSaveSettings.TabIndex = 8;
            bSaveSettings.Text = "Save Settings";
            bSaveSettings.UseVisualStyleBackColor = true;
            bSaveSettings.Click += new System.EventHandler (bSaveSettings_Click);
            // 
            // BuildSettings
            // 
            AcceptButton = bSaveSettings;
            AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size (551, 122);
            Controls.Add (bSaveSettings);
            Controls.Add (label2);
            Controls.Add (label1);
            Controls.Add (bBrowseSourcePath);
            Controls.Add (bBrowseIncludePath);
            Controls.Add (tSrcPath);
            Controls.Add (tIncPath);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size (557, 146);
            MinimumSize = new System.Drawing.Size (557, 146);
            Name = "BuildSettings";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Build Settings";
            FormClosing += new FormClosingEventHandler (BuildSettings_FormClosing);
            Resize += new System.EventHandler (BuildSettings_Resize);
            ResumeLayout (false);
            PerformLayout ();
        }

        #endregion

        private ValidatedTextBox tIncPath;
        private ValidatedTextBox tSrcPath;
        private Button bBrowseIncludePath;
        private Button bBrowseSourcePath;
        private Label label1;
        private Label label2;
        private ToolTip toolTip1;
        private Button bSaveSettings;
    }
}
