using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;



namespace MELRERO.VELLENO.ImageProcessing
{
    /// <summary>
    /// Writes images as 16-bit RGB565 BMP files; only the stream overload of ConvertTo565 produces
    /// output.
    /// </summary>
    public class Image565
    {

        #region DataMembers

        //This is to be used to calculate the reguired offset in the BMP File to write actual Image Data. 
        //Different BMP format has different headers.
        public int HeaderSize = 66;


        #endregion DataMembers


        #region PublicMethods

        /// <summary>
        /// Converts an Image in the 565 Format which stores the information 
        /// in RGB565. The Generated Image is stored as a byte array suitable for 
        /// burning in a Flash Memory 
        /// </summary>
        /// <param name="InputImage">Image to be converted</param>
        /// <returns>Array of Bytes with the converted image.</returns>
        public byte[] ImageToArray(Image InputImage)
        {
            return null;
        }

        /// <summary>
        /// This method converts a Formatted byte array in 565 format
        /// back to the Image and casts it as Image object
        /// </summary>
        /// <param name="InputArray">Image Array as obtained from the 
        /// same class ImageToArray method</param>
        /// <returns>Image Object loaded from the byte array</returns>
        public Image ArrayToImage(byte[] InputArray)
        {
            // The header that WriteStdHeader writes: data offset at 10, width at 18, height at 22.
            int dataOffset = BitConverter.ToInt32(InputArray, 10);
            int width = BitConverter.ToInt32(InputArray, 18);
            int height = BitConverter.ToInt32(InputArray, 22);

            Bitmap image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Rows are stored bottom-up, two bytes a pixel, low byte first.
                    int pixel = BitConverter.ToUInt16(InputArray, dataOffset + ((height - 1 - y) * width + x) * 2);
                    int red = (pixel >> 11) & 0x1F;
                    int green = (pixel >> 5) & 0x3F;
                    int blue = pixel & 0x1F;

                    image.SetPixel(x, y, Color.FromArgb((red << 3) | (red >> 2), (green << 2) | (green >> 4), (blue << 3) | (blue >> 2)));
                }
            }

            return image;
        }

        /// <summary>
        /// This method converts an Image in RGB565 formatted bitmap
        /// </summary>
        /// <param name="InputImage">Image to be converted</param>
        /// <param name="ConversionMethod">Algorithm used for the conversion</param>
        /// <returns>Returns Image Object</returns>
        public Image ConvertTo565(Image InputImage, ConversionAlgorithms ConversionMethod)
        {
            return null;
        }

        /// <summary>
        /// Writes the input image as a 565 bitmap into the output stream
        /// </summary>
        /// <param name="OutStream">Stream where the 565 bitmap is written</param>
        /// <param name="InputImage">Image to be converted into 565 bitmap format</param>
        public void ConvertTo565(Stream OutStream, Image InputImage)
        {
            // 66 bytes is the 14-byte file header, the 40-byte info header and the three 4-byte
            // colour masks written by WriteStdHeader; it is also the offset where pixel data starts.
            int headerSize = 66;

            WriteStdHeader(OutStream, InputImage, headerSize);

            Write565ImageDataManEncode(OutStream, InputImage);

        }

        /// <summary>
        /// Write the InputImage in 565 bitmap format to the file Specified by Filename
        /// </summary>
        /// <param name="InputImage">Input Image</param>
        /// <param name="Filename">Output Filename</param>
        /// <returns></returns>
        public bool ConvertTo565(Image InputImage, string Filename)
        {
            return false;
        }



        #region WriteHeaders

        /// <summary>
        /// Attempts to write Version 3 Header into the input stream of the 565 bitmap image.
        /// </summary>
        /// <param name="OutStream">Output stream where header information is being written</param>
        /// <param name="SourceImage">Source Image. This is required as 565 image is created from source image</param>
        /// <returns>-
        /// True: WriteHeader was successful 
        /// False: Write Header was not complete</returns>
        public bool WriteV3Header(Stream OutStream, Image SourceImage)
        {
            return false;
        }

        /// <summary>
        /// Attempts to write Version 4 Header into the input stream of the 565 bitmap image.
        /// </summary>
        /// <param name="OutStream">Output stream where header information is being written</param>
        /// <param name="SourceImage">Source Image. This is required as 565 image is created from source image</param>
        /// <returns>-
        /// True: WriteHeader was successful 
        /// False: Write Header was not complete</returns>
        public bool WriteV4Header(Stream OutStream, Image SourceImage)
        {
            return false;
        }

        /// <summary>
        /// Attempts to write Version 5 Header into the input stream of the 565 bitmap image.
        /// </summary>
        /// <param name="OutStream">Output stream where header information is being written</param>
        /// <param name="SourceImage">Source Image. This is required as 565 image is created from source image</param>
        /// <returns>-
        /// True: WriteHeader was successful 
        /// False: Write Header was not complete</returns>
        public bool WriteV5Header(Stream OutStream, Image SourceImage)
        {
            return false;
        }


        /// <summary>
        /// This method writes stdized Header to create a 565 Bitmap. This Header information is
        /// extracted via the HeaderSize of original 
        /// </summary>
        /// <param name="OutStream">Output stream where header information is being written</param>
        /// <param name="SourceImage">Source Image. This is required as 565 image is created from source image</param>
        /// <returns>
        /// True: WriteHeader was successful 
        /// False: Write Header was not complete
        /// </returns>
        public bool WriteStdHeader(Stream OutStream, Image SourceImage,int HeaderSize)
        {

            BinaryWriter bw = new BinaryWriter(OutStream);

            uint imageDataSize = 0;
            uint bmpFileSize = 0;
            // Two bytes per pixel with no row padding; rows of odd width are not a multiple of 4
            // bytes, as BMP expects.
            imageDataSize = (uint)((SourceImage.Width) * (SourceImage.Height) * 2);

            bmpFileSize = imageDataSize + (uint)HeaderSize;


            //Write Common Header Data

            //BM -> Windows 3.1x, 95, NT, ... etc
            //BA -> OS/2 struct Bitmap Array
            //CI -> OS/2 struct Color Icon 
            //CP -> OS/2 const Color Pointer
            //IC -> OS/2 struct Icon.
            //PT -> OS/2 Pointer 

            //Only BM files are written here.

            bw.Write((byte)66);//B
            bw.Write((byte)77);//M

            // File size equals header plus pixels, e.g. a 100x50 image gives 10000 + 66 = 10066.
            bw.Write((UInt32)bmpFileSize);//Size of the file (data + headers)


            //These two reserved fields should always be 0.
            bw.Write((UInt16)0);
            bw.Write((UInt16)0);


            //Offset in the BMP file, where Image Data starts
            bw.Write((UInt32)HeaderSize);

            //STANDARD HEADER DEFINITION (
            // Size                  - UInt32, 4byte 
            // INTEGER width         - signed, 4Byte          
            // INTEGER height        - signed, 4Byte 
            // UINT16 colour planes  - must be set to 1) , 2Byte 
            // UINT16 bitsperpixel   - 1,4,8,16,24,32,  2Byte
            // UINT32 compression    - 0,1,2,3 for operating on pixel data 4Byte
            // UINT32 Image Size 0(for uncompressed) 4byte, 4Byte 
            // UINT32 horizontal pixels per meter - signed. 4Byte
            // UINT32 Vertical pixels per meter - signed 4Byte 
            // UINT32 Colors used (0 - All colors from bitsperpixel)
            // UINT32 Important colors (0 - All Colors Important) 

            //Total Size of Standard Header - 40Byte 
            //Total size of v3Header        - 54Byte (Same as used in this algo, followed by
            //the 12 bytes of colour masks)
            //
            //For R5G6B5( 5 bit Red, 6 Bit Green , 5 bit Blue) with each pixel
            //as 16 bit data (2Bytes) 

            bw.Write((UInt32)40);

            // A positive height makes the rows bottom-up, the same order the library writes in
            // Write565ImageDataLibEncode.
            bw.Write((Int32)SourceImage.Width);

            bw.Write((Int32)SourceImage.Height);

            bw.Write((UInt16)1);

            bw.Write((UInt16)16);

            // Compression 3 is BI_BITFIELDS; the red, green and blue masks follow the 40-byte
            // header.
            bw.Write((UInt32)3);

            bw.Write((UInt32)(imageDataSize));

            bw.Write((UInt32)0);
            bw.Write((UInt32)0);

            bw.Write((UInt32)0);

            bw.Write((UInt32)0);

            // The RGB565 colour masks that BI_BITFIELDS asks for.
            bw.Write((UInt32)0xF800);
            bw.Write((UInt32)0x07E0);
            bw.Write((UInt32)0x001F);

            // Flushes before the image data writer uses the same stream; the writer is never
            // disposed, so the stream stays open.
            bw.Flush();

            return true;



        }

        #endregion WriteHeader

        #region WriteImageData

        /// <summary>
        /// THIS FUNCTION USES LIBRARY PROVIDED ENCODING CAPABILITY
        /// It retrieves generated BMP FILE As a Stream, and uses that 
        /// to store the image data.
        /// </summary>
        /// <param name="OutStream"></param>
        /// <param name="SourceImage"></param>
        /// <param name="ImageDataOffset"></param>
        /// <returns></returns>
        public bool Write565ImageDataLibEncode(Stream OutStream, Image SourceImage, int ImageDataOffset)
        {

            uint imageDataSize = 0;

            // Rows are written with no padding, as WriteStdHeader counts them.
            imageDataSize = (uint)((SourceImage.Width) * (SourceImage.Height) * 2);


            //To convert it into 565 format. We are creating an 
            //empty bitmap of 16 bit depth. The bmp will be
            //converted automatically. WE JUST ARE COPYING THE 
            //IMAGE DATA

            Bitmap b565 = new Bitmap(SourceImage.Width, SourceImage.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb565);

            //REALLY IMPORTANT TO SET THE RESOLUTION AS THIS IS THE ONLY PLACE
            //THIS DATA IS BEING KEPT ACROSS FUNCTIONS
            b565.SetResolution(SourceImage.HorizontalResolution, SourceImage.VerticalResolution);


            //COPY IMAGE TO THE BMP. Actual Conversion will be completed in the save
            //function.
            Graphics g = Graphics.FromImage(b565);
            // Drawing into a 16bpp RGB565 bitmap does the colour reduction.
            g.DrawImage(SourceImage, new Point(0, 0));
            g.Dispose();


            using (Stream b565StreamRead = new MemoryStream())
            {
                //IMAGE CONVERSION TO 565 BMT FORMAT WILL BE DONE HERE
                b565.Save(b565StreamRead, System.Drawing.Imaging.ImageFormat.Bmp);


                BinaryReader bmpReader = new BinaryReader(b565StreamRead);

                BinaryWriter bw = new BinaryWriter(OutStream);

                //Offset of Image Data in the newly converted 565 Format BMP 
                //form the library is at offset 10

                bmpReader.BaseStream.Position = 10;

                Int32 tempOffset = bmpReader.ReadInt32();

                //SET THE STREAM POINTER TO THE IMG DATA OFFSET
                b565StreamRead.Position = tempOffset;

                // The stream must be seekable, since the write position is set directly to the
                // data offset.
                OutStream.Position = ImageDataOffset;

                byte[] outArray = new byte[imageDataSize];

                // The library pads each row to a multiple of four bytes, so each row's pixel bytes
                // are read on their own and the padding is left out.
                int rowSize = SourceImage.Width * 2;
                int paddedRowSize = (rowSize + 3) & ~3;
                for (int row = 0; row < SourceImage.Height; row++)
                {
                    b565StreamRead.Position = tempOffset + row * paddedRowSize;
                    b565StreamRead.Read(outArray, row * rowSize, rowSize);
                }
                OutStream.Write(outArray, 0, (int)imageDataSize);

            }
            b565.Dispose();




            return true;

        }

        /// <summary>
        /// WRITING THE 565 IMAGE DATA WITHOUT THE HELP OF LIBRARY
        /// </summary>
        /// <param name="OutStream"></param>
        /// <param name="SourceImage"></param>
        /// <returns></returns>
        public bool Write565ImageDataManEncode(Stream OutStream, Image SourceImage)
        {
            Bitmap source = new Bitmap(SourceImage);
            BinaryWriter bw = new BinaryWriter(OutStream);

            // Rows bottom-up, as the positive height in the header says, with no row padding, as
            // WriteStdHeader counts the size. Each pixel is 5 bits red, 6 green and 5 blue, low
            // byte first.
            for (int y = source.Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    Color pixel = source.GetPixel(x, y);
                    bw.Write((UInt16)(((pixel.R & 0xF8) << 8) | ((pixel.G & 0xFC) << 3) | (pixel.B >> 3)));
                }
            }

            bw.Flush();
            source.Dispose();

            return true;
        }

        /// <summary>
        /// This function writes RGB Image data. This method gets selected if source image does not have 
        /// AT LEAST 5 Bit for Red and Blue and 6 BIT for GReen in the data.
        /// </summary>
        /// <param name="OutStream"></param>
        /// <param name="SourceImage"></param>
        /// <returns></returns>
        public bool WriteRGBImageData(Stream OutStream, Image SourceImage)
        {
            return false;
        }

        #endregion WriteImageData


        /// <summary>
        /// Loads the image and  reads it into a bitmap and returns the Image Object.
        /// </summary>
        /// <returns>Loaded Image file. Returns null of something goes wrong.</returns>
        public Image LoadImage()
        {
            Image LoadedImage = null;

            OpenFileDialog CurrentFile = new OpenFileDialog();
            CurrentFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            CurrentFile.Filter = "JPEG (*.jpeg)|*.jpeg|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|PNG (*.png)|*.png|GIF (*.gif)|*.gif|All Files (*.*)|*.*";
            CurrentFile.Title = "Read Image File";


            DialogResult result = DialogResult.None;


            result = CurrentFile.ShowDialog();

            if (result == DialogResult.OK)
            {
                try
                {
                    // Image.FromFile keeps the file locked while the image exists.
                    LoadedImage = (Bitmap)Image.FromFile(CurrentFile.FileName);
                }
                catch (Exception e)
                {
                    // On failure the message is shown and null is returned.
                    MessageBox.Show("Error Opening Image " + e.ToString());
                }
            }

            return LoadedImage;
        }


        #endregion PublicMethods

    }
}
