/*
 * Drives the editor form through its private menu, button and scroll handlers, using the shared
 * fixture's form, temp folder and helpers, to add, visit and delete frames and images. It also
 * saves and reopens projects as JSON and checks the result. After openPicture the picture sits at
 * image index 1, behind the image loaded at start-up, which is why most checks read imageInfo[1].
 */
using System;
using System.IO;
using System.Drawing;
using System.Text.Json;
using System.Windows.Forms;
using Xunit;

namespace C64VideoEditor.Tests
{
    public class FramesAndProjectTests : FormFixture
    {
        [Fact]
        public void framesAreAddedVisitedAndDeleted()
        {
            openPicture(320, 200, new Rectangle(0, 0, 80, 48), white);
            // Adding a frame also selects it, so the label reads 2/2 and the typed offset below
            // goes to the new frame.
            call("addFrameToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(2, form.imageInfo[1].frameList.Count);
            Assert.Equal("Frame:2/2", get<Label>("frameInfo").Text);
            // Typing "05" sets the new frame's xDisplayOffset, and pump lets the form handle the
            // text change before the frame is switched.
            get<MaskedTextBox>("maskedTextBox1").Text = "05";
            pump();

            ScrollBar frames = get<HScrollBar>("frameSelectScrollBar");
            // The bar and the event both point at value 0, so the handler selects the first frame
            // whichever of the two it reads.
            frames.Value = 0;
            call("frameSelect_Scroll", frames, new ScrollEventArgs(ScrollEventType.ThumbPosition, 1, 0));
            Assert.Equal(0, Form1.editingParamIndex);
            Assert.Equal("Frame:1/2", get<Label>("frameInfo").Text);
            // Offsets belong to each frame: frame 1 keeps 0, shown as "0" without the leading
            // zero, while frame 2 keeps the 5 typed earlier.
            Assert.Equal(0u, current.xDisplayOffset);
            Assert.Equal("0", get<MaskedTextBox>("maskedTextBox1").Text);
            Assert.Equal(5u, form.imageInfo[1].frameList[1].parameters.xDisplayOffset);

            // Deleting the selected first frame makes the remaining frame, with offset 5, the
            // current one.
            call("deleteCurrentFrameToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Single(form.imageInfo[1].frameList);
            Assert.Equal(5u, current.xDisplayOffset);
            // With only one frame left, the delete button leaves the list at one entry.
            call("buttonDeleteFrame_Click", form, EventArgs.Empty);
            Assert.Single(form.imageInfo[1].frameList);
        }

        [Fact]
        public void imagesAreAddedVisitedAndDeleted()
        {
            string picture = openPicture(320, 200, new Rectangle(0, 0, 320, 200), white);
            // The path is given to the handler's file dialog, so a third image is added after the
            // opened picture.
            callWithDialog(openPictureFile(), "addImageToolStripMenuItem_Click_1", form, EventArgs.Empty);
            Assert.Equal(3, form.imageInfo.Count);
            Assert.Equal("Image:3/3", get<Label>("imageNumber").Text);

            // The event moves from index 2 to index 1, and the label counts from one, so it shows
            // 2/3.
            call("imageSelectScroll", get<HScrollBar>("imageSelectScrollBar"), new ScrollEventArgs(ScrollEventType.ThumbPosition, 2, 1));
            Assert.Equal(1, form.editingImageIndex);
            Assert.Equal("Image:2/3", get<Label>("imageNumber").Text);
            Assert.Same(form.imageInfo[1].image, get<PictureBox>("selectImagePictureBox").Image);

            // The index stays at 1, which now holds other.png, the former third image.
            call("deleteCurrentImageToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(2, form.imageInfo.Count);
            Assert.Equal(1, form.editingImageIndex);
            Assert.EndsWith("other.png", form.imageInfo[1].filename);

            // With the last image deleted the controls go on, and the next image takes the
            // palette mode picked meanwhile.
            call("deleteCurrentImageToolStripMenuItem_Click", form, EventArgs.Empty);
            // Removing every image sets imageInfo to null rather than leaving an empty list.
            call("deleteCurrentImageToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Null(form.imageInfo);
            // With no images loaded, these handlers and the PRG export still run, and the test
            // pins one byte of the written file.
            call("button1_Click", form, EventArgs.Empty);
            Assert.False(form.charsetList[1][160].enabled);
            call("button2_Click", form, EventArgs.Empty);
            get<CheckBox>("checkBoxSingleColour").Checked = true;
            get<CheckBox>("checkBoxRGBToHSV").Checked = false;
            get<TextBox>("textBoxRedChannel").Text = "0.5";
            call("trackBarBrightness_Scroll", form, EventArgs.Empty);
            call("frameSelect_Scroll", form, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0, 0));
            callWithDialog(Path.Combine(folder, "empty.prg"), "exportAsC64PRGToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(21, File.ReadAllBytes(Path.Combine(folder, "empty.prg"))[0x2C]);

            // A picture opened into the empty list and deleted at once leaves its conversion
            // matching colours with no images.
            form.loadImageFileFromDiskOrEmbedded(picture, true);
            form.deleteCurrentImage();
            pump();
            Assert.Null(form.imageInfo);
            call("experimentalPLUS4PaletteToggleToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.True(form.usePlus4Palette);
            // A key press in type mode with no image loaded must not throw.
            get<RadioButton>("typeButton").Checked = true;
            key(Keys.A);

            // An image opened after the palette toggle picks up the Plus/4 setting.
            callWithDialog(openPictureFile(), "menu_openImageFile_Click", form, EventArgs.Empty);
            Assert.True(form.imageInfo[0].usePlus4Palette);
        }

        /// <summary>
        /// Writes a blank 64 by 64 bitmap to other.png in the fixture folder, replacing it on each
        /// call, and returns the path for a file dialog.
        /// </summary>
        private string openPictureFile()
        {
            string path = Path.Combine(folder, "other.png");
            using (Bitmap bm = new Bitmap(64, 64))
            {
                bm.Save(path);
            }
            return path;
        }

        [Fact]
        public void savedProjectReopensWithItsImagesFramesAndSettings()
        {
            string picture = openPicture(320, 200, new Rectangle(0, 0, 80, 48), white);
            call("addFrameToolStripMenuItem_Click", form, EventArgs.Empty);
            get<MaskedTextBox>("maskedTextBox1").Text = "05";
            pump();
            string project = Path.Combine(folder, "saved.prj");

            // The project goes to saved.prj through the save handler's dialog.
            callWithDialog(project, "projectToolStripMenuItem_Click", form, EventArgs.Empty);

            // There are three entries for the three frames: the start-up image, whose path is
            // empty, and two for the picture, each with its own offset.
            JsonElement entries = JsonDocument.Parse(File.ReadAllText(project)).RootElement.GetProperty("imageInfoList");
            Assert.Equal(3, entries.GetArrayLength());
            Assert.Equal("", entries[0].GetProperty("imageFilePath").GetString());
            Assert.Equal(picture, entries[2].GetProperty("imageFilePath").GetString());
            Assert.Equal(0, entries[1].GetProperty("xDisplayOffset").GetInt32());
            Assert.Equal(5, entries[2].GetProperty("xDisplayOffset").GetInt32());

            // An image is deleted first, so the counts below must come from the file and not from
            // the form's state.
            call("deleteCurrentImageToolStripMenuItem_Click", form, EventArgs.Empty);
            callWithDialog(project, "openProjectToolStripMenuItem_Click", form, EventArgs.Empty);

            Assert.Equal(2, form.imageInfo.Count);
            Assert.Equal(2, form.imageInfo[1].frameList.Count);
            Assert.Equal(0u, form.imageInfo[1].frameList[0].parameters.xDisplayOffset);
            Assert.Equal(5u, form.imageInfo[1].frameList[1].parameters.xDisplayOffset);
            // Character codes of the second frame's cells survive the save and reload.
            Assert.Equal(160, form.imageInfo[1].frameList[1].parameters.charIndexArray[7][2]);
            Assert.Equal(32, form.imageInfo[1].frameList[1].parameters.charIndexArray[2][2]);
        }

        [Fact]
        public void openedProjectSetsTheColoursTheExportsWrite()
        {
            string project = Path.Combine(folder, "colours.prj");
            // The hand-written project holds one entry with background index 6 and border index
            // 14, and its palette targets are given as base64 text.
            File.WriteAllText(project, "{\"version\":\"1.00\",\"platform\":\"C64\",\"imageInfoList\":[{\"imageFilePath\":\"\",\"weightR\":1,\"weightG\":1,\"weightB\":1,"
                + "\"weightBrightness\":1,\"brightness\":0.49,\"selectRegion\":{\"X\":0,\"Y\":0,\"Width\":319,\"Height\":199},"
                + "\"backgroundColorIndex\":6,\"borderColorIndex\":14,\"paletteTargetColoursR\":\"AAAAAAAAAAAAAAAAAAAAAA==\","
                + "\"paletteTargetColoursG\":\"AAAAAAAAAAAAAAAAAAAAAA==\",\"paletteTargetColoursB\":\"AAAAAAAAAAAAAAAAAAAAAA==\"}]}");

            callWithDialog(project, "openProjectToolStripMenuItem_Click", form, EventArgs.Empty);

            // Each colour button keeps its palette index in Tag.
            Assert.Equal(6, get<Button>("buttonBackgroundColour").Tag);
            Assert.Equal(14, get<Button>("buttonBorder").Tag);
            // The second line of the PETSCII C export lists the border index, then the background
            // index.
            Assert.Equal("14,6,", form.createPETSCII_C().Split('\n')[1]);
        }
    }
}
