/*
 * Checks the state the form is in straight after the fixture starts it. Other tests add a frame,
 * run the flashing colour buttons through the message loop, open the about box and write the
 * embedded manual.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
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
            // The default selection is stored as 319 by 199.
            Assert.Equal(new Rectangle(0, 0, 319, 199), p.selectRegion);
            // All 16 palette targets start as the C64 palette's own red and blue values.
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(Form1.c64RGBArray[i].R, p.paletteTargetColoursR[i]);
                Assert.Equal(Form1.c64RGBArray[i].B, p.paletteTargetColoursB[i]);
            }
            Assert.Equal("Image:1/1", get<Label>("imageNumber").Text);
            // The grid draws glyph ink light blue on dark blue: 160 is solid, 32 is blank.
            Bitmap grid = (Bitmap)get<PictureBox>("pictureBoxC64CharSet").Image;
            // With 16 characters per row and rows 32 pixels tall, code 160 sits in row 160/16 =
            // 10, so y = 330 falls inside it. Code 32 sits in row 2, at y = 74.
            Assert.Equal(Form1.c64RGBArray[14].ToArgb(), grid.GetPixel(10, 10 * 32 + 10).ToArgb());
            Assert.Equal(Form1.c64RGBArray[6].ToArgb(), grid.GetPixel(10, 2 * 32 + 10).ToArgb());
        }

        [Fact]
        public void addFrameStraightAfterStartCopiesTheConvertedSample()
        {
            call("addFrameToolStripMenuItem_Click", form, EventArgs.Empty);

            List<Form1.ImageInfoFrame> frames = form.imageInfo[0].frameList;
            Assert.Equal(2, frames.Count);
            Assert.Equal("Frame:2/2", get<Label>("frameInfo").Text);
            Assert.NotNull(frames[1].charScreenImage);
            // The new frame copies the first frame's parameters and already has a character screen
            // image.
            Assert.Equal(frames[0].parameters.brightness, frames[1].parameters.brightness);
        }

        [Fact]
        public void flashingButtonsChangeOnTheUIThreadAndStopBlack()
        {
            Button target = get<Button[]>("colorCheckButtons")[2];
            Button remap = get<Button[]>("colorRemapButtons")[3];
            Button c64 = get<Button>("selectedC64ColourButton");
            // Clicking a target button and a remap button starts three buttons flashing, which the
            // lambda reads back.
            call("selectRGB", target, mouse(MouseButtons.Left, 1, 1));
            call("selectRemapColour", remap, mouse(MouseButtons.Left, 1, 1));
            Func<Color[]> shown = () => new[] { target.FlatAppearance.BorderColor, remap.FlatAppearance.BorderColor, c64.BackColor };
            Color[] before = shown();

            // Without the UI thread taking messages, no flashing step reaches the buttons.
            Thread.Sleep(500);
            Assert.Equal(before, shown());
            Stopwatch watch = Stopwatch.StartNew();
            // Messages are pumped until all three colours have changed, giving up after five
            // seconds.
            while (shown()[0] == before[0] || shown()[1] == before[1] || shown()[2] == before[2])
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "the buttons did not flash");
                Application.DoEvents();
            }

            // A second click on each button, followed by half a second of pumped messages, must
            // leave both borders black.
            call("selectRGB", target, mouse(MouseButtons.Left, 1, 1));
            call("selectRemapColour", remap, mouse(MouseButtons.Left, 1, 1));
            for (watch.Restart(); watch.ElapsedMilliseconds < 500; )
            {
                Application.DoEvents();
            }
            Assert.Equal(Color.Black, target.FlatAppearance.BorderColor);
            Assert.Equal(Color.Black, remap.FlatAppearance.BorderColor);
        }

        [Fact]
        public void closingAboutEnablesMainForm()
        {
            call("aboutToolStripMenuItem2_Click", form, EventArgs.Empty);
            // The main form stays disabled while the about box is open, and the about box shows
            // the main form's title in its first control.
            Assert.False(form.Enabled);
            Form about = Application.OpenForms["AboutForm"];
            Assert.Equal(form.Text, about.Controls[0].Text);
            about.Close();
            // Closing only takes effect once the close messages are processed, which re-enables
            // the main form.
            Application.DoEvents();
            Assert.True(form.Enabled);
        }

        [Fact]
        public void viewHelpWritesTheEmbeddedManual()
        {
            // The file is deleted first, so the read below proves the handler wrote it, in the
            // working directory.
            File.Delete("_tempHelp.pdf");
            call("manualToolStripMenuItem_Click", form, EventArgs.Empty);

            byte[] written = File.ReadAllBytes("_tempHelp.pdf");
            // The file must start with the PDF header and match the embedded resource's length.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(written, 0, 4));
            using (Stream manual = typeof(Form1).Assembly.GetManifestResourceStream("C64VideoEditor.Resources.manual.pdf"))
            {
                Assert.Equal(manual.Length, written.Length);
            }
            File.Delete("_tempHelp.pdf");
        }
    }
}
