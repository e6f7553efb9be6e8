namespace EmbedUIResEditor.TestCases
{
    partial class StartTest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.bFormResize = new System.Windows.Forms.Button ();
            this.SuspendLayout ();
            // 
            // bFormResize
            // 
            this.bFormResize.Location = new System.Drawing.Point (25, 12);
            this.bFormResize.Name = "bFormResize";
            this.bFormResize.Size = new System.Drawing.Size (235, 23);
            this.bFormResize.TabIndex = 0;
            this.bFormResize.Text = "Chk Dock Frm Resize From Code";
            this.bFormResize.UseVisualStyleBackColor = true;
            this.bFormResize.Click += new System.EventHandler (this.bFormResize_Click);
            // 
            // StartTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (292, 266);
            this.Controls.Add (this.bFormResize);
            this.Name = "StartTest";
            this.Text = "StartTest";
            this.ResumeLayout (false);
        }

        #endregion

        private System.Windows.Forms.Button bFormResize;

    }
}
