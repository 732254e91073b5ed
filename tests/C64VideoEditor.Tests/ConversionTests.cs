/*
 * Drives Form1's conversion of an opened picture to a 40 by 25 character screen through its real
 * handlers, and checks the results in the editing frame's parameters. Each test opens a picture
 * built by openPicture and changes one setting the way the user does, by typing, ticking or
 * clicking. It lets pump wait for the conversion, then asserts on charIndexArray and
 * charColorIndexArray, both indexed column first, then row. Screen code 32 marks a cell left
 * empty, and 160 is what fully white cells become in these pictures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace C64VideoEditor.Tests
{
    public class ConversionTests : FormFixture
    {
        [Fact]
        public void openImageFitsPictureAndConvertsItsCells()
        {
            // 640x400 is fitted by half: white covers cells 0-9 x 0-5, red cells 20-39 x 13-24.
            openPicture(640, 400, new Rectangle(0, 0, 160, 100), white, new Rectangle(320, 200, 320, 200), red);

            // The form holds one image entry before the picture is opened, so the opened picture
            // is index 1 and the label counts it as 2 of 2.
            Assert.Equal(2, form.imageInfo.Count);
            Assert.Equal("Image:2/2", get<Label>("imageNumber").Text);
            Assert.Equal(new Size(320, 200), form.imageInfo[1].image.Size);
            // Cell 2,2 lies inside the white area and takes colour 1, cell 30,20 lies inside the
            // red area and takes colour 2 with some glyph other than 32, and cell 30,5 is black
            // and stays 32.
            Assert.Equal(160, current.charIndexArray[2][2]);
            Assert.Equal(1, current.charColorIndexArray[2][2]);
            Assert.NotEqual(32, current.charIndexArray[30][20]);
            Assert.Equal(2, current.charColorIndexArray[30][20]);
            Assert.Equal(32, current.charIndexArray[30][5]);
            Assert.NotNull(get<PictureBox>("CharScreenPicture").Image);
        }

        [Fact]
        public void tallPictureIsFittedToHeightAndPaddedWithGreyOfItsCorner()
        {
            // 200x400 is fitted by half to 100x200: green covers cells 3-9 x 6-18.
            Color lightGrey = Color.FromArgb(178, 178, 178);
            Color lightGreen = Color.FromArgb(152, 255, 152);
            openPicture(200, 400, new Rectangle(0, 0, 200, 400), lightGrey, new Rectangle(50, 100, 100, 200), lightGreen);

            // Pixel 50,100 falls inside the halved green, 25-74 x 50-149, so the fitted picture
            // sits at the left edge and grey pixel 250,100 is padding to its right.
            Assert.Equal(lightGreen.ToArgb(), ((Bitmap)form.imageInfo[1].image).GetPixel(50, 100).ToArgb());
            Assert.Equal(lightGrey.ToArgb(), ((Bitmap)form.imageInfo[1].image).GetPixel(250, 100).ToArgb());
            // The green cells match colour 13 and the padded cells colour 15.
            Assert.Equal(13, current.charColorIndexArray[5][10]);
            Assert.Equal(15, current.charColorIndexArray[30][10]);
        }

        [Fact]
        public void selectingRegionConvertsThatRegionScaled()
        {
            openPicture(320, 200, new Rectangle(0, 0, 160, 200), white);
            Assert.Equal(32, current.charIndexArray[35][10]);

            PictureBox box = get<PictureBox>("selectImagePictureBox");
            call("selectImagePictureBox_MouseDown", box, mouse(MouseButtons.Left, 0, 0));
            call("selectImagePictureBox_MouseMove", box, mouse(MouseButtons.Left, 160, 200));
            call("selectImagePictureBox_MouseUp", box, mouse(MouseButtons.Left, 160, 200));

            // The mouse coordinates serve as picture coordinates here, so dragging from 0,0 to
            // 160,200 selects the left half.
            Assert.Equal(new Rectangle(0, 0, 160, 200), current.selectRegion);
            // The selected half is scaled up to fill the frame, so its white now reaches x = 300,
            // and cell 35,10, black before, converts to 160.
            Assert.Equal(white.ToArgb(), ((Bitmap)form.imageInfo[1].frameList[0].selectedImage).GetPixel(300, 100).ToArgb());
            Assert.Equal(160, current.charIndexArray[35][10]);
        }

        [Fact]
        public void dragPastThePictureEdgeStaysInsideIt()
        {
            openPicture(320, 200);
            PictureBox box = get<PictureBox>("selectImagePictureBox");
            call("selectImagePictureBox_MouseDown", box, mouse(MouseButtons.Left, 300, 100));
            call("selectImagePictureBox_MouseMove", box, mouse(MouseButtons.Left, 330, 230));

            // The move to 330,230 is clamped to the 320x200 picture, leaving 320 - 300 = 20 by 200
            // - 100 = 100 from the press point.
            Assert.Equal(new Rectangle(300, 100, 20, 100), current.selectRegion);
        }

        [Fact]
        public void aliasChangesTheGlyphMatchedToALoneDot()
        {
            // The 2x2 white dot at 83,83 lies inside cell 10,10 (83 / 8 = 10), whose match the
            // alias amount changes.
            openPicture(320, 200, new Rectangle(83, 83, 2, 2), white);
            TextBox alias = get<TextBox>("textBox1");
            alias.Text = "0";
            // Setting Text does not apply the value here; the KeyUp handler is called after each
            // change to take it in.
            call("textBox1_KeyUp", alias, new KeyEventArgs(Keys.D0));
            int sharp = current.charIndexArray[10][10];

            alias.Text = "1.7";
            call("textBox1_KeyUp", alias, new KeyEventArgs(Keys.D7));

            Assert.Equal(10000, get<TrackBar>("trackBar2").Value);
            Assert.Equal(1.7f, current.antialiasAmount);
            Assert.NotEqual(sharp, current.charIndexArray[10][10]);
        }

        [Fact]
        public void brightnessIsStoredSquaredAndZeroLeavesEveryCellEmpty()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), white);
            TextBox brightness = get<TextBox>("textBox2");
            brightness.Text = "0.5";
            call("textBox2_KeyUp", brightness, new KeyEventArgs(Keys.D5));
            // The typed brightness is stored squared, 0.5 * 0.5 = 0.25, while the track bar takes
            // the typed value times 10000, here 5000.
            Assert.Equal(0.25f, current.brightness);
            Assert.Equal(5000, get<TrackBar>("trackBarBrightness").Value);
            Assert.Equal(160, current.charIndexArray[20][12]);

            // In greyscale a cell's white, doubled at brightness 1.25, stays at 255.
            SingleChar cell = new SingleChar(0);
            cell.storeMonochromeDataAndCalculateBrightnessFromC64RGB(true, form.imageInfo[1], 20, 12, false, 0f, Color.Black, 1.25f);
            Assert.Equal(255, cell.greyScaleData[0, 0]);

            get<TrackBar>("trackBarBrightness").Value = 0;
            // Setting Value does not raise Scroll, so the handler is called by hand; brightness 0
            // then leaves cell 20,12 empty.
            call("trackBarBrightness_Scroll", form, EventArgs.Empty);

            Assert.Equal(0f, current.brightness);
            Assert.Equal(32, current.charIndexArray[20][12]);
        }

        [Fact]
        public void colourWeightsScaleTheChannelsBeforeMatching()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), Color.FromArgb(255, 0, 0));
            Assert.NotEqual(32, current.charIndexArray[20][12]);

            get<TextBox>("textBoxRedChannel").Text = "0";
            // No KeyUp call is needed here: pump alone applies the red weight, so this box acts on
            // its text change.
            pump();
            Assert.Equal(0f, current.weightR);
            // Pure red with its red channel weighted 0 leaves nothing to match, so the cell is
            // empty.
            Assert.Equal(32, current.charIndexArray[20][12]);

            get<TextBox>("textBoxRedChannel").Text = "1";
            TextBox weight = get<TextBox>("textBox3");
            weight.Text = "3";
            call("textBox3_KeyUp", weight, new KeyEventArgs(Keys.D3));
            Assert.Equal(2f, current.weightBrightness);
            Assert.Equal(10000, get<TrackBar>("trackBarBright2").Value);

            get<TrackBar>("trackBarBright2").Value = 0;
            // As with brightness, Scroll is called by hand; a brightness weight of 0 empties the
            // red cell again even though the red channel weight is back at 1.
            call("trackBarBright2_Scroll", get<TrackBar>("trackBarBright2"), EventArgs.Empty);
            Assert.Equal(32, current.charIndexArray[20][12]);
        }

        [Fact]
        public void rgbToHsvChoosesTheColourDistance()
        {
            openPicture(320, 200);
            Color darkRed = Color.FromArgb(128, 0, 0);
            // Dark red 128,0,0 matches colour 8 while HSV distance is on, as it is after opening,
            // and colour 9 once plain RGB distance is used.
            Assert.Equal(8, form.findClosestColour(darkRed));

            get<CheckBox>("checkBoxRGBToHSV").Checked = false;
            pump();

            Assert.False(current.HSVToRGBFlag);
            Assert.Equal(9, form.findClosestColour(darkRed));
            Assert.Equal(0, form.findClosestColour(Color.FromArgb(29, 29, 29)));
        }

        [Fact]
        public void singleColourPaintsEveryCellInTheChosenColour()
        {
            openPicture(320, 200, new Rectangle(0, 0, 160, 200), white, new Rectangle(160, 0, 160, 200), red);
            // Adding a frame brings the frame count to 2, which the scroll check at the end relies
            // on.
            call("addFrameToolStripMenuItem_Click", form, EventArgs.Empty);
            // The colour picked here is the one single-colour mode then puts on every cell, white
            // and red alike.
            call("selectC64Colour", get<Button[]>("colorButtons")[5], mouse(MouseButtons.Left, 1, 1));

            get<CheckBox>("checkBoxSingleColour").Checked = true;
            pump();

            Assert.True(current.singleColourEnabled);
            Assert.Equal(5, current.charColorIndexArray[5][5]);
            Assert.Equal(5, current.charColorIndexArray[35][20]);

            // The frame scroll bar still takes the user's scroll afterwards.
            ScrollBar frames = get<HScrollBar>("frameSelectScrollBar");
            frames.Value = 0;
            // Both the bar's Value and the event's new value are 0, so the handler lands on the
            // first of the two frames whichever it reads.
            call("frameSelect_Scroll", frames, new ScrollEventArgs(ScrollEventType.ThumbPosition, 1, 0));
            Assert.Equal("Frame:1/2", get<Label>("frameInfo").Text);
        }

        [Fact]
        public void lowerCaseSwitchesTheCharacterSet()
        {
            openPicture(320, 200);
            // The grid picture is kept so the test can show that switching the set draws a new
            // image.
            Image upperGrid = get<PictureBox>("pictureBoxC64CharSet").Image;

            get<CheckBox>("charsetCheckbox").Checked = true;
            pump();

            Assert.True(current.useLowerCaseFlag);
            Assert.Same(form.c64charset_lowercase, form.c64CharSet);
            Assert.NotSame(upperGrid, get<PictureBox>("pictureBoxC64CharSet").Image);
        }

        [Fact]
        public void offsetsShiftTheScreenAndIgnoreValuesPastIt()
        {
            // White covers cells 0-9 x 0-5 before any offset.
            openPicture(320, 200, new Rectangle(0, 0, 80, 48), white);
            get<MaskedTextBox>("maskedTextBox1").Text = "05";
            get<MaskedTextBox>("maskedTextBox2").Text = "02";
            pump();

            // Offsets of 5 columns and 2 rows move the picture right and down, so white now covers
            // cells 5-14 x 2-7: cell 2,2 is empty and cell 12,6 is white.
            Assert.Equal(32, current.charIndexArray[2][2]);
            Assert.Equal(160, current.charIndexArray[12][6]);

            get<MaskedTextBox>("maskedTextBox1").Text = "45";
            pump();
            // 45 lies past the 40 columns, so the x offset keeps its 5.
            Assert.Equal(5u, current.xDisplayOffset);
        }

        [Fact]
        public void backgroundColourCellsCountAsEmpty()
        {
            openPicture(320, 200, new Rectangle(0, 0, 160, 200), red);
            Assert.NotEqual(32, current.charIndexArray[5][5]);

            call("buttonBackgroundColour_Click", form, EventArgs.Empty);
            // The background button arms the colour picker, so the next colour button sets the
            // background instead of the drawing colour; choosing 2, the colour red matches, turns
            // the red cells empty.
            call("selectC64Colour", get<Button[]>("colorButtons")[2], mouse(MouseButtons.Left, 1, 1));

            Assert.Equal(2, current.backgroundColorIndex);
            Assert.Equal(2, get<Button>("buttonBackgroundColour").Tag);
            Assert.Equal(32, current.charIndexArray[5][5]);
        }

        [Fact]
        public void paletteTargetsTakeAColourFromTheImageOrTheC64Colours()
        {
            Color brick = Color.FromArgb(200, 100, 50);
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), brick);
            // Pixel 0,0 gets no dither error from its neighbours, so it shows the match itself.
            Assert.Equal(8, get<int[,]>("c64ColorIndexArray")[0, 0]);

            Button[] targets = get<Button[]>("colorCheckButtons");
            call("selectRGB", targets[5], mouse(MouseButtons.Left, 1, 1));
            // With target 5 armed, a press on the picture at 100,100 takes that pixel's colour,
            // the brick, into the target.
            call("SelectedAreaMouseDown", form, mouse(MouseButtons.Left, 100, 100));

            Assert.Equal(brick.ToArgb(), targets[5].BackColor.ToArgb());
            Assert.Equal(brick.R, current.paletteTargetColoursR[5]);
            // Once target 5 holds the brick colour, pixel 0,0 maps to 5 instead of 8.
            Assert.Equal(5, get<int[,]>("c64ColorIndexArray")[0, 0]);

            call("selectRGB", targets[3], mouse(MouseButtons.Left, 1, 1));
            // With target 3 armed, a C64 colour button fills it with that palette entry instead of
            // an image colour.
            call("selectC64Colour", get<Button[]>("colorButtons")[7], mouse(MouseButtons.Left, 1, 1));
            Assert.Equal(Form1.c64RGBArray[7].ToArgb(), targets[3].BackColor.ToArgb());
            Assert.Equal(Form1.c64RGBArray[7].G, current.paletteTargetColoursG[3]);
        }

        [Fact]
        public void rightClickDisablesAColourUntilTheNextRightClick()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), red);
            Button redButton = get<Button[]>("colorButtons")[2];

            // A right click switches colour 2 off and marks its button X; dithering again then
            // converts the red picture to some other colour.
            call("selectC64Colour_CheckForDisable", redButton, mouse(MouseButtons.Right, 1, 1));
            call("buttonDither_Click", form, EventArgs.Empty);
            Assert.Equal("X", redButton.Text);
            Assert.NotEqual(2, current.charColorIndexArray[10][10]);

            // The right click on palette target 2 switches colour 2 back on, restoring its button
            // label and the red match.
            call("selectRGB_CheckForDisableColour", get<Button[]>("colorCheckButtons")[2], mouse(MouseButtons.Right, 1, 1));
            call("buttonDither_Click", form, EventArgs.Empty);
            Assert.Equal("2", redButton.Text);
            Assert.Equal(2, current.charColorIndexArray[10][10]);
        }

        [Fact]
        public void remapChangesAColourInItsFrameUntilReset()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), red);
            Button[] remap = get<Button[]>("colorRemapButtons");

            // The first click picks the colour to replace, 2, and the second its replacement, 5;
            // the frame converts again with it.
            call("selectRemapColour", remap[2], mouse(MouseButtons.Left, 1, 1));
            call("selectRemapColour", remap[5], mouse(MouseButtons.Left, 1, 1));
            Assert.Equal(5, current.colorRemapIndexArray[2]);
            Assert.Equal(5, current.charColorIndexArray[10][10]);

            // button4_Click_1 puts entry 2 back to 2 and the cell returns to the red match.
            call("button4_Click_1", form, EventArgs.Empty);
            Assert.Equal(2, current.colorRemapIndexArray[2]);
            Assert.Equal(2, current.charColorIndexArray[10][10]);

            // A new frame starts without the remap and converts without it.
            call("selectRemapColour", remap[2], mouse(MouseButtons.Left, 1, 1));
            call("selectRemapColour", remap[5], mouse(MouseButtons.Left, 1, 1));
            // The remap is set on the old frame just before adding one; current then reads the new
            // frame, whose entry 2 is still 2.
            call("addFrameToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(2, current.colorRemapIndexArray[2]);
            Assert.Equal(2, current.charColorIndexArray[10][10]);
        }

        [Fact]
        public void disabledCharactersAreNotMatched()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), white);
            PictureBox grid = get<PictureBox>("pictureBoxC64CharSet");
            get<RadioButton>("radioButtonEnableChar").Checked = true;
            // The grid has 16 characters to a row, so one cell is Width / 16 pixels, and the press
            // at column 0, row 10 hits character 10 * 16 + 0 = 160.
            int cell = grid.Width / 16;

            call("c64Charset_MouseDown", grid, mouse(MouseButtons.Left, 0 * cell + 2, 10 * cell + 2));
            call("buttonDither_Click", form, EventArgs.Empty);
            // With 160 disabled, the white cell that matched 160 before now matches 224;
            // button1_Click then leaves it on 0, and button2_Click puts it back on 160.
            Assert.False(form.charsetList[1][160].enabled);
            Assert.Equal(224, current.charIndexArray[10][10]);

            call("button1_Click", form, EventArgs.Empty);
            Assert.Equal(0, current.charIndexArray[10][10]);

            call("button2_Click", form, EventArgs.Empty);
            Assert.Equal(160, current.charIndexArray[10][10]);
        }

        [Fact]
        public void plus4PaletteConvertsToTedHuesAndExportsLuminanceAndHue()
        {
            openPicture(320, 200, new Rectangle(0, 0, 320, 200), Color.FromArgb(0, 200, 0));

            call("experimentalPLUS4PaletteToggleToolStripMenuItem_Click", form, EventArgs.Empty);

            Assert.True(form.usePlus4Palette);
            Assert.True(get<Label>("plus4Label").Visible);
            Assert.False(get<Button[]>("colorButtons")[0].Visible);
            int colour = current.charColorIndexArray[10][10];
            // colour / 16 is the value's high four bits, which must be 5 for this green.
            Assert.Equal(5, colour / 16);
            // The final screen carries the same value, so the toggle reaches it too.
            Assert.Equal(colour, final.charColorIndexArray[10][10]);
            string[] lines = form.createPETSCII_C().Split('\n');
            // Row 10 of the colour block is lines[2 + 25 + 10] and column 10 its eleventh field;
            // the export swaps the two nibbles, so a value of 0x53 would be written as 0x35, that
            // is 53.
            Assert.Equal(((colour & 15) << 4 | colour >> 4).ToString(), lines[2 + 25 + 10].Split(',')[10]);
            Assert.EndsWith("PLUS4 upper", lines[53]);

            // Luma 1 with neutral chroma is white.
            Assert.Equal(Color.FromArgb(255, 255, 255), (Color)call("GetColorFromYCbCr", 1.0, 128 / 255.0, 128 / 255.0, 255));
        }
    }
}
