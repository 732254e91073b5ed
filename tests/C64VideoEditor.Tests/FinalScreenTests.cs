/*
 * Edits the final screen, whose cells the exports write, through the final picture's mouse and key
 * handlers. The constructor converts a picture with white cells 0-9 x 0-5 and red cells 10-19 x
 * 0-5 and copies it to the final screen. Each test therefore starts from code 160 in colour 1 or 2
 * there, and 32 elsewhere. The draw-mode radio buttons decide what a click does: draw the grid
 * character, trace from the converted frame, or place the typing cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace C64VideoEditor.Tests
{
    public class FinalScreenTests : FormFixture
    {
        public FinalScreenTests()
        {
            // White covers cells 0-9 x 0-5, red cells 10-19 x 0-5.
            openPicture(320, 200, new Rectangle(0, 0, 80, 48), white, new Rectangle(80, 0, 80, 48), red);
            call("copyFrameToFinalButton_Click", form, EventArgs.Empty);
        }

        private void click(int column, int row)
        {
            PictureBox box = get<PictureBox>("finalPictureBox");
            // The pixel sits one past the cell's top-left corner, at box.Width / 40 pixels a
            // column and box.Height / 25 a row, so it falls inside the intended cell.
            call("finalPicture_MouseDown", box, mouse(MouseButtons.Left, column * (box.Width / 40) + 1, row * (box.Height / 25) + 1));
        }

        [Fact]
        public void copyToFinalTakesTheConvertedScreen()
        {
            Assert.Equal(160, final.charIndexArray[2][2]);
            Assert.Equal(2, final.charColorIndexArray[12][2]);
            Assert.Equal(32, final.charIndexArray[30][20]);
            Assert.NotNull(get<PictureBox>("finalPictureBox").Image);
        }

        [Fact]
        public void traceCopiesTheConvertedCellWithTheDrawModeFilter()
        {
            get<RadioButton>("charButton").Checked = true;
            call("selectC64Colour", get<Button[]>("colorButtons")[5], mouse(MouseButtons.Left, 1, 1));
            // In draw mode these clicks write the grid's current character, 0 before any grid
            // click, in colour 5 to cells 5,2 and 6,2, which the converted frame holds as white
            // 160.
            click(5, 2);
            click(6, 2);
            get<RadioButton>("traceButton").Checked = true;

            get<RadioButton>("radioButtonCharOnly").Checked = true;
            // Character-only trace takes 160 from the converted frame but keeps the drawn colour
            // 5.
            click(5, 2);
            Assert.Equal(160, final.charIndexArray[5][2]);
            Assert.Equal(5, final.charColorIndexArray[5][2]);

            get<RadioButton>("radioButtonColorOnly").Checked = true;
            // Colour-only trace keeps character 0 and takes the frame's colour 1.
            click(6, 2);
            Assert.Equal(0, final.charIndexArray[6][2]);
            Assert.Equal(1, final.charColorIndexArray[6][2]);

            get<RadioButton>("radioButtonCharAndColour").Checked = true;
            click(6, 2);
            Assert.Equal(160, final.charIndexArray[6][2]);
        }

        [Fact]
        public void drawPutsTheGridCharacterInTheChosenColour()
        {
            get<RadioButton>("charButton").Checked = true;
            PictureBox grid = get<PictureBox>("pictureBoxC64CharSet");
            // The press one grid cell in from the left on row 0 picks character 1.
            call("c64Charset_MouseDown", grid, mouse(MouseButtons.Left, grid.Width / 16 + 2, 2));
            call("selectC64Colour", get<Button[]>("colorButtons")[5], mouse(MouseButtons.Left, 1, 1));

            click(30, 20);

            Assert.Equal(1, final.charIndexArray[30][20]);
            Assert.Equal(5, final.charColorIndexArray[30][20]);
        }

        [Fact]
        public void typingWritesScreenCodesAndMovesTheCursor()
        {
            get<RadioButton>("typeButton").Checked = true;
            // In type mode the click places the cursor at column 0, row 10.
            click(0, 10);
            key(Keys.H);
            key(Keys.I);
            key(Keys.D7);
            Assert.Equal(new[] { 8, 9, 55 }, new[] { final.charIndexArray[0][10], final.charIndexArray[1][10], final.charIndexArray[2][10] });
            Assert.Equal(1, final.charColorIndexArray[0][10]);

            // Back blanks the cell before the cursor, column 2; Left then Delete blanks column 1,
            // leaving column 0's 8.
            key(Keys.Back);
            Assert.Equal(32, final.charIndexArray[2][10]);
            key(Keys.Left);
            key(Keys.Delete);
            Assert.Equal(32, final.charIndexArray[1][10]);
            Assert.Equal(8, final.charIndexArray[0][10]);

            key(Keys.Up);
            key(Keys.Left);
            key(Keys.Left);
            // Up goes to row 9 and the two Left presses reach column 0, so Space writes 32 there
            // and leaves the cursor at column 1.
            key(Keys.Space);
            Assert.Equal(32, final.charIndexArray[0][9]);
            Assert.Equal(1, get<int>("finalCursorX"));

            get<CheckBox>("charsetCheckbox").Checked = true;
            pump();
            // With the lower-case set, A gives code 1.
            key(Keys.A);
            Assert.Equal(1, final.charIndexArray[1][9]);
        }

        [Fact]
        public void typingStopsAtTheScreenEdges()
        {
            get<RadioButton>("typeButton").Checked = true;
            // At the bottom-right cell, Right and Down do nothing and typing does not move past
            // it, so B overwrites A there.
            click(39, 24);
            key(Keys.Right);
            key(Keys.Down);
            key(Keys.A);
            key(Keys.B);
            Assert.Equal(2, final.charIndexArray[39][24]);
            click(0, 0);
            // Back at column 0 has no cell before it, so the white 160 there stays.
            key(Keys.Back);
            Assert.Equal(160, final.charIndexArray[0][0]);
        }

        [Fact]
        public void ctrlCTakesTheCharacterAndColourUnderTheCursor()
        {
            click(12, 2);
            // Ctrl+C reads cell 12,2, a red 160, into the drawing character and selects colour
            // button 2.
            key(Keys.C | Keys.Control);

            Assert.Equal(160, get<int>("charToDraw"));
            Assert.Same(get<Button[]>("colorButtons")[2], get<Button>("selectedC64ColourButton"));
        }

        [Fact]
        public void copyFinalImageToClipboardPutsThePictureThereAndGoesOnWithoutOne()
        {
            // Clearing first means ContainsImage can only be true if the copy put the picture
            // there.
            Clipboard.Clear();
            call("copyFinalImageToClipboardToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.True(Clipboard.ContainsImage());

            // With no final image the copy throws, and its catch shows the error with the window
            // that holds the clipboard.
            get<PictureBox>("finalPictureBox").Image = null;
            // The path goes unused; callWithDialog only presses OK on the error message box.
            callWithDialog("", "copyFinalImageToClipboardToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.False(Clipboard.ContainsImage());
        }
    }
}
