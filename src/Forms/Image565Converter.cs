/*
 * Loads an image file, shows it next to its 16-bit 565 version and exports the converted data
 * either as a 16-bit BMP file or as C array text pasted into WordPad. Load Image stores the
 * picture in fileImage and builds the second preview by running it through Image565 and reading
 * the result back. Convert does nothing until fileImage is set, then acts on the checked output
 * option. GetInstance shares a single form through the static Instance and InstanceCounter fields,
 * while Image565 does the pixel conversion and ArrayText formats the bytes.
 */
#region Using Directives

using MELRERO.VELLENO.ImageProcessing;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion Using Directives

namespace EmbedUIResEditor.Forms
{
	public class Image565Converter : Form
	{
		private IContainer components;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Button bConvert;
		private Button bCancel;
		private PictureBox pbImageOriginal;
		private RadioButton rbOutputCArrayWithHeader;
		private Button bLoadImage;
		private RadioButton rbOutputBMPFile;
		private PictureBox pbImageConverted;
		private Label label2;
		private Label label1;
		private GroupBox groupBox3;
		private Label lStatus;
		private Label label3;
		private RadioButton rbOutputCArrayWithoutHeader;

		/// <summary>
		/// Zero until GetInstance first creates the form; HasInstance and IsInstanceActive test it
		/// before touching Instance.
		/// </summary>
		public static int InstanceCounter;
		public static Image565Converter Instance;

		public Image565Converter()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Image565Converter));
			this.groupBox1 = new GroupBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.pbImageConverted = new PictureBox();
			this.pbImageOriginal = new PictureBox();
			this.groupBox2 = new GroupBox();
			this.rbOutputCArrayWithoutHeader = new RadioButton();
			this.rbOutputBMPFile = new RadioButton();
			this.rbOutputCArrayWithHeader = new RadioButton();
			this.bConvert = new Button();
			this.bCancel = new Button();
			this.bLoadImage = new Button();
			this.groupBox3 = new GroupBox();
			this.lStatus = new Label();
			this.label3 = new Label();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.pbImageConverted)).BeginInit();
			((ISupportInitialize)(this.pbImageOriginal)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.BackColor = SystemColors.Control;
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.pbImageConverted);
			this.groupBox1.Controls.Add(this.pbImageOriginal);
			this.groupBox1.Location = new Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(278, 172);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Image Preview";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(165, 151);
			this.label2.Name = "label2";
			this.label2.Size = new Size(85, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "After Conversion";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 152);
			this.label1.Name = "label1";
			this.label1.Size = new Size(94, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Before Conversion";
			//
			// pbImageConverted
			//
			this.pbImageConverted.BackColor = SystemColors.ControlDark;
			this.pbImageConverted.BorderStyle = BorderStyle.FixedSingle;
			this.pbImageConverted.Location = new Point(142, 19);
			this.pbImageConverted.Name = "pbImageConverted";
			this.pbImageConverted.Size = new Size(128, 128);
			this.pbImageConverted.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbImageConverted.TabIndex = 1;
			this.pbImageConverted.TabStop = false;
			//
			// pbImageOriginal
			//
			this.pbImageOriginal.BackColor = SystemColors.ControlDark;
			this.pbImageOriginal.BorderStyle = BorderStyle.FixedSingle;
			this.pbImageOriginal.InitialImage = null;
			this.pbImageOriginal.Location = new Point(6, 19);
			this.pbImageOriginal.Name = "pbImageOriginal";
			this.pbImageOriginal.Size = new Size(128, 128);
			this.pbImageOriginal.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbImageOriginal.TabIndex = 0;
			this.pbImageOriginal.TabStop = false;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.rbOutputCArrayWithoutHeader);
			this.groupBox2.Controls.Add(this.rbOutputBMPFile);
			this.groupBox2.Controls.Add(this.rbOutputCArrayWithHeader);
			this.groupBox2.Location = new Point(304, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(135, 115);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Output Options";
			//
			// rbOutputCArrayWithoutHeader
			//
			this.rbOutputCArrayWithoutHeader.AutoSize = true;
			this.rbOutputCArrayWithoutHeader.Location = new Point(6, 50);
			this.rbOutputCArrayWithoutHeader.Name = "rbOutputCArrayWithoutHeader";
			this.rbOutputCArrayWithoutHeader.Size = new Size(123, 30);
			this.rbOutputCArrayWithoutHeader.TabIndex = 1;
			this.rbOutputCArrayWithoutHeader.Text = "Output C Array\r\nwithout BMP Header";
			this.rbOutputCArrayWithoutHeader.UseVisualStyleBackColor = true;
			//
			// rbOutputBMPFile
			//
			this.rbOutputBMPFile.AutoSize = true;
			this.rbOutputBMPFile.Location = new Point(6, 86);
			this.rbOutputBMPFile.Name = "rbOutputBMPFile";
			this.rbOutputBMPFile.Size = new Size(102, 17);
			this.rbOutputBMPFile.TabIndex = 2;
			this.rbOutputBMPFile.Text = "Output BMP File";
			this.rbOutputBMPFile.UseVisualStyleBackColor = true;
			//
			// rbOutputCArrayWithHeader
			//
			this.rbOutputCArrayWithHeader.AutoSize = true;
			this.rbOutputCArrayWithHeader.Checked = true;
			this.rbOutputCArrayWithHeader.Location = new Point(6, 27);
			this.rbOutputCArrayWithHeader.Name = "rbOutputCArrayWithHeader";
			this.rbOutputCArrayWithHeader.Size = new Size(94, 17);
			this.rbOutputCArrayWithHeader.TabIndex = 0;
			this.rbOutputCArrayWithHeader.TabStop = true;
			this.rbOutputCArrayWithHeader.Text = "Output C Array";
			this.rbOutputCArrayWithHeader.UseVisualStyleBackColor = true;
			//
			// bConvert
			//
			this.bConvert.Location = new Point(178, 193);
			this.bConvert.Name = "bConvert";
			this.bConvert.Size = new Size(105, 33);
			this.bConvert.TabIndex = 1;
			this.bConvert.Text = "Convert";
			this.bConvert.UseVisualStyleBackColor = true;
			this.bConvert.Click += new EventHandler(this.bConvert_Click);
			//
			// bCancel
			//
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.Location = new Point(324, 193);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(105, 33);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new EventHandler(this.bCancel_Click);
			//
			// bLoadImage
			//
			this.bLoadImage.Location = new Point(32, 193);
			this.bLoadImage.Name = "bLoadImage";
			this.bLoadImage.Size = new Size(105, 33);
			this.bLoadImage.TabIndex = 0;
			this.bLoadImage.Text = "Load Image";
			this.bLoadImage.UseVisualStyleBackColor = true;
			this.bLoadImage.Click += new EventHandler(this.bLoadImage_Click);
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.lStatus);
			this.groupBox3.Location = new Point(304, 133);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(142, 51);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Status";
			//
			// lStatus
			//
			this.lStatus.AutoSize = true;
			this.lStatus.Location = new Point(10, 23);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new Size(47, 13);
			this.lStatus.TabIndex = 0;
			this.lStatus.Text = "Ready...";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(5, 245);
			this.label3.Name = "label3";
			this.label3.Size = new Size(441, 60);
			this.label3.TabIndex = 5;
			this.label3.Text = resources.GetString("label3.Text");
			//
			// Image565Converter
			//
			this.AcceptButton = this.bConvert;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlDark;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(451, 314);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.bLoadImage);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bConvert);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MaximumSize = new Size(457, 342);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(457, 342);
			this.Name = "Image565Converter";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "24Bit to 16Bit (565) Image Conveter";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.pbImageConverted)).EndInit();
			((ISupportInitialize)(this.pbImageOriginal)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Creates the form only while the counter is zero and returns that same object on every
		/// later call.
		/// </summary>
		public static Image565Converter GetInstance()
		{
			if (InstanceCounter == 0)
			{
				Instance = new Image565Converter();
				InstanceCounter++;
			}
			return Instance;
		}

		public static bool HasInstance
		{
			get
			{
				if (InstanceCounter > 0)
				{
					return true;
				}
				return false;
			}
		}

		public static bool IsInstanceActive
		{
			get
			{
				// Instance is read only after the counter check, so the left test must stay first.
				if (InstanceCounter > 0 && Instance.Visible)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Starts wordpad.exe and pastes the text into it through the clipboard and a Ctrl+V
		/// keystroke; returns true once the process has started, even if it never became responsive
		/// and nothing was pasted.
		/// </summary>
		internal bool OpenInNotepad(string sourceCodeText)
		{
			bool success = false;

			if (string.IsNullOrEmpty(sourceCodeText))
			{
				return false;
			}

			// Open the wordpad text editor
			Process wordpad = new Process();
			wordpad.StartInfo.FileName = "wordpad.exe";
			wordpad.EnableRaisingEvents = true;

			try
			{
				wordpad.Start();
				success = true;
			}
			catch (Exception)
			{
				// Unable to start wordpad, so don't' type paste the generated source code
			}

			// If wordpad has started then paste the generated source code
			if (success)
			{
				// Waits up to 5000 ms for the editor to be ready for input before any keystroke is
				// sent.
				wordpad.WaitForInputIdle(5000);
				if (wordpad.Responding)
				{
					// Set the clipboard with the generated source code text
					Clipboard.SetDataObject(sourceCodeText, false, 2, 10);

					// Sent paste to focus window
					SendKeys.Send("^V"); // CTRL+V
				}
			}
			return success;
		}

		/// <summary>
		/// Writes the 565 bitmap, header included, into a memory stream and copies the whole stream
		/// into a byte array.
		/// </summary>
		protected byte[] ConvertToArrayWithBMPHeader(Image inputImage)
		{
			byte[] outputArray = null;
			Image565 convert565 = new Image565();

			using (Stream outputStream = new MemoryStream())
			{
				// Save the image as a converted 565 bitmap and save to the supplied memory stream
				convert565.ConvertTo565(outputStream, inputImage);

				// Convert to an Array
				outputArray = new byte[outputStream.Length];
				// Writing leaves the stream position at its end, so without rewinding the read
				// would copy no bytes.
				outputStream.Seek(0, SeekOrigin.Begin);
				outputStream.Read(outputArray, 0, outputArray.Length);
			}
			return outputArray;
		}

		/// <summary>
		/// Same as the header version, but the stream is filled by Write565ImageDataManEncode.
		/// </summary>
		protected byte[] ConvertToArrayWithoutBMPHeader(Image inputImage)
		{
			byte[] outputArray = null;
			Image565 convert565 = new Image565();

			using (Stream outputStream = new MemoryStream())
			{
				// Save the image as a converted 565 bitmap and save to the supplied memory stream
				convert565.Write565ImageDataManEncode(outputStream, inputImage);

				// Convert to an Array
				outputArray = new byte[outputStream.Length];
				outputStream.Seek(0, SeekOrigin.Begin);
				outputStream.Read(outputArray, 0, outputArray.Length);
			}
			return outputArray;
		}

		protected Image ConvertToBMP(Image inputImage)
		{
			// The image as the board shows it: its 565 data read back into a 32-bit bitmap.
			return new Image565().ArrayToImage(ConvertToArrayWithBMPHeader(inputImage));
		}

		/// <summary>
		/// Writes the buffer as-is to a file picked in a save dialog; returns false if the dialog
		/// is cancelled or the write throws.
		/// </summary>
		protected bool SaveArray(byte[] dataBuffer)
		{
			bool success = false;
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.Title = "Enter the path and name of the generated image file";
			saveFile.AddExtension = true;
			saveFile.AutoUpgradeEnabled = true;
			saveFile.DefaultExt = "bmp";
			saveFile.Filter = "Bitmap Image | *.bmp";
			DialogResult result = saveFile.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					using (Stream outputStream = new FileStream(saveFile.FileName, FileMode.Create))
					{
						outputStream.Write(dataBuffer, 0, dataBuffer.Length);
						success = true;
					}
				}
				catch (Exception)
				{
					lStatus.Text = "Error in Saving";
				}
			}
			return success;
		}

		private Image fileImage;

		/// <summary>
		/// Leaves fileImage unchanged on failure, so a failed load keeps the previously loaded
		/// picture. Image.FromFile reports an unsupported format as OutOfMemoryException, which
		/// reaches the last catch.
		/// </summary>
		protected bool ReadImageFromFile(string fileName)
		{
			var success = false;
			try
			{
				fileImage = Image.FromFile(fileName);
				success = true;
			}
			catch (IOException ioExcep)
			{
				MainForm.StatusMessage("Error reading image file " + ioExcep.Message, true);
			}
			catch (ArgumentException argExcep)
			{
				MainForm.StatusMessage("Invalid image file " + argExcep.Message, true);
			}
			catch (Exception)
			{
				MainForm.StatusMessage("Error loading image ", true);
			}

			return success;
		}

		/// <summary>
		/// Saves through the BMP encoder with a 16-bit colour depth parameter, then reopens the
		/// file to report its size.
		/// </summary>
		protected bool SaveImage(Image image)
		{
			var success = false;
			var saveFile = new SaveFileDialog();
			saveFile.Title = "Enter the path and name of the generated image file";
			saveFile.AddExtension = true;
			saveFile.AutoUpgradeEnabled = true;
			saveFile.DefaultExt = "bmp";
			saveFile.Filter = "Bitmap Image | *.bmp";
			var result = saveFile.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					// Save as a 16 bit colour depth BMP
					var ici = GetEncoderInfo("image/bmp");
					var ep = new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (byte)16);
					var eps = new EncoderParameters();
					eps.Param[0] = ep;
					image.Save(saveFile.FileName, ici, eps);
					success = true;

					// Report saved filesize
					try {
						using(Stream tinyFile = new FileStream(saveFile.FileName, FileMode.Open))
						{
							var fileSize = (int)tinyFile.Length;
							// Sizes under 1024 are shown in bytes, under 1048576 in KB, otherwise
							// in MB; a 1536-byte file shows "Saved 1.50 KB".
							if (fileSize < 1024)
							{
								lStatus.Text = string.Format("Saved {0} B", tinyFile.Length);
							}
							else if (fileSize < 1048576)
							{
								lStatus.Text = string.Format("Saved {0:F2} KB", tinyFile.Length / 1024.0D);
							}
							else
							{
								lStatus.Text = string.Format("Saved {0:F2} MB", tinyFile.Length / 1048576.0D);
							}
						}
					}
					catch(Exception) {
						lStatus.Text = "Cannot Validate";
					}
				}
				catch(Exception) {
					lStatus.Text = "Error in Saving";
				}
			}
			return success;
		}

		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null if none
		/// does.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (int x = 0; x < encoders.Length; x++)
			{
				if (encoders[x].MimeType == mimeType)
					return encoders[x];
			}
			return null;
		}

		private void bLoadImage_Click(object sender, EventArgs e)
		{
			var openFile = new OpenFileDialog();
			var result = openFile.ShowDialog();
			if (result == DialogResult.OK)
			{
				if (!ReadImageFromFile(openFile.FileName))
				{
					MainForm.NotificationMessage("Read Error", "The image file could not be read");
				}
				else
				{
					// The converted preview is built before the old previews are disposed, because
					// the old original image may be the one still referenced by fileImage.
					var convertedImage = ConvertToBMP(fileImage);
					// The previous preview images are released, which also frees the previous
					// file. The preview shows the loaded image object itself, not a copy.
					if (pbImageOriginal.Image != null) pbImageOriginal.Image.Dispose();
					if (pbImageConverted.Image != null) pbImageConverted.Image.Dispose();
					pbImageOriginal.Image = fileImage;
					pbImageConverted.Image = convertedImage;
					lStatus.Text = "Image Loaded";
				}
			}
		}

		private void bConvert_Click(object sender, EventArgs e)
		{
			// Stays null until the first successful load.
			if (fileImage == null)
			{
				lStatus.Text = "No Image Loaded";
				return;
			}

			// If convert and save
			if (rbOutputBMPFile.Checked)
			{
				// The using block disposes the converted bitmap after saving, since it is not
				// shown anywhere.
				using (var convertedImage = ConvertToBMP(fileImage))
					SaveImage(convertedImage);
			}

			// if convert to array
			if (rbOutputCArrayWithHeader.Checked)
			{
				var outputArray = ConvertToArrayWithBMPHeader(fileImage);var arrayText = new ArrayText<byte>();
				if (outputArray != null)
				{
					var outputText = new StringBuilder();
					const string imgName = "ImageBuffer";
					// For a 3-byte buffer this gives "const unsigned char ImageBuffer[3]=",
					// followed by the text from ArrayToString on the next line.
					outputText.AppendFormat("const unsigned char {0}[{1}]=", imgName, outputArray.Length);
					outputText.AppendLine();
					outputText.Append(arrayText.ArrayToString(outputArray));
				    outputText.AppendLine();
					OpenInNotepad(outputText.ToString());
				}
			}

			// if convert to array
			if (rbOutputCArrayWithoutHeader.Checked)
			{
				// Same output as the branch above, with only the 565 pixel data and no BMP header
				// in the array.
				var outputArray = ConvertToArrayWithoutBMPHeader(fileImage);
				var arrayText = new ArrayText<byte>();
				if (outputArray != null)
				{
					var outputText = new StringBuilder();
					const string imgName = "ImageBuffer";
					outputText.AppendFormat("const unsigned char {0}[{1}]=",imgName, outputArray.Length);
					outputText.AppendLine();
					outputText.Append(arrayText.ArrayToString(outputArray));
                    outputText.AppendLine();
					OpenInNotepad(outputText.ToString());
				}
			}
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
