using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace C64VideoEditor
{
    public partial class Form1 : Form
    {

        #region PETSCII Image Stuff

        /// <summary>
        /// Only width is scaled: the height argument is overwritten with 200 before use, so width
        /// 160 with scale 2 gives a 320x200 bitmap whatever height was passed. The Bitmap(Image,
        /// Size) constructor redraws the source stretched to that size.
        /// </summary>
        public static Image resizeImage(Image imgToResize, int width, int height, float scale)
        {
            width = (int)(width * scale);
            height = 200;
            Size size = new Size(width, height);
            return new Bitmap(imgToResize, size);
        }


        #region PETSCII WRITE TO FILE

        /// <summary>
        /// The handler saves the character screen, not sprites, by calling savePETSCIICola.
        /// </summary>
        private void saveSprites_Click(object sender, EventArgs e)
        {
            savePETSCIICola();
        }

        /// <summary>
        /// Nothing is written if the dialog is cancelled. On OK the chosen path goes to
        /// exportToPETFormat with the repacking flag set, so the file gets the 1506-byte form
        /// rather than the 2005-byte buffer.
        /// </summary>
        public void savePETSCIICola()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = "TPE";
                sfd.Filter = "PetsciiCola (*.TPE)|*.TPE|All files (*.*)|*.*";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    exportToPETFormat(sfd.FileName, true);
                }
            }
        }

        /// <summary>
        /// Builds a 2005-byte buffer. Bytes 0-1 hold 40 and 25, byte 2 the border colour, byte 3
        /// the background, byte 4 the case flag, bytes 5-1004 the screen codes and 1005-2004 the
        /// colours, both row by row. With the flag set the buffer is repacked before writing.
        /// Always returns true, and errors from the file or the Tag casts propagate as exceptions.
        /// </summary>
        private bool exportToPETFormat(string filenameToWrite, bool exportAsPETSCIICola)
        {
            // 1000 bytes screen char data
            // 1000 bytes colour char data.
            // 2000 bytes total

            int colourBase = 1000;
            int charBase = 1000;

            // The extra 5 bytes make room for the header ahead of the two 1000-byte blocks.
            byte[] imageByteArray = new byte[colourBase + charBase + 5];

            imageByteArray[0] = 40;
            imageByteArray[1] = 25;

            // Colour indices come from the Tag of the two palette buttons, unboxed as int and then
            // truncated to a byte.
            imageByteArray[2] = (byte)(int)buttonBorder.Tag; // Border.
            imageByteArray[3] = (byte)(int)buttonBackgroundColour.Tag; // Background colour

            // Byte 4 is 0 when the current frame uses the lower-case set and 1 otherwise,
            // including when imageInfo is null. createPetsciiCola inverts it, and
            // createPetsciiCInfo reads 1 as upper.
            if (imageInfo != null && imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag)
            {
                imageByteArray[4] = 0;
            }
            else
            {
                imageByteArray[4] = 1;
            }

            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {

                    // Chars
                    int arrayWriteIndex = (y * 40) + x;
                    // Cells follow the 5-byte header row by row: cell x=3, y=2 goes to 2*40+3+5 =
                    // 88 and its colour to 88+1000 = 1088. The source arrays are indexed [x][y],
                    // column first.
                    arrayWriteIndex += 5;
                    imageByteArray[arrayWriteIndex] = (byte)finalImageInfo.json.charIndexArray[x][y];

                    // Colours
                    imageByteArray[arrayWriteIndex + colourBase] = (byte)finalImageInfo.json.charColorIndexArray[x][y];
                }
            }

            if (exportAsPETSCIICola)
            {
                // From here on the buffer is the 1506-byte packed form, and that form is what gets
                // written.
                imageByteArray = createPetsciiCola(imageByteArray);
            }

            using (FileStream fs = File.Create(filenameToWrite))
            {
                fs.Write(imageByteArray, 0, imageByteArray.Length);
                fs.Close();
            }

            return true;
        }


        /// <summary>
        /// Repacks a buffer in exportToPETFormat's 2005-byte layout into 1506 bytes. These are
        /// three ASCII header letters, a case byte, the background, the border, the 1000 screen
        /// codes unchanged, then the 1000 colours two per byte. The input must be at least 2005
        /// bytes, or the colour reads throw.
        /// </summary>
        public byte[] createPetsciiCola(byte[] byteArray)
        {
            byte[] newByteArray = new byte[1006 + 500];

            int newArrayIndex = 0;

            // First create header data
            newByteArray[newArrayIndex++] = (byte)'T';
            newByteArray[newArrayIndex++] = (byte)'P';
            newByteArray[newArrayIndex++] = (byte)'E';
            // The flag is inverted, so 1 here means lower case. Background is written before
            // border, the reverse of the input order.
            newByteArray[newArrayIndex++] = (byte)(1-byteArray[4]);
            newByteArray[newArrayIndex++] = byteArray[3];
            newByteArray[newArrayIndex++] = byteArray[2];

            // Write charIndexArray.
            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    int indexRead = (y * 40) + x;
                    newByteArray[newArrayIndex++] = byteArray[5 + indexRead];
                }
            }

            // Write colours.
            for (int i = 0; i < 1000; i+=2)
            {
                // Each output byte takes the even cell's colour in its low nibble and the odd
                // cell's in its high nibble: colours 3 and 5 give 3 | (5 << 4) = 0x53. Values are
                // not masked, so the packing holds only for colour indices 0-15.
                int combined = byteArray[1005 + i];
                int value2 = byteArray[1005 + i + 1];

                value2 <<= 4;
                combined |= value2;

                newByteArray[newArrayIndex++] = (byte)combined;
            }
            return newByteArray;
        }

        /// <summary>
        /// Renders the same 2005-byte layout as C source text. It writes a declaration line, then
        /// border and background, then 25 lines of screen codes and 25 of colours. A closing brace,
        /// a META comment with size and case, and a fixed credit line follow. Strings are joined
        /// with +=, so each step copies the growing text.
        /// </summary>
        public string createPetsciiCInfo(byte[] byteArray)
        {
            string result = "unsigned char frame0000[]={// border,bg,chars,colors";
            result += "\r\n";
            result += byteArray[2].ToString() + ",";
            result += byteArray[3].ToString() + ",";
            result += "\r\n";

            // Pass 0 emits screen codes and pass 1 colours; adding 1000 per pass makes pass 1 read
            // from offset 1005.
            for (int colorChars = 0; colorChars < 2; colorChars++)
            {
                for (int y = 0; y < 25; y++)
                {
                    for (int x = 0; x < 40; x++)
                    {
                        // Chars
                        int arrayReadIndex = (y * 40) + x;
                        arrayReadIndex += (colorChars * 1000);
                        result += byteArray[5 + arrayReadIndex];
                        // A comma follows every value but the array's last, so the lines join
                        // into one C array.
                        if (x != 39 || y != 24 || colorChars != 1)
                        {
                            result += ",";
                        }
                    }

                    result += "\r\n";
                }
            }

            result += "};\r\n";
            result += "// META: 40 25 C64 ";
            // Byte 4 is 1 when the lower-case set is not in use, matching exportToPETFormat.
            if (byteArray[4] == 1)
            {
                result += "upper";
            }
            else
            {
                result += "lower";
            }
            result += "\r\n";
            result += "// PetSCII Compositor - Sam Example / Demo Crew 2021";
            result += "\r\n";
            return result;
        }

        #endregion


        /// <summary>
        /// Starts a new selection: it empties the stored region so the Paint handler shades
        /// nothing, and records the anchor corner that selectArea measures from. menusOpen is reset
        /// so later moves are accepted. Does nothing while the box has no image.
        /// </summary>
        private void selectImagePictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectImagePictureBox.Image == null)
            {
                return;
            }
            menusOpen = 0;

            Rectangle newRect = new Rectangle(0, 0, 0, 0);
            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion = newRect;

            RectStartPoint = e.Location;
            selectImagePictureBox.Invalidate();
        }

        /// <summary>
        /// Drags update the selection only with the left button held and menusOpen at 0. If a
        /// button-driven select mode is active and the region already has width, that mode's thread
        /// is stopped and the button cleared, so the drag takes over.
        /// </summary>
        private void selectImagePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.Button != MouseButtons.Left)
            {
                return;
            }
            if(menusOpen != 0)
            {
                return;
            }

            if (selectedButton != null)
            {
                if (imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion.Width != 0)
                {
                    stopSelectButtonThread();
                    selectedButton = null;
                }
            }

            selectArea(e.Location);
        }

        /// <summary>
        /// Builds the rectangle from the anchor and the current point in any drag direction: anchor
        /// (100,50) and point (40,80) give x=40, y=50, width 60, height 30. After clamping it
        /// becomes the frame's region and is copied into the selected image. doFullPETSCIIUpdate is
        /// set so the next worker run rebuilds the reference images.
        /// </summary>
        private void selectArea(Point endPoint)
        {
            int width = Math.Abs(RectStartPoint.X - endPoint.X);
            int height = Math.Abs(RectStartPoint.Y - endPoint.Y);
            int x = Math.Min(RectStartPoint.X, endPoint.X);
            int y = Math.Min(RectStartPoint.Y, endPoint.Y);

            limitSelectRange(ref x, ref y, ref width, ref height);

            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion = new Rectangle(x, y, width, height);

            copyRegionToImage(imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion, imageInfo[editingImageIndex], true);

            doFullPETSCIIUpdate = true;

            // Doesn't need to normally update here, because we're only moving the selection, and nothing's changed in terms of the image itself.
            pictureBoxColors.Refresh();
            // The control is given the frame's selected image itself, not a clone.
            pictureBoxSelected.Image = imageInfo[editingImageIndex].frameList[editingParamIndex].selectedImage;

            selectImagePictureBox.Refresh();

            CharScreenPicture.Refresh();
            pictureBoxGreyScale.Refresh();
        }


        /// <summary>
        /// Draws glyph charIndex from c64CharSet into destRegion, tinted with color. The sheet
        /// holds 32 glyphs per row of 8x8 cells, so index 65 is row 2, column 1, at source pixel
        /// (8,16). The matrix keeps each channel and adds -(255-c)/255 to it, clamped to 0-1. A
        /// full channel becomes c/255: for R=136, 1.0 becomes about 0.533. Darker channels drop
        /// further.
        /// </summary>
        public void displayChar(Bitmap destBitmap, int charIndex, Rectangle destRegion, Color color)
        {

            using (ImageAttributes ia = new ImageAttributes())
            {
                float graphicSetPower = -1.0f;

                ColorMatrix cm = new ColorMatrix(new float[][]{
                    new float[]{1,0,0,0,0},
                    new float[]{0,1,0,0,0},
                    new float[]{0,0,1,0,0},
                    new float[]{0,0,0,1,0},
                    new float[]{(255-color.R)/255.0f*graphicSetPower,
                            (255-color.G)/255.0f*graphicSetPower,
                            (255-color.B)/255.0f*graphicSetPower, 0, 1}
                    });

                ia.SetColorMatrix(cm);

                int y = (charIndex / 32);
                int x = charIndex % 32;

                x *= 8;
                y *= 8;

                // The draw runs on the UI thread through finalPictureBox.Invoke. Invoke waits for
                // the delegate to finish, so ia is disposed only after DrawImage has used it.
                finalPictureBox.Invoke((MethodInvoker)(() =>
                {
                    using (Graphics g = Graphics.FromImage(destBitmap))
                    {
                        g.DrawImage(c64CharSet, destRegion, x, y, 8, 8, GraphicsUnit.Pixel, ia);
                    }
                }
                ));
            }
        }

        private void buttonDither_Click(object sender, EventArgs e)
        {
            // Here to allow forcing an update if the program freezes or doesn't update for some reason.
            if (imageInfo == null) {
                return;
            }
            // Also forces the greyscale and colour reference images to be rebuilt on this run.
            doFullPETSCIIUpdate = true;
            createPETSCII(imageInfo[editingImageIndex]);
        }

        /// <summary>
        /// currentPETSCIIInfo acts as the busy marker. When it is null, it is set, processesRunning
        /// is raised and a new thread runs processPETSCIIThread. When it is set, only
        /// forceAnotherUpdate is raised, so the running worker goes round again. Nothing happens
        /// while allowPETSCIIUpdate is false.
        /// </summary>
        public void createPETSCII(ImageInfo imageInfo) {
            // Takes a ImageInfo structure and creates a PETSCII image from it.

            if(allowPETSCIIUpdate == false) {
                return;
            }        

            if (currentPETSCIIInfo == null) {
                processesRunning++;
                // Brightness is read on the calling thread and passed by value, so later changes
                // only reach a rerun.
                float brightness = imageInfo.frameList[editingParamIndex].parameters.brightness;
                currentPETSCIIInfo = imageInfo;

                createPETSCIIThreadInstance = new Thread( ()=> processPETSCIIThread(imageInfo, brightness));
                createPETSCIIThreadInstance.Start();
                return;
            }
            else {
                forceAnotherUpdate = true;
                return;
            }
        }


        /// <summary>
        /// The worker colour-dithers the selection, rebuilds the reference images if flagged,
        /// converts all 1000 cells to glyphs and passes a clone of the screen to
        /// displayPETSCIIFrame. If the form's handle does not exist yet, Invoke cannot be used. In
        /// that case it sleeps 100 ms, drops any pending rerun request, re-reads brightness and
        /// recurses until the handle appears.
        /// </summary>
        public void processPETSCIIThread(ImageInfo imageInfo, float brightness) {

            if (this.IsHandleCreated) {

                // Creates a colour c64 version of an image first.
                imageInfo.frameList[editingParamIndex].c64Image = convertImageToC64WithDither(imageInfo);

                // With no selected image the conversion is skipped, but the release block below
                // still runs and clears the busy marker.
                if (imageInfo.frameList[editingParamIndex].c64Image != null) {


                    // Create greyscale images for user reference, once per image.
                    if (doFullPETSCIIUpdate || brightnessModified) {
                            imageInfo.frameList[editingParamIndex].greyScaleImage = convertBitmapToGreyScale(imageInfo, brightness);
                            // The greyscale image is thresholded to black and white in place
                            // before a copy is shown.
                            dither(imageInfo.frameList[editingParamIndex].greyScaleImage);

                            // Controls get clones, so the worker keeps its own bitmaps for later
                            // runs while the UI paints the copies.
                            Image newImage = (Image)imageInfo.frameList[editingParamIndex].greyScaleImage.Clone();
                            pictureBoxGreyScale.Invoke((MethodInvoker)(() => {
                                pictureBoxGreyScale.Image = newImage;
                            }));
                    }

                    // create colour image for user reference, once per image.
                    if (doFullPETSCIIUpdate || brightnessModified) {
                        imageInfo.frameList[editingParamIndex].colorsImage = getCharColoursFromImage_ColorDitherVersion(imageInfo);

                        Image newImage = (Image)imageInfo.frameList[editingParamIndex].colorsImage.Clone();

                        // Invoke to deal with WinForms crossthread issues.

                        pictureBoxColors.Invoke((MethodInvoker)(() => {
                            pictureBoxColors.Image = newImage;
                        }));

                        // With single colour on, the cell colours just computed are overwritten
                        // with the colour in the selected palette button's Tag.
                        if (imageInfo.frameList[editingParamIndex].parameters.singleColourEnabled) {
                            fillCharColorWithSingleColour(imageInfo, (int) selectedC64ColourButton.Tag);
                        }
                    }


                        // A fresh 320x200 screen is filled with the frame's background colour.
                        // Cells matched to glyph 0 or found clear are not drawn, so they show this
                        // fill.
                        Bitmap charDisplayImage = new Bitmap(320, 200, PixelFormat.Format32bppArgb);

                        Graphics g = Graphics.FromImage(charDisplayImage);
                        Color drawBackColor = c64RGBArray[imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex];

                        g.Clear(drawBackColor);
                        g.Dispose();


                        Rectangle charDisplayRect = new Rectangle(0, 0, 8, 8);
                        Rectangle charOriginRect = new Rectangle(0, 0, 8, 8);

                        float antialiasAmount = imageInfo.frameList[editingParamIndex].parameters.antialiasAmount;
                        // The frame's antialias amount is halved before it is passed to each
                        // cell's SingleChar.
                        antialiasAmount /= 2;

                        for (int y = 0; y < 25; y++) {
                            for (int x = 0; x < 40; x++) {

                                // Display offsets shift where a source cell lands, wrapping
                                // around: with xDisplayOffset 3, source column 38 shows at column
                                // 1. The glyph index is stored at the display position, but the
                                // colour is still read from the source position [x][y].
                                int displayAtX = (x + (int)imageInfo.frameList[editingParamIndex].parameters.xDisplayOffset) % 40;
                                int displayAtY = (y + (int)imageInfo.frameList[editingParamIndex].parameters.yDisplayOffset) % 25;

                                charDisplayRect.X = displayAtX * 8;
                                charDisplayRect.Y = displayAtY * 8;

                                // moreCharsEnabled is passed as the useGreyScale argument. The
                                // cell index is always 0 here and brightness always 1.
                                SingleChar currentScreenChar = createCharfromC64ColorImage(imageInfo.frameList[editingParamIndex].parameters.moreCharsEnabled, 0, imageInfo, x, y, true, antialiasAmount, 1);

                                // A cell whose greyscale data is all zero is stored as code 32
                                // without matching or drawing.
                                bool result = checkForClearChar(currentScreenChar);

                                if (result == false)
                                {

                                    // charsetList[0] is used when the lower-case flag is set,
                                    // charsetList[1] otherwise.
                                    List<SingleChar> charSetUsed = charsetList[0];
                                    if (imageInfo.frameList[editingParamIndex].parameters.useLowerCaseFlag == false)
                                    {
                                        charSetUsed = charsetList[1];
                                    }

                                    int closestCharIndex = findClosestMatch(currentScreenChar, charSetUsed);

                                    imageInfo.frameList[editingParamIndex].parameters.charIndexArray[displayAtX][displayAtY] = closestCharIndex;

                                    // Glyph 0 is recorded in the array but not drawn, leaving the
                                    // background fill.
                                    if (closestCharIndex != 0)
                                    {
                                        if (usePlus4Palette == false)
                                        {
                                            displayChar(charDisplayImage, closestCharIndex, charDisplayRect, c64RGBArray[imageInfo.frameList[editingParamIndex].parameters.charColorIndexArray[x][y]]);
                                        }
                                        else
                                        {
                                            // For the Plus/4 palette the index is split into a row
                                            // (index / 16) and a column (low four bits): index
                                            // 0x53 picks plus4Colours[5][3].
                                            int index = imageInfo.frameList[editingParamIndex].parameters.charColorIndexArray[x][y];
                                            int rows = index / 16;
                                            int cols = index & 0x0f;

                                            displayChar(charDisplayImage, closestCharIndex, charDisplayRect, plus4Colours[rows][cols].c);
                                        }

                                    }
                                }
                                else
                                {
                                    imageInfo.frameList[editingParamIndex].parameters.charIndexArray[displayAtX][displayAtY] = 32;
                                }

                            }

                        }

                        imageInfo.frameList[editingParamIndex].charScreenImage = charDisplayImage;

                        Image newImageCharScreen = (Image)imageInfo.frameList[editingParamIndex].charScreenImage.Clone();

                        displayPETSCIIFrame(newImageCharScreen);
                    }

                    // The busy marker and counter are released only when no rerun is pending. A
                    // pending rerun keeps them held and recurses with fresh brightness, so
                    // processesRunning drops once per started thread. The check and the release
                    // run on the UI thread, so a request made there between them is not lost.
                    bool rerun = false;
                    Invoke((MethodInvoker)(() => {
                        if (!forceAnotherUpdate) {
                            currentPETSCIIInfo = null;
                            doFullPETSCIIUpdate = false;
                            brightnessModified = false;
                            processesRunning--;
                        }
                        else {
                            forceAnotherUpdate = false;
                            rerun = true;
                        }
                    }));
                    if (rerun) {
                        // Brightness is re-read, so a change made during the finished run is used
                        // by the rerun.
                        float brightness2 = imageInfo.frameList[editingParamIndex].parameters.brightness;
                        processPETSCIIThread(imageInfo, brightness2);
                    }
            }
            else {
                Thread.Sleep(100);
                forceAnotherUpdate = false;
                brightness = imageInfo.frameList[editingParamIndex].parameters.brightness;
                processPETSCIIThread(imageInfo, brightness);
            }

        }

        /// <summary>
        /// Returns true only when all 64 greyscale values are exactly 0. Any nonzero value, however
        /// small, sends the cell to matching.
        /// </summary>
        public bool checkForClearChar(SingleChar sc)
        {
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    if (sc.greyScaleData[x, y] != 0)    
                    {
                        return false; // if not completely clear, must not be cleared char.
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new 320x200 ARGB bitmap with the RGB kept. Pixels whose red channel is below
        /// 32 become fully transparent and all others fully opaque; only red is tested. The loops
        /// walk the source's own dimensions, and the source pixels are read, not changed.
        /// </summary>
        public Bitmap clearBackgroundAlpha(Image image)
        {

            FastImageAccess fia = new FastImageAccess();
            FastImageAccess fiaDest = new FastImageAccess();
            Bitmap bitmap = (Bitmap)image;

            fia.sourceBitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, bitmap.PixelFormat);
            fia.bytesPerPixel = Bitmap.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            fia.widthInBytes = fia.sourceBitmapData.Width * fia.bytesPerPixel;

            Bitmap bitmapDest = new Bitmap(320, 200, PixelFormat.Format32bppArgb);

            fiaDest.sourceBitmapData = bitmapDest.LockBits(new Rectangle(0, 0, bitmapDest.Width, bitmapDest.Height),
                ImageLockMode.ReadWrite, bitmapDest.PixelFormat);
            fiaDest.bytesPerPixel = Bitmap.GetPixelFormatSize(bitmapDest.PixelFormat) / 8;
            fiaDest.widthInBytes = fia.sourceBitmapData.Width * fia.bytesPerPixel;

            Color newCol = new Color();
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    getPixel(x, y, fia, ref newCol);

                    byte newAlpha = 255;

                    if (newCol.R < 32)
                    {
                        newAlpha = 0;
                    }

                    newCol = Color.FromArgb(newAlpha, newCol.R, newCol.G, newCol.B);

                    setPixelA(x, y, fiaDest, newCol);
                }
            }

            bitmap.UnlockBits(fia.sourceBitmapData);
            bitmapDest.UnlockBits(fiaDest.sourceBitmapData);

            return bitmapDest;
        }


        /// <summary>
        /// Maps the frame's selected image onto the active palette with error diffusion and returns
        /// a new bitmap; the selected image is cloned, not modified. Each pixel's palette index is
        /// also stored in c64ColorIndexArray[x,y]. The loops are fixed at 320x200, so the selected
        /// image is taken to be that size. Returns null when there is no selected image.
        /// </summary>
        public Bitmap convertImageToC64WithDither(ImageInfo imageInfo) {

            Image inputImage = imageInfo.frameList[editingParamIndex].selectedImage;
            if (inputImage == null) {
                return null;
            }
            Bitmap destBitmap = (Bitmap)inputImage.Clone();
            FastImageAccess fia = new FastImageAccess();

            fia.sourceBitmapData = destBitmap.LockBits(new Rectangle(0, 0, destBitmap.Width, destBitmap.Height),
                ImageLockMode.ReadWrite, destBitmap.PixelFormat);
            fia.bytesPerPixel = Bitmap.GetPixelFormatSize(destBitmap.PixelFormat) / 8;
            fia.widthInBytes = fia.sourceBitmapData.Width * fia.bytesPerPixel;

            Color newCol = Color.Black;
            float[] quantError = new float[3];

            float tempR;
            float tempG;
            float tempB;

            for (int y = 0; y < 200; y++)
            {
                for (int x = 0; x < 320; x++)
                {
                    getPixel(x, y, fia, ref newCol);

                    // Each channel is multiplied by its own weight and then by the brightness
                    // weight, then capped at 255. R=200 with weightR 1.2 and weightBrightness 1.1
                    // gives 264, stored as 255. Only the upper bound is applied.
                    tempR = newCol.R;
                    tempR *= imageInfo.frameList[editingParamIndex].parameters.weightR;
                    tempG = newCol.G;
                    tempG *= imageInfo.frameList[editingParamIndex].parameters.weightG;
                    tempB = newCol.B;
                    tempB *= imageInfo.frameList[editingParamIndex].parameters.weightB;

                    tempR *= imageInfo.frameList[editingParamIndex].parameters.weightBrightness;
                    tempG *= imageInfo.frameList[editingParamIndex].parameters.weightBrightness;
                    tempB *= imageInfo.frameList[editingParamIndex].parameters.weightBrightness;

                    if (tempR > 255)
                    {
                        tempR = 255;
                    }
                    if (tempG > 255)
                    {
                        tempG = 255;
                    }
                    if (tempB > 255)
                    {
                        tempB = 255;
                    }

                    // Look up (and store) the colour in the c64 colour range. Allows faster talk back and user interaction.
                    newCol = Color.FromArgb((byte)tempR, (byte)tempG, (byte)tempB);
                    // The returned index selects an entry of c64RGBArray. With the Plus/4 palette,
                    // index / 16 picks the row of plus4Colours and the low four bits the column.
                    int closest = findClosestColour(newCol);
                    c64ColorIndexArray[x, y] = closest;

                    Color drawCol = Color.Magenta;
                    if (usePlus4Palette == false)
                    {
                        drawCol = c64RGBArray[closest];
                    }
                    else
                    {
                        int index1 = closest / 16;
                        int index2 = closest & 0x0f;

                        drawCol = plus4Colours[index1][index2].c;
                    }

                    // Apply it to the image.
                    setPixel(x, y, fia, drawCol);
                    // The error is the adjusted colour minus the palette colour actually drawn,
                    // per channel, and may be negative.
                    quantError[0] = (newCol.R - drawCol.R);
                    quantError[1] = (newCol.G - drawCol.G);
                    quantError[2] = (newCol.B - drawCol.B);

                    //A = 7 / 16

                    // B = 5 / 16

                    // C = 3 / 16

                    // D = 1 / 16

                    if (x < 319)
                    {
                        getPixel(x + 1, y, fia, ref newCol);
                        ditherColor(newCol, quantError, 7.0 / 16, ref newCol);
                        setPixel(x + 1, y, fia, newCol);
                    }
                    if (y + 1 != 200)
                    {
                        if (x > 0)
                        {
                            getPixel(x - 1, y + 1, fia, ref newCol);
                            ditherColor(newCol, quantError, 3.0 / 16, ref newCol);
                            setPixel(x - 1, y + 1, fia, newCol);
                        }

                        getPixel(x, y + 1, fia, ref newCol);
                        ditherColor(newCol, quantError, 5.0 / 16, ref newCol);
                        setPixel(x, y + 1, fia, newCol);

                        if (x + 1 < 320)
                        {
                            getPixel(x + 1, y + 1, fia, ref newCol);
                            ditherColor(newCol, quantError, 1.0 / 16, ref newCol);
                            setPixel(x + 1, y + 1, fia, newCol);
                        }

                    }
                }
            }

            destBitmap.UnlockBits(fia.sourceBitmapData);
            return destBitmap;

        }

        /// <summary>
        /// Adds errorMultiply times each channel's error to the colour, clamps to 0-255 and
        /// truncates to byte. Color.FromArgb with three arguments makes the result fully opaque.
        /// </summary>
        public void ditherColor(Color color, float[] RGBError, double errorMultiply, ref Color outColor)
        {

            double R = color.R;
            double G = color.G;
            double B = color.B;
            R += RGBError[0] * errorMultiply;
            G += RGBError[1] * errorMultiply;
            B += RGBError[2] * errorMultiply;

            R = limit(R, 0, 255);
            G = limit(G, 0, 255);
            B = limit(B, 0, 255);

            outColor = Color.FromArgb((byte)R, (byte)G, (byte)B);

        }

        /// <summary>
        /// Clamps v into [min, max]; min is tested first, so the result is min whenever v &lt; min.
        /// </summary>
        public double limit(double v, double min, double max)
        {
            if (v < min)
            {
                v = min;
            }
            else if (v > max)
            {
                v = max;
            }
            return v;
        }


        /// <summary>
        /// Turns the image black and white in place by thresholding its red channel at 128, with
        /// integer error diffusion. Values are held in the shared ditherBuffer field, one int per
        /// pixel, so they may leave 0-255 while error spreads. Returns at once for null; a non-null
        /// image must be a Bitmap, since it is cast.
        /// </summary>
        public void dither(Image image)
        {
            if (image == null)
            {
                return;
            }

            FastImageAccess fia = new FastImageAccess();

            Bitmap bitmap = (Bitmap)image;

            fia.sourceBitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, bitmap.PixelFormat);
            fia.bytesPerPixel = Bitmap.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            fia.widthInBytes = fia.sourceBitmapData.Width * fia.bytesPerPixel;

            Color newCol = new Color();
            ditherBuffer = new int[bitmap.Height][];

            for (int y = 0; y < bitmap.Height; y++)
            {
                ditherBuffer[y] = new int[bitmap.Width];

                for (int x = 0; x < bitmap.Width; x++)
                {
                    getPixel(x, y, fia, ref newCol);
                    ditherBuffer[y][x] = newCol.R;
                }
            }


            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    int oldPixel = ditherBuffer[y][x];
                    int newPixel = 0;

                    if (oldPixel >= 128)
                    {
                        newPixel = 255;
                    }
                    // Example: 100 becomes 0 with error 100, adding 700>>4 = 43 right, 300>>4 = 18
                    // below-left, 500>>4 = 31 below and 100>>4 = 6 below-right. For a negative
                    // error, >> 4 rounds toward minus infinity: -385 >> 4 is -25.
                    int quantError = oldPixel - newPixel;

                    // apply to image.

                    ditherBuffer[y][x] = newPixel;

                    if (x + 1 < image.Width)
                    {
                        ditherBuffer[y][x + 1] += (quantError * 7) >> 4;
                    }

                    if (y + 1 != image.Height)
                    {
                        if (x > 0)
                        {
                            ditherBuffer[y + 1][x - 1] += (quantError * 3) >> 4;
                        }

                        ditherBuffer[y + 1][x] += (quantError * 5) >> 4;

                        if (x + 1 < image.Width)
                        {
                            ditherBuffer[y + 1][x + 1] += (quantError * 1) >> 4;
                        }
                    }

                }
            }


            // Error only reaches unvisited pixels, so every buffered value is 0 or 255 by now. The
            // column-first write order does not matter.
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    int newDisplayColor_R = ditherBuffer[y][x];

                    Color newDisplayColor = Color.FromArgb(255, newDisplayColor_R, newDisplayColor_R, newDisplayColor_R);

                    setPixel(x, y, fia, newDisplayColor);
                }

            }
            bitmap.UnlockBits(fia.sourceBitmapData);

        }


        /// <summary>
        /// Rebuilds the ref list with 256 glyphs cut from a sheet 32 glyphs across. List position
        /// equals screen code, and that position is what findClosestMatch returns. The antialias
        /// amount comes from trackBar2, or from the current frame's parameters once imageInfo
        /// exists, and is divided by 20000 in all: 5000 gives 0.25.
        /// </summary>
        public void createCharSet(Image charset, ref List<SingleChar> charsetList)
        {   // charsetList will be a output at this point.

            float antialiasAmount = trackBar2.Value;

            if(imageInfo != null) {
                antialiasAmount = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.antialiasAmount;
            }

            antialiasAmount /= 10000;
            antialiasAmount /= 2;

            charsetList = new List<SingleChar>();

            SingleChar newSingleChar = null;

            for (int i = 0; i < 256; i++)
            {
                int y = (i / 32);
                int x = i % 32;

                newSingleChar = createCharfromImage(i, charset, x, y, true, antialiasAmount);

                charsetList.Add(newSingleChar);
            }
        }


        /// <summary>
        /// Wraps SingleChar.storeMonochromeData for the glyph at cell (x, y) of the sheet, with the
        /// final flag false.
        /// </summary>
        public SingleChar createCharfromImage(int index, Image image, int x, int y, bool doAntialias, float antiAliasAmount)
        {
            SingleChar thisChar = new SingleChar(index);

            thisChar.storeMonochromeData(image, x, y, doAntialias, antiAliasAmount, false);

            return thisChar;
        }


       /// <summary>
       /// Builds the SingleChar for one cell (x, y) of the working image, passing the current
       /// frame's background colour from c64RGBArray.
       /// </summary>
       public SingleChar createCharfromC64ColorImage(bool useGreyScale, int index, ImageInfo imageInfo, int x, int y, bool doAntialias, float antiAliasAmount, float brightness)
        {

            SingleChar thisChar = new SingleChar(index);

            thisChar.storeMonochromeDataAndCalculateBrightnessFromC64RGB(useGreyScale, imageInfo, x, y, doAntialias, antiAliasAmount, c64RGBArray[imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex], brightness);

            return thisChar;
        }

        /// <summary>
        /// Linear scan that returns the list position of the enabled glyph with the smallest
        /// compareChars score. Only a strictly smaller score replaces the best, so ties go to the
        /// lower index. If no glyph is enabled it returns 0.
        /// </summary>
        public int findClosestMatch(SingleChar imageChar, List<SingleChar> charsetList)
        {
            // This is the core of what we want to achieve here.
            // Now the current single char has been stored with with AA applied, centered, etc, we need to find 
            // the closest match, and apply that to the array.

            bool first = true;
            float closestValue = 0;
            int closestIndex = 0;

            for (int i = 0; i < charsetList.Count; i++)
            {
                if (charsetList[i].enabled == true)
                {
                    float result = compareChars(charsetList[i], imageChar);

                    if (result < closestValue || first)
                    {
                        first = false;
                        closestValue = result;
                        closestIndex = i;
                    }
                }
            }

            return closestIndex;
        }

        /// <summary>
        /// Sum of squared differences over the 8x8 antialiased values, so 0 means identical and
        /// argument order does not matter. One pixel differing by 0.5 adds 0.25.
        /// </summary>
        public float compareChars(SingleChar c1, SingleChar c2)
        {
            // goes through both c1 and c2
            // compare them, squaring the closeness

            float[,] differenceArray = new float[8, 8];
            float totalDifference = 0;
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    differenceArray[x, y] = (c1.antialiasedData[x, y] - c2.antialiasedData[x, y]);
                    differenceArray[x, y] *= differenceArray[x, y];

                    totalDifference += differenceArray[x, y];
                }
            }

            return totalDifference;
        }

        #endregion

        /// <summary>
        /// Nearest-neighbour resample of sourceRect into a new bitmap of destSize, in the source's
        /// pixel format, copying pixel bytes as stored. The scale is source size over destination
        /// size: 640 into 320 gives 2, so destination x=10 reads source column sourceRect.X+20. A
        /// call made while the locked field is set returns null at once.
        /// </summary>
        private unsafe Bitmap convertBitmapAndScale(Bitmap originalBitmap, Rectangle sourceRect, Size destSize)
        {
            if (locked)
            {
                return null;
            }
            locked = true;

            Bitmap destBitmap = new Bitmap(destSize.Width, destSize.Height, originalBitmap.PixelFormat);

            BitmapData bmData1 = originalBitmap.LockBits(new Rectangle(0, 0, originalBitmap.Width, originalBitmap.Height),
                ImageLockMode.ReadWrite, originalBitmap.PixelFormat);

            BitmapData bmData2 = destBitmap.LockBits(new Rectangle(0, 0, destSize.Width, destSize.Height),
                ImageLockMode.ReadWrite, originalBitmap.PixelFormat);

            int pixelBytes = Bitmap.GetPixelFormatSize(originalBitmap.PixelFormat) / 8;

            byte* ptr1 = (byte*)bmData1.Scan0;
            byte* ptr2 = (byte*)bmData2.Scan0;

            float scaleX = (float)sourceRect.Width / destSize.Width;
            float scaleY = (float)sourceRect.Height / destSize.Height;

            for (int y = 0; y < destSize.Height; y++)
            {

                int tempY = (int)(y * scaleY);

                byte* srcRow = ptr1 + ((tempY + sourceRect.Y) * bmData1.Stride);
                byte* outRow = ptr2 + (y * bmData2.Stride);

                for (int x = 0; x < destSize.Width; x++)
                {
                    int tempX = (int)(x * scaleX);

                    tempX += sourceRect.X;
                    tempX *= pixelBytes;

                    // Four bytes are always read per pixel, but the fourth is written only when
                    // the format has four bytes per pixel.
                    int r = srcRow[tempX];
                    int g = srcRow[tempX + 1];
                    int b = srcRow[tempX + 2];
                    int a = srcRow[tempX + 3];

                    int outIndex = x * pixelBytes;
                    outRow[outIndex] = (byte)r;
                    outRow[outIndex + 1] = (byte)g;
                    outRow[outIndex + 2] = (byte)b;
                    if (pixelBytes == 4)
                    {
                        outRow[outIndex + 3] = (byte)a;
                    }
                }
            }


            destBitmap.UnlockBits(bmData2);
            originalBitmap.UnlockBits(bmData1);

            locked = false;
            return destBitmap;
        }

        private Bitmap copyBitmapSelection(Bitmap sourceBitmap, Rectangle sourceRect, Bitmap destBitmap, Rectangle destRect)
        {
            // Copies data from one region in the source image, and stretches it to fill the entirety of the destination region.
            FastImageAccess fiaDest = new FastImageAccess();
            FastImageAccess fiaSource = new FastImageAccess();

            fiaDest.sourceBitmapData = destBitmap.LockBits(new Rectangle(0, 0, destBitmap.Width, destBitmap.Height),
                ImageLockMode.ReadWrite, destBitmap.PixelFormat);
            fiaDest.bytesPerPixel = Bitmap.GetPixelFormatSize(destBitmap.PixelFormat) / 8;
            fiaDest.widthInBytes = fiaDest.sourceBitmapData.Width * fiaDest.bytesPerPixel;


            fiaSource.sourceBitmapData = sourceBitmap.LockBits(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height),
                ImageLockMode.ReadWrite, sourceBitmap.PixelFormat);
            fiaSource.bytesPerPixel = Bitmap.GetPixelFormatSize(sourceBitmap.PixelFormat) / 8;
            fiaSource.widthInBytes = fiaSource.sourceBitmapData.Width * fiaSource.bytesPerPixel;



            var stepDivideBy = 1;

            float divX = (float)sourceRect.Width / destRect.Width;
            float divY = (float)sourceRect.Height / destRect.Height;

            for (int y = 0; y < destRect.Height; y+=stepDivideBy)
            {
                // Each destination pixel samples the source at its offset times the size ratio,
                // truncated. A sourceRect 80 wide stretched to 320 gives a ratio of 0.25, so
                // destination x=5 samples sourceRect.X+1.
                float yToSample = sourceRect.Y + (y*divY);
                Color newColor = Color.Black;
                for (int x = 0; x < destRect.Width; x += stepDivideBy)
                {
                    getPixel((int)(sourceRect.X + x*divX), (int)yToSample, fiaSource, ref newColor);
                    // Any nonzero red maps to c64RGBArray[14] and zero red to c64RGBArray[6], so
                    // the copy has exactly two colours.
                    if (newColor.R > 0)
                    {
                        newColor = c64RGBArray[14]; // light blue
                    }
                    else
                    {
                        newColor = c64RGBArray[6]; // Dark blue
                    }
                    setPixel(destRect.X + x, destRect.Y + y, fiaDest, newColor);
                }
            }

            sourceBitmap.UnlockBits(fiaSource.sourceBitmapData);
            destBitmap.UnlockBits(fiaDest.sourceBitmapData);

            return destBitmap;
        }

        /// <summary>
        /// Forces width and height to at least 1 and keeps the rectangle inside 320x200. x=300,
        /// w=50 becomes w=20, and x=-10, w=30 becomes x=0, w=20. On each axis the far edge is
        /// checked first and the negative start only if the far edge fits.
        /// </summary>
        private void limitSelectRange(ref int x, ref int y, ref int w, ref int h)
        {
            if (w < 1)
            {
                w = 1;
            }
            if (h < 1)
            {
                h = 1;
            }

            if (x + w > 320)
            {
                w = 320 - x;
            }
            else if (x < 0)
            {
                w = w + x;
                x = 0;
            }

            if (y + h > 200)
            {
                h = 200 - y;
            }
            else if (y < 0)
            {
                h = h + y;
                y = 0;
            }
        }

        /// <summary>
        /// With a button-driven select mode active, release ends the mode if a region was dragged.
        /// A plain click instead replaces a colour at the click point through handleReplaceColour.
        /// Whenever imageInfo exists, createPETSCII is then requested, which starts a worker or
        /// queues a rerun.
        /// </summary>
        public void selectImagePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
                if (imageInfo != null)
                {
                    if (selectedButton != null) { // Drags select area when we have mouse button selected. Otherwise, make sure to forceWhiteout the image again.
                        if (imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion.Width != 0)
                        {
                            stopSelectButtonThread();
                            selectedButton = null;
                        }
                        else
                        {
                            int x = e.Location.X;
                            int y = e.Location.Y;

                            handleReplaceColour(selectImagePictureBox.Image, x, y);
                        }
                    }
                    // Now we want to get the three regions created from the PETSCII window we have, and pick the closest set of colours.
                    // The new colour set is applied before the next edit image is loaded.

                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }

        /// <summary>
        /// The stored region is shaded with selectionBrush only when it has positive width and
        /// height. While forceSelect is nonzero, each paint skips the shading and counts it down,
        /// so a value of n hides the region for the next n paints.
        /// </summary>
        private void selectImagePictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (selectImagePictureBox.Image != null)
            {
                if (imageInfo == null) {
                    return;
                }

                if (forceSelect == 0) {
                    if (imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion.Width > 0) {
                        if (imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion.Height > 0)  {
                            e.Graphics.FillRectangle(selectionBrush, imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion);
                        }
                    }
                }
                else
                {
                    forceSelect--;
                }
            }
        }

        /// <summary>
        /// Clamps a rectangle through the ref overload and stores the result as the current frame's
        /// selection region. Rectangle is a struct, so the caller's value is not changed.
        /// </summary>
        public void limitSelectRange(Rectangle rect)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;
            limitSelectRange(ref x, ref y, ref width, ref height);
            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.selectRegion = new Rectangle(x, y, width, height);
        }
    }
}
