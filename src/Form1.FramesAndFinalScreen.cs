/*
 * Manages the frames of each loaded image, the 16 by 16 charset grid, the hand-edited final
 * screen, and project save and load for the editor window. Each image keeps a list of frames, and
 * the shared indexes editingImageIndex and editingParamIndex pick the image and frame that the
 * methods here read and write; the two scroll bars mirror them. The final screen is a 40 by 25
 * grid whose character and colour indexes live in finalImageInfo.json. finalImage holds the
 * rendered bitmap without a cursor, and finalPictureBox shows a copy with the cursor drawn on.
 * Mouse, keyboard and trace edits all pass through modifyFinalImageChar, which updates the grid
 * arrays and repaints one cell. Saving flattens every frame's parameters into one JSON list, and
 * loading groups consecutive entries that share an image path back into images with frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.Json;
using System.IO;
using Point = System.Drawing.Point;

namespace C64VideoEditor
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends a copy of the current frame to the current image and makes it the frame being
        /// edited. With generatePETSCII false, as during project load, no conversion runs, and the
        /// caller fills in the parameters and renders afterwards.
        /// </summary>
        public void addFrame(bool generatePETSCII)
        {
            if (imageInfo == null)
                return;
            // The new frame is built from the current one, and the list grows by one, so the new
            // frame is the last entry.
            imageInfo[editingImageIndex].addFrame(imageInfo[editingImageIndex].frameList[editingParamIndex]);
            int newFrameIndex = imageInfo[editingImageIndex].frameList.Count - 1;
            // Copies the current frame's parameters onto the new frame so it starts with the same
            // conversion settings.
            imageInfo[editingImageIndex].frameList[newFrameIndex].addParameters(imageInfo[editingImageIndex].frameList[editingParamIndex].parameters);
            // Maximum is raised before Value is set, because a WinForms ScrollBar throws when
            // Value lies outside Minimum..Maximum. With 3 frames, the new index 3 needs Maximum 3
            // first.
            frameSelectScrollBar.Maximum = imageInfo[editingImageIndex].frameList.Count - 1;
            editingParamIndex = imageInfo[editingImageIndex].frameList.Count - 1;
            frameSelectScrollBar.Value = editingParamIndex;


            if (generatePETSCII == true)
            {
                // Forces the whole character screen to be rebuilt for the new frame.
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
                // Refreshes the frame label and the parameter controls for the new last frame.
                selectFrameInfo(editingParamIndex);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            deleteCurrentImage();
        }
        /// <summary>
        /// Removes the image being edited and moves to a neighbour. Deleting the last of 3 images
        /// (index 2) moves to index 1. Deleting the only image leaves imageInfo null and clears
        /// every picture box.
        /// </summary>
        public void deleteCurrentImage()
        {
            if (imageInfo == null)
                return;

            // An empty but non-null list is left as it is.
            if (imageInfo.Count > 0)
            {
                imageInfo.RemoveAt(editingImageIndex);
                // The index is moved back only if it fell off the end; otherwise the next image
                // slides into the same index.
                if (editingImageIndex >= imageInfo.Count)
                {
                    editingImageIndex = imageInfo.Count - 1;
                    if (editingImageIndex < 0)
                    {
                        editingImageIndex = 0;
                        // A null imageInfo is the "nothing loaded" state that the methods here
                        // test before doing any work.
                        imageInfo = null;
                        selectImagePictureBox.Image = null;
                        pictureBoxGreyScale.Image = null;
                        pictureBoxColors.Image = null;
                        pictureBoxSelected.Image = null;
                        CharScreenPicture.Image = null;
                        return;
                    }
                }
                // The newly selected image opens on its first frame.
                editingParamIndex = 0;
                doFullPETSCIIUpdate = true;
                // Rebuilds the PETSCII conversion for the image now selected, before the scroll
                // bars and frame view are updated from it.
                createPETSCII(imageInfo[editingImageIndex]);

                // Maximum is lowered before Value is set, so the scroll bar never holds a value
                // past its range.
                imageSelectScrollBar.Maximum = imageInfo.Count - 1;
                imageSelectScrollBar.Value = editingImageIndex;


                frameSelectScrollBar.Maximum = imageInfo[editingImageIndex].frameList.Count - 1;
                frameSelectScrollBar.Value = editingParamIndex;
                showFrame(editingParamIndex);
            }
        }

        private void buttonDeleteFrame_Click(object sender, EventArgs e)
        {
            deleteFrame();
        }
        /// <summary>
        /// Removes the frame being edited, but only when the image has more than one, so each image
        /// keeps at least one frame.
        /// </summary>
        public void deleteFrame()
        {
            if (imageInfo == null)
                return;

            if (imageInfo[editingImageIndex].frameList.Count > 1)
            {
                imageInfo[editingImageIndex].frameList.RemoveAt(editingParamIndex);
                // If the removed frame was the last one, the index steps back by one and the
                // image's currentFrame follows. Otherwise the next frame takes the same index and
                // currentFrame is left alone.
                if (editingParamIndex >= imageInfo[editingImageIndex].frameList.Count)
                {
                    editingParamIndex = imageInfo[editingImageIndex].frameList.Count - 1;
                    imageInfo[editingImageIndex].currentFrame = editingParamIndex;
                }
                frameSelectScrollBar.Maximum = imageInfo[editingImageIndex].frameList.Count - 1;
                frameSelectScrollBar.Value = editingParamIndex;
                showFrame(editingParamIndex);
            }

        }

        /// <summary>
        /// Makes frame f the edited frame and shows its 1-based position: index 2 of 5 frames reads
        /// "Frame:3/5". It then loads the frame's parameters into the controls through setUI.
        /// </summary>
        public void selectFrameInfo(int f)
        {
            editingParamIndex = f;

            frameInfo.Text = "Frame:" + (editingParamIndex + 1) + "/" + imageInfo[editingImageIndex].frameList.Count;
            setUI(imageInfo[editingImageIndex]);

        }

        /// <summary>
        /// Ignores scroll events while no image is loaded, and those raised while userInput is
        /// false, which showFrame sets during its own control updates.
        /// </summary>
        private void frameSelect_Scroll(object sender, ScrollEventArgs e)
        {
            if (userInput == false || imageInfo == null)
                return;

            showFrame(frameSelectScrollBar.Value);

        }

        /// <summary>
        /// Shows frame v of the current image in every picture box and brings the final screen in
        /// line with it.
        /// </summary>
        public void showFrame(int v)
        {
            // userInput stays false while selectFrameInfo pushes values into controls, so handlers
            // that test it do not treat those changes as user edits.
            userInput = false;
            selectFrameInfo(v);
            userInput = true;
            pictureBoxSelected.Image = imageInfo[editingImageIndex].frameList[editingParamIndex].selectedImage;

            // Sets CharScreenPicture.Image, which the first-time copy below reads back.
            displayPETSCIIFrame(imageInfo[editingImageIndex].frameList[editingParamIndex].charScreenImage);


            pictureBoxGreyScale.Image = imageInfo[editingImageIndex].frameList[editingParamIndex].greyScaleImage;
            pictureBoxColors.Image = imageInfo[editingImageIndex].frameList[editingParamIndex].colorsImage;
            // The final screen is seeded from this frame only when it has no image yet or a redraw
            // was forced. Otherwise the user's edits are kept and only redrawn.
            if (finalPictureBox.Image == null || forceFinalImageRedraw == true)
            {
                forceFinalImageRedraw = false;
                copyFrameToFinal(CharScreenPicture.Image);
            }
            else
            {
                //force the correct character set
                selectCharSet(imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag);
                // Redraws every final-screen cell so its characters use the charset just selected.
                setFinalImageUpperOrLowerCase();
            }

            // A zero-height region means nothing was selected on the source, so the source preview
            // is left untouched.
            if (imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion.Height > 0)
            {
                // 320 by 200 is the 40 by 25 character screen at 8 pixels a cell; Zoom keeps the
                // image's aspect ratio.
                selectImagePictureBox.Size = new Size(320, 200);
                selectImagePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                selectImagePictureBox.Image = imageInfo[editingImageIndex].image;
            }
        }

        /// <summary>
        /// A left-button drag in enable mode paints enabledState onto every character the pointer
        /// passes. enabledState was chosen by the first click in c64Charset_MouseDown, so a drag
        /// enables or disables cells uniformly instead of toggling each one.
        /// </summary>
        private void c64Charset_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (radioButtonEnableChar.Checked == false)
                return;

            int x = 0;
            int y = 0;
            getCharSelectXY(sender, ref x, ref y, 16, 16, e);
            // The charset grid is 16 by 16, so cell (3,2) is character 2*16+3 = 35.
            int c = (y * 16) + x;

            // Index 0 is used when charsetCheckbox is ticked and 1 otherwise; the other handlers
            // here make the same choice.
            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            charsetList[charsetIndex][c].enabled = enabledState;

            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }
        /// <summary>
        /// Converts a mouse position to a cell of a w by h grid laid over the sender's picture box.
        /// Cell size is the box size divided by the grid size, using integer division: a
        /// 640-pixel-wide box with w = 40 gives 16-pixel cells, and X = 100 lands in column 6.
        /// Results are clamped to 0..w-1 and 0..h-1, which keeps drags outside the box on the edge
        /// cells.
        /// </summary>
        private void getCharSelectXY(object sender, ref int x, ref int y, int w, int h, MouseEventArgs e)
        {
            PictureBox p = (sender as PictureBox);
            x = e.X / (p.Width / w);
            y = e.Y / (p.Height / h);
            if (x < 0)
                x = 0;

            if (y < 0)
                y = 0;
            if (y >= h)
                y = h - 1;

            if (x >= w)
                x = w - 1;
        }

        /// <summary>
        /// Marks all 256 characters of the current charset as disabled and redraws the grid with
        /// the enabled ones highlighted.
        /// </summary>
        private void c64Charset_DisableAll()
        {
            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            for (int a = 0; a < 256; a++)
            {
                charsetList[charsetIndex][a].enabled = false;
            }
            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }
        /// <summary>
        /// Marks all 256 characters of the current charset as enabled and redraws the highlighted
        /// grid.
        /// </summary>
        private void c64Charset_EnableAll()
        {
            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            for (int a = 0; a < 256; a++)
            {
                charsetList[charsetIndex][a].enabled = true;
            }
            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        /// <summary>
        /// In drawing mode, a click picks the character to draw. In enable mode, it toggles that
        /// character and stores the new state in enabledState, so a following drag applies the same
        /// state.
        /// </summary>
        private void c64Charset_MouseDown(object sender, MouseEventArgs e)
        {
            int x = 0;
            int y = 0;
            getCharSelectXY(sender, ref x, ref y, 16, 16, e);
            int char_no = (y * 16) + x;

            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            if (radioButtonEnableChar.Checked == false)
            {
                charToDraw = char_no;
            }
            else
            {
                highlightedChar = (y * 16) + x;
                enabledState = charsetList[charsetIndex][char_no].enabled;

                // Inverts the character's current state, so clicking an enabled character starts a
                // disabling drag.
                if (enabledState == true)
                {
                    enabledState = false;
                }
                else
                {
                    enabledState = true;
                }
                charsetList[charsetIndex][char_no].enabled = enabledState;
            }

            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        /// <summary>
        /// Shows a rendered character screen and, when the final picture box exists and the image
        /// is non-null, seeds or refreshes the final screen. Both updates go through
        /// Control.Invoke, which runs the delegate on the UI thread and waits for it, so the method
        /// can be called from a worker thread.
        /// </summary>
        public void displayPETSCIIFrame(Image image)
        {
            //display the petscii text
            CharScreenPicture.Invoke((MethodInvoker)delegate
            {
                CharScreenPicture.Image = image;
            });

            if (finalPictureBox == null)
                return;

            if (image == null)
                return;

            //create the final image
            finalPictureBox.Invoke((MethodInvoker)delegate
            {
                // Same rule as in showFrame: the frame is copied into the final screen only when
                // there is no final image yet or a redraw was forced; otherwise the edits are kept
                // and redrawn.
                if (finalPictureBox.Image == null || forceFinalImageRedraw == true)
                {
                    forceFinalImageRedraw = false;
                    copyFrameToFinal(image);
                }
                else
                {
                    setFinalImageUpperOrLowerCase();
                }
            });
        }

        /// <summary>
        /// Returns a new bitmap copied from sourceImage, with a one-pixel outline around cell (x,y)
        /// of a 40 by 25 grid. The source is not drawn on, and the caller owns the copy. For a 320
        /// by 200 image the cells are 8 by 8, and cell (3,2) gets a box starting at pixel (24,16).
        /// </summary>
        public Image displayFinalPictureCursor(Image sourceImage, int x, int y, Color c)
        {
            if (sourceImage == null)
                return null;

            Brush brush = new System.Drawing.SolidBrush(c);

            Bitmap im = (Bitmap)sourceImage.Clone();

            int charWidth = im.Width / 40;
            int charHeight = im.Height / 25;

            Graphics graph = Graphics.FromImage(im);
            int lineWidth = 1;
            int xpos = x * charWidth;
            int ypos = y * charHeight;
            // Top and bottom edges. The bottom edge sits at ypos + charHeight, the first row of
            // the cell below, so the box encloses the whole cell.
            graph.FillRectangle(brush, xpos, ypos, charWidth, lineWidth);
            graph.FillRectangle(brush, xpos, ypos + charHeight, charWidth, lineWidth);

            // Left and right edges; the right one likewise falls on the first column of the next
            // cell.
            graph.FillRectangle(brush, xpos, ypos, lineWidth, charHeight);
            graph.FillRectangle(brush, xpos + charWidth, ypos, lineWidth, charHeight);
            graph.Dispose();
            brush.Dispose();

            return im;
        }

        /// <summary>
        /// A click moves the final-screen cursor to the clicked cell and applies the current edit
        /// mode there.
        /// </summary>
        private void finalPicture_MouseDown(object sender, MouseEventArgs e)
        {
            int x = 0;
            int y = 0;
            // The final screen is a 40 by 25 character grid.
            getCharSelectXY(sender, ref x, ref y, 40, 25, e);
            finalCursorX = x;
            finalCursorY = y;
            modifyFinalImageChar();
        }
        /// <summary>
        /// Tracks the pointer over the final screen. With the left button held it edits like a
        /// click, and on every move it updates the trace cursor and the charset picture.
        /// </summary>
        private void finalPicture_MouseMove(object sender, MouseEventArgs e)
        {
            int x = 0;
            int y = 0;
            getCharSelectXY(sender, ref x, ref y, 40, 25, e);
            // Only a held left button edits; a plain move just tracks the pointer.
            if (e.Button == MouseButtons.Left)
            {
                finalCursorX = x;
                finalCursorY = y;
                modifyFinalImageChar();
            }


            // In trace mode, the matching cell is outlined on the frame's character screen,
            // showing which cell an edit would copy from.
            if (traceButton.Checked == true)
                displayTraceCursor(x, y, charsetIndex);

            int c = finalImageInfo.json.charIndexArray[x][y];
            // The charset picture is rebuilt only when the character under the pointer changes,
            // not on every mouse move.
            if (c != charUnderFinal)
            {
                charsetIndex = 1;
                if (charsetCheckbox.Checked == true)
                    charsetIndex = 0;

                charUnderFinal = c;

                Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
                pictureBoxC64CharSet.Image = img;
            }

        }
        /// <summary>
        /// Redraws all 1000 cells of the final screen from the stored character and colour arrays
        /// onto a copy of finalImage, so the characters come out in the charset now selected. Each
        /// cell's own stored values are passed in, so the arrays stay unchanged whichever write
        /// mode is selected.
        /// </summary>
        public void setFinalImageUpperOrLowerCase()
        {
            if (finalImage == null)
                return;

            Image im = (Image)finalImage.Clone();

            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    int c = finalImageInfo.json.charIndexArray[x][y];
                    int color = finalImageInfo.json.charColorIndexArray[x][y];

                    modifyFinalImageChar(im, c, color, x, y);
                }
            }
            // modifyFinalImageChar leaves the redrawn copy in finalPictureBox, and a copy of it
            // becomes the new cursor-free finalImage.
            finalImage = (Image)finalPictureBox.Image.Clone();
        }
        /// <summary>
        /// Applies the current edit mode at the final-screen cursor and repaints with the cursor
        /// outline. Trace mode takes the character and colour that the current frame's conversion
        /// has at that cell. Char mode takes charToDraw and the colour index in the selected colour
        /// button's Tag. Any other mode rewrites the cell's existing values.
        /// </summary>
        public void modifyFinalImageChar()
        {
            if (imageInfo == null)
                return;

            if (finalImage == null)
                return;
            int x = finalCursorX;
            int y = finalCursorY;
            // Drawing goes straight onto finalImage, not onto a copy, so finalImage keeps every
            // edit and no cursor.
            Image im = finalImage;

            int c = finalImageInfo.json.charIndexArray[x][y];
            int color = finalImageInfo.json.charColorIndexArray[x][y];

            if (traceButton.Checked == true)//tracing mode
            {
                c = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.charIndexArray[x][y];
                color = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.charColorIndexArray[x][y];
            }
            else if (charButton.Checked == true)
            {
                c = charToDraw;
                color = (int)selectedC64ColourButton.Tag;
            }
            modifyFinalImageChar(im, c, color, x, y);

            //draw a frame around the cursor using the index found
            finalPictureBox.Image = displayFinalPictureCursor(finalImage, x, y, Color.White);
        }

        /// <summary>
        /// Outlines cell (x,y) in magenta on a copy of the current frame's character screen,
        /// leaving the frame's own image unmarked. It runs through Invoke, so it may be called off
        /// the UI thread.
        /// </summary>
        public void displayTraceCursor(int x, int y, int charsetIndex)
        {
            if (imageInfo == null)
                return;
            if (imageInfo[editingImageIndex].frameList[editingParamIndex].charScreenImage == null)
                return;

            CharScreenPicture.Invoke((MethodInvoker)delegate
            {
                Image photo = (Image)imageInfo[editingImageIndex].frameList[editingParamIndex].charScreenImage.Clone();
                CharScreenPicture.Image = displayFinalPictureCursor(photo, x, y, Color.Magenta);
            });
        }

        /// <summary>
        /// Writes character c and colour colorIndex into final-screen cell (x,y), repaints that
        /// cell on im, and shows im in finalPictureBox. The write-mode radio buttons decide what is
        /// stored: Char-only keeps the stored colour, and Colour-only keeps the stored character.
        /// The kept value is read back, so the repaint matches the arrays.
        /// </summary>
        public void modifyFinalImageChar(Image im, int c, int colorIndex, int x, int y)
        {
            // The background colour comes from the frame being edited, so with no images loaded
            // the final screen is left as it is.
            if (imageInfo == null)
                return;
            // Cell size follows the bitmap: 320 by 200 gives 8 by 8 cells, and cell (39,24) covers
            // pixels 312..319 by 192..199.
            int charWidth = im.Width / 40;
            int charHeight = im.Height / 25;
            Rectangle r = new Rectangle();
            r.X = x * charWidth;
            r.Y = y * charHeight;
            r.Width = charWidth;
            r.Height = charHeight;

            if (radioButtonCharAndColour.Checked == true || radioButtonCharOnly.Checked == true)
            {
                finalImageInfo.json.charIndexArray[x][y] = c;
            }
            else
            {
                c = finalImageInfo.json.charIndexArray[x][y];
            }
            if (radioButtonCharAndColour.Checked == true || radioButtonColorOnly.Checked == true)
            {
                finalImageInfo.json.charColorIndexArray[x][y] = colorIndex;
            }
            else
            {
                colorIndex = finalImageInfo.json.charColorIndexArray[x][y];
            }

            // The background colour comes from the frame being edited, not from the final screen,
            // so switching frames changes the background drawn for later edits.
            int bkColorIndex = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.backgroundColorIndex;

            Color col = Color.Magenta;
            Color backgroundCol = Color.Magenta;
            // C64 colour indexes go straight into c64RGBArray. Plus/4 indexes are split into a row
            // of 16 and a column, so index 35 reads plus4Colours[2][3].
            if (usePlus4Palette == false)
            {
                col = c64RGBArray[colorIndex];
                backgroundCol = c64RGBArray[bkColorIndex];
            }
            else
            {
                int i = colorIndex / 16;
                int j = colorIndex % 16;
                col = plus4Colours[i][j].c;

                i = bkColorIndex / 16;
                j = bkColorIndex % 16;
                backgroundCol = plus4Colours[i][j].c;

            }

            // The cell is painted in two passes: character 160 in the background colour, then c
            // over it in the foreground colour, so c's pixels end up on top.
            displayChar((Bitmap)im, 160, r, backgroundCol);
            displayChar((Bitmap)im, c, r, col);

            finalPictureBox.Image = im;
        }

        /// <summary>
        /// A right click on a colour button toggles whether the PETSCII conversion may use that
        /// colour. The button's Tag holds its colour index.
        /// </summary>
        private void selectRGB_CheckForDisableColour(object sender, MouseEventArgs e)
        {
            // Assuming the sender is a Button
            if (e.Button == MouseButtons.Right)
            {
                Button clickedButton = (Button)sender;
                int buttonIndex = (int)clickedButton.Tag;
                toggleColorDisabled(buttonIndex);
            }
        }

        /// <summary>
        /// A disabled colour shows "X" on its button and an enabled one shows its index number, so
        /// the label follows colorEnabledForPETSCIIConversion.
        /// </summary>
        private void toggleColorDisabled(int buttonIndex)
        {
            if (colorEnabledForPETSCIIConversion[buttonIndex] == true)
            {
                colorEnabledForPETSCIIConversion[buttonIndex] = false;
                colorButtons[buttonIndex].Text = "X";
            }
            else
            {
                colorEnabledForPETSCIIConversion[buttonIndex] = true;
                colorButtons[buttonIndex].Text = buttonIndex.ToString();
            }
        }

        private void finalPicture_TypeText(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard control of the final screen. Arrows move the cursor within 0..39 and 0..24.
        /// Ctrl+C calls copyFinalToClipboard and picks up the character and colour under the
        /// cursor. In type mode, letters, digits, space, Backspace and Delete write characters at
        /// the cursor.
        /// </summary>
        private void finalPicture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C && e.Control)
            {
                // Ctrl+C also falls through to the pick-up branch below, because C is not a cursor
                // key.
                copyFinalToClipboard();
            }

            // Shift pressed alone changes nothing; it only modifies the next key.
            if (e.KeyCode == Keys.ShiftKey)
                return;

            bool moveCursor = false;
            if (e.KeyCode == Keys.Left)
            {
                if (finalCursorX > 0)
                    finalCursorX--;
                moveCursor = true;
            }
            if (e.KeyCode == Keys.Right)
            {
                if (finalCursorX < 39)
                    finalCursorX++;
                moveCursor = true;
            }
            if (e.KeyCode == Keys.Up)
            {
                if (finalCursorY > 0)
                    finalCursorY--;
                moveCursor = true;
            }
            if (e.KeyCode == Keys.Down)
            {
                if (finalCursorY < 24)
                    finalCursorY++;
                moveCursor = true;
            }

            if (moveCursor == false)
            {
                charsetIndex = 1;
                if (charsetCheckbox.Checked == true)
                    charsetIndex = 0;

                // Keys values for letters and digits equal their uppercase ASCII codes, so Keys.A
                // becomes 'A' (65) and Keys.D5 becomes '5' (53).
                char k = (char)e.KeyCode;


                if (e.KeyCode == Keys.C && e.Control)//ctrl-c
                {
                    charToDraw = finalImageInfo.json.charIndexArray[finalCursorX][finalCursorY];
                    int colorIndexToUse = finalImageInfo.json.charColorIndexArray[finalCursorX][finalCursorY];
                    // Selecting this button makes later char-mode and typed edits use the picked
                    // colour, since they read selectedC64ColourButton.Tag.
                    selectedC64ColourButton = colorButtons[colorIndexToUse];

                    Image charsetImg = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
                    pictureBoxC64CharSet.Image = charsetImg;

                    return;
                }

                if (typeButton.Checked == false)
                    return;

                // Backspace steps the cursor left and writes a space there; at column 0 it does
                // nothing. The cursor is not advanced afterwards.
                if (e.KeyCode == Keys.Back)//backspace in windows( does not work when used with SuppressKeyPress = true )
                {
                    if (finalCursorX > 0)
                    {
                        finalCursorX--;
                        k = (char)32;
                    }
                    else
                        return;
                }
                else if (e.KeyCode == Keys.Delete)//delete in windows
                {
                    k = (char)32;
                }
                // Logs any held modifier through debug.
                if (Control.ModifierKeys != Keys.None)
                    debug(Control.ModifierKeys.ToString());
                // Unless Shift is the only modifier held, the letter is lowered, so plain typing
                // goes to the a-z branch and Shift gives the A-Z branch. ToLower leaves digits and
                // space unchanged.
                if (Control.ModifierKeys != Keys.Shift)
                    k = char.ToLower(k);


                // Stops the KeyPress event, so the key is not also handled as typed text.
                e.SuppressKeyPress = true;

                // A key still at 32 is written as character 32; keys that map to nothing else
                // return below without writing.
                int c = 32;
                // Shifted letters map from 1: Shift+B gives 66-65+1 = 2. With charsetCheckbox
                // unticked, 64 is added, giving 66.
                if (k >= 65 && k <= 90)// A-Z
                {
                    k -= (char)65;
                    c = k;
                    c++;
                    if (charsetCheckbox.Checked == false)
                        c += 64;
                }
                else if (k >= 97 && k <= 122)// a-z
                {
                    // Unshifted letters map to 1..26 with no offset: b gives 98-97+1 = 2.
                    k -= (char)97;
                    c = k;
                    c++;
                }
                else if (k >= 48 && k <= 57)//0-9
                {
                    // Digits keep their ASCII value: '5' gives 5+48 = 53.
                    k -= (char)48;
                    c = k;
                    c += 48;
                }
                else
                {
                    // Any other key, except a Backspace or Delete already turned into a space,
                    // leaves the screen unchanged.
                    if (k != 32)
                    {
                        return;
                    }
                }
                charToDraw = c;

                Image img;

                img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
                pictureBoxC64CharSet.Image = img;

                // The typed character is drawn onto finalImage itself in the selected colour,
                // honouring the write-mode radio buttons like any other edit.
                img = finalImage;
                int color = (int)selectedC64ColourButton.Tag;
                modifyFinalImageChar(img, charToDraw, color, finalCursorX, finalCursorY);

                // Typing advances the cursor one column, stopping at column 39 instead of wrapping
                // to the next row.
                if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)//don't move the cursor right when it was moved back
                {
                    if (finalCursorX < 39)
                        finalCursorX++;
                }
            }
            // Every key that does not return early redraws the picture with the cursor at its
            // possibly new position.
            finalPictureBox.Image = displayFinalPictureCursor(finalImage, finalCursorX, finalCursorY, Color.White);
        }

        /// <summary>
        /// WinForms normally uses arrow keys to move focus between controls. Marking them as input
        /// keys lets the KeyDown handler receive them.
        /// </summary>
        private void buttonPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down }.Contains(e.KeyData))
                e.IsInputKey = true;
        }

        /// <summary>
        /// Seeds the final screen from the frame being edited: all 40 by 25 character and colour
        /// indexes are copied from its parameters, and the bitmap is copied when one is given. A
        /// null image still copies the arrays but leaves the bitmaps as they were.
        /// </summary>
        public void copyFrameToFinal(Image image)
        {
            if (imageInfo == null)
                return;

            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    finalImageInfo.json.charIndexArray[x][y] = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.charIndexArray[x][y];
                    finalImageInfo.json.charColorIndexArray[x][y] = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.charColorIndexArray[x][y];
                }
            }
            if (image == null)
                return;

            // Two separate copies are made, so the picture box can later show a cursor-marked
            // bitmap while finalImage stays without the cursor. Neither copy shares the frame's
            // bitmap.
            finalPictureBox.Image = (Image)image.Clone();
            finalImage = (Image)image.Clone();


        }

        private void copyFrameToFinalButton_Click(object sender, EventArgs e)
        {
            copyFrameToFinal(this.CharScreenPicture.Image);
        }

        /// <summary>
        /// A nonzero UIHSVToRGBUser makes this handler ignore that many change events, counting
        /// down once per event. Only when it is zero does a change store the flag in the current
        /// frame and rebuild the conversion.
        /// </summary>
        private void checkBoxRGBToHSV_CheckedChanged(object sender, EventArgs e)
        {
            if (UIHSVToRGBUser == 0)
            {
                if (imageInfo == null)
                    return;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.HSVToRGBFlag = checkBoxRGBToHSV.Checked;
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
            else
            {
                UIHSVToRGBUser--;
            }
        }

        /// <summary>
        /// When the pointer leaves the final screen, both pictures are restored without their
        /// cursor outlines. charUnderFinal is reset to -1, so the next move over the screen always
        /// refreshes the charset picture.
        /// </summary>
        private void finalPicture_MouseLeave(object sender, EventArgs e)
        {
            if (imageInfo == null)
                return;
            if (imageInfo[editingImageIndex].frameList[editingParamIndex].charScreenImage == null)
                return;

            CharScreenPicture.Invoke((MethodInvoker)delegate
            {
                Image photo = (Image)imageInfo[editingImageIndex].frameList[editingParamIndex].charScreenImage.Clone();
                CharScreenPicture.Image = photo;
            });


            finalPictureBox.Invoke((MethodInvoker)delegate
            {
                // Shows a copy of finalImage, which drops the white cursor outline from the
                // displayed image.
                Image photo = (Image)finalImage.Clone();
                finalPictureBox.Image = photo;
            });

            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            charUnderFinal = -1;
            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        private void deleteCurrentImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteCurrentImage();
        }

        private void addFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addFrame(true);

        }

        private void deleteCurrentFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteFrame();

        }

        /// <summary>
        /// Toggles background-colour pick mode: a first click arms it by storing the button, and a
        /// second click clears it. The border button below uses the same scheme.
        /// </summary>
        private void buttonBackgroundColour_Click(object sender, EventArgs e)
        {
            if (backgroundButtonSelect != null)
            {
                backgroundButtonSelect = null;
                return;
            }
            backgroundButtonSelect = buttonBackgroundColour;
        }

        private void buttonBorder_Click(object sender, EventArgs e)
        {
            if (borderButtonSelect != null)
            {
                borderButtonSelect = null;
                return;
            }
            borderButtonSelect = buttonBorder;
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openHelp();
        }

        /// <summary>
        /// The main form stays disabled while the about window is shown, so input goes only to that
        /// window. AboutForm is given this form as its argument.
        /// </summary>
        private void aboutToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm(this);
            about.Show();
            this.Enabled = false;

        }

        /// <summary>
        /// Divides the track bar position by 5000 to get the brightness weight (2500 gives 0.5),
        /// shows it in textBox3 and rebuilds the conversion. Nothing is stored while no image is
        /// loaded.
        /// </summary>
        private void trackBarBright2_Scroll(object sender, EventArgs e)
        {
            float max = 5000.0f;
            float val = (((TrackBar)sender).Value / max);
            if (imageInfo != null)
            {
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.weightBrightness = val;

                textBox3.Text = val.ToString();
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadProject();
        }
        private void menu_openImageFile_Click(object sender, EventArgs e)
        {
            openFile();
        }

        private void imageAsPETSCIIColaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            savePETSCIICola();
        }

        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveProject();
        }

        /// <summary>
        /// Writes every frame of every image, image by image and frame by frame, into one flat list
        /// of parameter records and saves it as JSON. loadProjectFiles relies on this order,
        /// grouping consecutive records with the same imageFilePath back into one image.
        /// </summary>
        public void saveProject()
        {
            if (imageInfo == null)
                return;

            JSONProject jsonProject = new JSONProject();
            // On load, "PLUS4" selects the Plus/4 palette and any other platform string selects
            // the C64 one.
            jsonProject.version = "1.00";
            if (usePlus4Palette == false)
                jsonProject.platform = "C64";
            else
                jsonProject.platform = "PLUS4";

            jsonProject.imageInfoList = new List<ImageInfoParameters_JSON>();

            for (int i = 0; i < imageInfo.Count; i++)
            {
                for (int j = 0; j < imageInfo[i].frameList.Count; j++)
                {
                    jsonProject.imageInfoList.Add(imageInfo[i].frameList[j].parameters);
                }
            }

            // The JSON is built before the dialog opens, so cancelling the dialog discards it.
            string json = JsonSerializer.Serialize(jsonProject);
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "prj";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    System.IO.File.WriteAllText(saveFileDialog.FileName, json);
                }
            }
        }
        /// <summary>
        /// Reads a project file chosen by the user and rebuilds all images and frames from it.
        /// </summary>
        private void loadProject()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "project files (*.prj)|*.prj| All files (*.*)|*.*";
                // FilterIndex is 1-based, so 2 preselects the "All files" entry.
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var jsonString = File.ReadAllText(openFileDialog.FileName);
                    JSONProject jsonProject = JsonSerializer.Deserialize<JSONProject>(jsonString);

                    loadProjectFiles(jsonProject, false);
                }
            }
        }

        /// <summary>
        /// Rebuilds imageInfo from the flat list of frame records. The first record, or any record
        /// whose imageFilePath differs from the previous one, loads that file as a new image; a
        /// repeat of the previous path adds a frame to the current image. Paths A, A, B give two
        /// images, the first with two frames, while A, B, A give three images. With defaultLoad
        /// true, each frame is converted directly and the method stops before touching the frame
        /// view.
        /// </summary>
        private void loadProjectFiles(JSONProject jsonProject, bool defaultLoad)
        {
            menusOpen = 10;
            imageInfo = new List<ImageInfo>();

            string loadedJsonFilePath = "";
            int imageInfoCount = 0;
            ImageInfo imInfo = null;

            // Starts at -1 so the first record's increment lands on image 0.
            editingImageIndex = -1;
            for (int i = 0; i < jsonProject.imageInfoList.Count; i++)
            {
                string imageFilePath = jsonProject.imageInfoList[i].imageFilePath;
                if (imageFilePath != loadedJsonFilePath || imageInfoCount == 0)
                {

                    if (jsonProject.platform == "PLUS4")
                    {
                        usePlus4Palette = true;
                    }
                    else
                    {
                        usePlus4Palette = false;
                    }
                    // addFrame below works on imageInfo[editingImageIndex], so the image loaded
                    // here must sit at this index.
                    editingImageIndex++;
                    editingParamIndex = 0;
                    loadedJsonFilePath = imageFilePath;

                    finalPictureBox.Image = null;
                    // The record's parameters are applied to the first frame of the image loaded
                    // here.
                    imInfo = loadImageFileFromDiskOrEmbedded(imageFilePath, false);
                }
                else
                {
                    //copy the previous frame data and use it for this frame.
                    addFrame(false);
                }
                // Applies the saved parameters to the frame just created, overriding those copied
                // from the previous frame.
                imInfo.frameList[editingParamIndex].addParameters(jsonProject.imageInfoList[i]);


                // Rebuilds the selection from the saved region, whose start point plus size gives
                // the end corner: a region at (10,20) of 160 by 100 ends at (170,120).
                copyRegionToImage(imInfo.frameList[editingParamIndex].parameters.selectRegion, imInfo, true);
                forceSelect = 2;
                RectStartPoint.X = imInfo.frameList[editingParamIndex].parameters.selectRegion.X;
                RectStartPoint.Y = imInfo.frameList[editingParamIndex].parameters.selectRegion.Y;

                int w = imInfo.frameList[editingParamIndex].parameters.selectRegion.Width;
                int h = imInfo.frameList[editingParamIndex].parameters.selectRegion.Height;
                selectArea(new Point(RectStartPoint.X + w, RectStartPoint.Y + h));

                // PETSCII updates stay off while a project loads and are turned back on at the
                // end, and for the default load's own conversion.
                allowPETSCIIUpdate = false;
                // The saved brightness is passed to the threaded conversion below.
                float brightness = imInfo.frameList[editingParamIndex].parameters.brightness;

                UI_setColorPalette(imInfo.frameList[editingParamIndex].parameters);

                // A default load converts synchronously with updates allowed. A user load hands
                // the frame to processPETSCIIThread with the saved brightness.
                if (defaultLoad == true)
                {
                    allowPETSCIIUpdate = true;
                    createPETSCII(imInfo);
                }
                else
                {
                    processPETSCIIThread(imageInfo[editingImageIndex], brightness);
                }
                imageInfoCount++;

            }
            // Clears the final screen so that the first showFrame seeds it from the first frame.
            finalPictureBox.Image = null;
            allowPETSCIIUpdate = true;

            // Whatever was loaded last, editing resumes on the first frame of the first image.
            editingImageIndex = 0;
            editingParamIndex = 0;
            imageSelectScrollBar.Value = 0;

            // A default load stops here without refreshing the frame view or the source preview.
            if (defaultLoad == true)
                return;

            showFrame(0);
            pictureBoxSelected.Image = imageInfo[0].frameList[0].selectedImage;
            selectImagePictureBox.Refresh();
            setImage();
        }

        /// <summary>
        /// Checked radio buttons get pink text and unchecked ones white. CheckedChanged fires for
        /// the button losing its check as well as the one gaining it, so both are recoloured.
        /// </summary>
        private void setRadioButtonTextColour(RadioButton r)
        {
            if (r.Checked == true)
            {
                r.ForeColor = Color.LightPink;
            }
            else
            {
                r.ForeColor = Color.White;
            }

        }
        /// <summary>
        /// Recolours the mode button and rebuilds the charset picture for the charset chosen by
        /// charsetCheckbox. The char and type mode handlers below do the same.
        /// </summary>
        private void traceButton_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);

            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        private void charButton_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);

            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        private void typeButton_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);

            charsetIndex = 1;
            if (charsetCheckbox.Checked == true)
                charsetIndex = 0;

            Image img = highlightEnabledChars(charsetC64GridBitmaps[charsetIndex], charsetList[charsetIndex], charsetIndex);
            pictureBoxC64CharSet.Image = img;
        }

        private void radioButtonCharOnly_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);
        }

        private void radioButtonColorOnly_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);
        }

        private void radioButtonCharAndColour_CheckedChanged(object sender, EventArgs e)
        {
            setRadioButtonTextColour((RadioButton)sender);
        }

        private void addImageToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            openFile();
        }

        private void exportAsPETSCIIColaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            savePETSCIICola();
        }
        /// <summary>
        /// Passes the chosen file name to exportToPETFormat; cancelling the dialog exports nothing.
        /// </summary>
        private void exportAsPETToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "PET";
                saveFileDialog.Filter = "PET (*.PET)|*.PET|All files (*.*)|*.*";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    exportToPETFormat(saveFileDialog.FileName, false);
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A number typed into textBox1 sets the current frame's antialias amount and moves
        /// trackBar2 to match. The value is scaled by 10000 and clamped to 0..10000, so "0.25" sets
        /// the bar to 2500, while "1.5" pins the bar at 10000 but stores 1.5 unchanged. Text that
        /// does not parse is ignored, and parsing follows the current culture.
        /// </summary>
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (imageInfo == null)
                return;

            float result = 0.0f;

            if (float.TryParse(textBox1.Text, out result))
            {
                float r = result * 10000.0f;
                if (r > 10000)
                    r = 10000;
                else if (r < 0)
                    r = 0;

                trackBar2.Value = (int)r;

                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.antialiasAmount = result;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }
    }
}
