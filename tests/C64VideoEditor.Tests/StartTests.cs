using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace C64VideoEditor.Tests
{
    public class StartTests : FormFixture
    {
        [Fact]
        public void startLoadsDefaultProjectAsOneImage()
        {
            List<Form1.ImageInfo> images = form.imageInfo;
            Assert.Single(images);
            Assert.Single(images[0].frameList);
            Form1.ImageInfoParameters_JSON p = images[0].frameList[0].parameters;
            Assert.Equal(new Rectangle(0, 0, 319, 199), p.selectRegion);
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(Form1.c64RGBArray[i].R, p.paletteTargetColoursR[i]);
                Assert.Equal(Form1.c64RGBArray[i].B, p.paletteTargetColoursB[i]);
            }
            Assert.Equal("Image:1/1", get<Label>("imageNumber").Text);
            // The grid draws glyph ink light blue on dark blue: 160 is solid, 32 is blank.
            Bitmap grid = (Bitmap)get<PictureBox>("pictureBoxC64CharSet").Image;
            Assert.Equal(Form1.c64RGBArray[14].ToArgb(), grid.GetPixel(10, 10 * 32 + 10).ToArgb());
            Assert.Equal(Form1.c64RGBArray[6].ToArgb(), grid.GetPixel(10, 2 * 32 + 10).ToArgb());
        }

        [Fact]
        public void closingAboutEnablesMainForm()
        {
            call("aboutToolStripMenuItem2_Click", form, EventArgs.Empty);
            Assert.False(form.Enabled);
            Form about = Application.OpenForms["AboutForm"];
            Assert.Equal(form.Text, about.Controls[0].Text);
            about.Close();
            Application.DoEvents();
            Assert.True(form.Enabled);
        }

        [Fact]
        public void viewHelpWritesTheEmbeddedManual()
        {
            File.Delete("_tempHelp.pdf");
            call("manualToolStripMenuItem_Click", form, EventArgs.Empty);

            byte[] written = File.ReadAllBytes("_tempHelp.pdf");
            Assert.Equal("%PDF", Encoding.ASCII.GetString(written, 0, 4));
            using (Stream manual = typeof(Form1).Assembly.GetManifestResourceStream("C64VideoEditor.Resources.manual.pdf"))
            {
                Assert.Equal(manual.Length, written.Length);
            }
            File.Delete("_tempHelp.pdf");
        }
    }
}
