/*
 * Tests for the RGB565 BMP writer and reader and for the C array text used for pictures.
 * ConvertTo565 writes a 66-byte header, whose mask fields start at byte 54, followed by bottom-up
 * rows of two-byte pixels. ArrayToImage turns those bytes back into an image. A build that
 * contains an icon writes that byte array into pictures.c and declares it in pictures.h.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EmbedUIResEditor.DesignElements;
using MELRERO.VELLENO.ImageProcessing;
using Xunit;

namespace EmbedUIResEditor.Tests
{
    public class Image565Tests
    {
        [Fact]
        public void ConvertTo565WritesTheHeaderAndBottomUpRowsThatArrayToImageReadsBack()
        {
            Bitmap image = new Bitmap(3, 2);
            image.SetPixel(0, 0, Color.Red);
            image.SetPixel(1, 0, Color.Lime);
            image.SetPixel(2, 0, Color.Blue);
            image.SetPixel(0, 1, Color.White);
            image.SetPixel(1, 1, Color.Black);
            // Each channel here is one 565 step: 8 >> 3 = 1, 4 >> 2 = 1 and 8 >> 3 = 1. The pixel
            // packs to (1 << 11) | (1 << 5) | 1 = 0x0821.
            image.SetPixel(2, 1, Color.FromArgb(8, 4, 8));

            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                new Image565().ConvertTo565(stream, image);
                bytes = stream.ToArray();
            }

            // Size is the header plus 3 × 2 pixels at 2 bytes each: 66 + 12 = 78.
            Assert.Equal(66 + 12, bytes.Length);
            // Standard BMP header fields: the file size at offset 2, the pixel data offset at 10,
            // and the width and height at 18 and 22. A positive height marks bottom-up rows.
            Assert.Equal(66 + 12, BitConverter.ToInt32(bytes, 2));
            Assert.Equal(66, BitConverter.ToInt32(bytes, 10));
            Assert.Equal(3, BitConverter.ToInt32(bytes, 18));
            Assert.Equal(2, BitConverter.ToInt32(bytes, 22));
            // The RGB565 masks follow the 54 header bytes.
            Assert.Equal(new uint[] { 0xF800, 0x07E0, 0x001F }, new[] { 54, 58, 62 }.Select(i => BitConverter.ToUInt32(bytes, i)));
            // The bottom row comes first, low byte first.
            Assert.Equal(new ushort[] { 0xFFFF, 0x0000, 0x0821, 0xF800, 0x07E0, 0x001F },
                new[] { 66, 68, 70, 72, 74, 76 }.Select(i => BitConverter.ToUInt16(bytes, i)));
            // Red, 0xF800, is stored little-endian as 0x00 then 0xF8.
            Assert.Equal(0x00, bytes[72]);
            Assert.Equal(0xF8, bytes[73]);

            // Reading back restores the top-down orientation and the original colours. The
            // single-step colour also comes through exactly.
            Bitmap back = (Bitmap)new Image565().ArrayToImage(bytes);
            Assert.Equal(new Size(3, 2), back.Size);
            Assert.Equal(Color.Red.ToArgb(), back.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), back.GetPixel(2, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), back.GetPixel(0, 1).ToArgb());
            Assert.Equal(Color.FromArgb(8, 4, 8).ToArgb(), back.GetPixel(2, 1).ToArgb());

            // The C array text reads back to the same bytes.
            ArrayText<byte> text = new ArrayText<byte>();
            Assert.Equal(bytes, text.StringToArray(text.ArrayToString(bytes)));

            // A BMP reader takes the colours from the masks.
            Bitmap pair = new Bitmap(2, 1);
            pair.SetPixel(0, 0, Color.Red);
            pair.SetPixel(1, 0, Color.Blue);
            using (MemoryStream stream = new MemoryStream())
            {
                new Image565().ConvertTo565(stream, pair);
                stream.Position = 0;
                // The standard System.Drawing Bitmap loader reads the file too.
                Bitmap read = new Bitmap(stream);
                Assert.Equal(Color.Red.ToArgb(), read.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), read.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void BuildWithAnIconDeclaresAndDefinesItsImageWithTheSameByteCount()
        {
            MainForm form = TestApp.MainForm;
            form.NewProject(TestApp.ProjectFile("Icons"), new Size(320, 240));
            // The icon is dropped on the home screen of a new project and sized to 5 by 3.
            DesignIcon icon = (DesignIcon)DesignScreen.HomeScreen.DropNewControl(TestApp.Template<DesignIcon>(), new Point(4, 4), false);
            icon.Size = new Size(5, 3);

            Assert.True(form.BuildProject());

            string header = File.ReadAllText(Path.Combine(form.Project.OutputFolder, "pictures.h"));
            string source = File.ReadAllText(Path.Combine(form.Project.OutputFolder, "pictures.c"));
            // The array length is 66 + 5 × 3 × 2 = 96. The extern declaration and the definition
            // have to agree on it.
            string count = (66 + 5 * 3 * 2).ToString();
            Assert.Contains("extern const unsigned char " + icon.ElementName + "_Image[" + count + "];", header);
            Assert.Contains("const unsigned char " + icon.ElementName + "_Image[" + count + "]=", source);
            // The count of lowercase hex bytes in pictures.c equals that length, so the array
            // holds only this image's bytes.
            Assert.Equal(66 + 5 * 3 * 2, Regex.Matches(source, "0x[0-9a-f]{2}").Count);
            form.CloseProject();
        }
    }
}
