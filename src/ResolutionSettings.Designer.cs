using System.ComponentModel;
using System.Windows.Forms;

namespace EmbedUIResEditor
{
    partial class ResolutionSettings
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
            verticalres = new Label ();
            createbutton = new Button ();
            label1 = new Label ();
            label2 = new Label ();
            horizontalres = new Label ();
            bCancel = new Button ();
            tVertical = new NumericTextBox ();
            tHorizontal = new NumericTextBox ();
            SuspendLayout ();
            // 
            // verticalres
            // 
            verticalres.AutoSize = true;
            verticalres.Location = new System.Drawing.Point (12, 34);
            verticalres.Name = "verticalres";
            verticalres.Size = new System.Drawing.Size (98, 13);
            verticalres.TabIndex = 5;
            verticalres.Text = "Vertical Resolution:";
            // 
            // createbutton
            // 
            createbutton.Location = new System.Drawing.Point (15, 60);
            createbutton.Name = "createbutton";
            createbutton.Size = new System.Drawing.Size (75, 23);
            createbutton.TabIndex = 2;
            createbutton.Text = "Create";
            createbutton.UseVisualStyleBackColor = true;
            createbutton.Click += new System.EventHandler (createbutton_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point (159, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size (39, 13);
            label1.TabIndex = 7;
            label1.Text = "(pixels)";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point (159, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size (39, 13);
            label2.TabIndex = 6;
            label2.Text = "(pixels)";
            // 
            // horizontalres
            // 
            horizontalres.AutoSize = true;
            horizontalres.Location = new System.Drawing.Point (12, 9);
            horizontalres.Name = "horizontalres";
            horizontalres.Size = new System.Drawing.Size (110, 13);
            horizontalres.TabIndex = 4;
            horizontalres.Text = "Horizontal Resolution:";
            // 
            // bCancel
            // 
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new System.Drawing.Point (123, 60);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size (75, 23);
            bCancel.TabIndex = 3;
            bCancel.Text = "Cancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += new System.EventHandler (bCancel_Click);
            // 
            // tVertical
            // 
            tVertical.Location = new System.Drawing.Point (121, 31);
            tVertical.Name = "tVertical";
            tVertical.Size = new System.Drawing.Size (37, 20);
            tVertical.TabIndex = 1;
            tVertical.Text = "240";
            // 
            // tHorizontal
            // 
            tHorizontal.Location = new System.Drawing.Point (121, 6);
            tHorizontal.Name = "tHorizontal";
            tHorizontal.Size = new System.Drawing.Size (37, 20);
            tHorizontal.TabIndex = 0;
            tHorizontal.Text = "320";
            // 
            // ResolutionSettings
            // 
            AcceptButton = createbutton;
            AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.ControlLightLight;
            CancelButton = bCancel;
            ClientSize = new System.Drawing.Size (221, 95);
            Controls.Add (bCancel);
            Controls.Add (tVertical);
            Controls.Add (tHorizontal);
            Controls.Add (label2);
            Controls.Add (horizontalres);
            Controls.Add (label1);
            Controls.Add (createbutton);
            Controls.Add (verticalres);
            Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size (227, 119);
            MinimumSize = new System.Drawing.Size (227, 119);
            Name = "ResolutionSettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Resolution Settings";
            ResumeLayout (false);
            PerformLayout ();
        }

        #endregion

        private Label verticalres;
        private Button createbutton;
        private Label label1;
        private Label label2;
        private Label horizontalres;
        private NumericTextBox tHorizontal;
        private NumericTextBox tVertical;
        private Button bCancel;
    }
}
