/*
 * Converts the current frame's picture into the data and colours used for character conversion,
 * and keeps the form's controls in step with that frame's settings. It makes a brightness-scaled
 * greyscale copy of the selected image, matches source colours to the nearest palette slot in RGB
 * or HSV space, and picks one colour for each 8x8 cell. It also draws the 256-character grid with
 * its highlights. Almost every handler edits
 * `imageInfo[editingImageIndex].frameList[editingParamIndex].parameters` and then calls
 * createPETSCII to rebuild. Counters such as UILowerCaseUser stop checkbox events raised by code
 * from causing a rebuild. Two background threads that loop forever flash the selected buttons, and
 * they touch controls only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace C64VideoEditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a 320x200 24-bit greyscale bitmap from the selected image of the frame at
        /// editingParamIndex. Each pixel's weighted luminance is multiplied by four times the
        /// brightness argument and clamped to 0-255. The loops run over the source image's size, so
        /// the source must fit inside 320x200.
        /// </summary>
        private Bitmap convertBitmapToGreyScale(ImageInfo imageInfo,float brightness)
        {
            Bitmap bmDest=new Bitmap(320,200,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The body runs on the UI thread through the picture box's Invoke. The call blocks
            // until the body finishes, so bmDest is filled by the time it is returned.
            pictureBoxSelected.Invoke(new MethodInvoker(delegate { 
            Image srcImage=imageInfo.frameList[editingParamIndex].selectedImage;
            FastImageAccess fastSrcImage=new FastImageAccess();
            FastImageAccess fastDestImage=new FastImageAccess();
            // Locking both bitmaps gives getPixel and setPixel direct access to the pixel bytes.
            // bytesPerPixel and widthInBytes give them the row stride: 3 bytes per pixel here, so
            // a 320-pixel row is 960 bytes.
            fastDestImage.sourceBitmapData=bmDest.LockBits(new Rectangle(0,0,bmDest.Width,bmDest.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,bmDest.PixelFormat);
            fastDestImage.bytesPerPixel=Image.GetPixelFormatSize(bmDest.PixelFormat)/8;
            fastDestImage.widthInBytes=fastDestImage.sourceBitmapData.Width*fastDestImage.bytesPerPixel;

            Bitmap bmSrc=(Bitmap)srcImage;
            fastSrcImage.sourceBitmapData=bmSrc.LockBits(new Rectangle(0,0,bmSrc.Width,bmSrc.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,bmSrc.PixelFormat);
            fastSrcImage.bytesPerPixel=Image.GetPixelFormatSize(bmSrc.PixelFormat)/8;
            fastSrcImage.widthInBytes=fastSrcImage.sourceBitmapData.Width*fastSrcImage.bytesPerPixel;
            //get colour at point 0,0 for the backgorund colour
            Color c=new Color();
            getPixel(0, 0, fastSrcImage, ref c);
            Color oc = new Color();
            Color backgroundColor=c64RGBArray[imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex];
            float fBrightness = brightness;
            // The brightness is scaled by four. A grey pixel of (100,100,100) at brightness 0.5
            // gives 30+59+20=109, times 2 = 218.
            fBrightness*=4f;
            for(int y=0;y<srcImage.Height;y++)
            {
                for(int x=0;x<srcImage.Width;x++)
                {

                    getPixel(x,y,fastSrcImage,ref oc);
                    int r=oc.R-backgroundColor.R;
                    int g = oc.G - backgroundColor.G;
                    int b = oc.B - backgroundColor.B;
                    if(r<0)r=-r;
                    if(g<0)g=-g;
                    if(b<0)b=-b;
                    float tr=.30f*oc.R;
                    float tg=.59f*oc.G;
                    float tb=.20f*oc.B;
                    int t=(int)((tr+tg+tb)*fBrightness);
                    // Clamping keeps t a valid byte for Color.FromArgb. Bright pixels at high
                    // brightness would otherwise exceed 255 and make it throw.
                    if(t>255)t=255;
                    if(t<0)t=0;
                    Color finalColor=Color.FromArgb(255,t,t,t);
                    setPixel(x, y, fastDestImage, finalColor);
                }
            }
            // Both bitmaps must be unlocked before anything draws or reads them through GDI+. The
            // source is still the frame's live image after this.
            bmSrc.UnlockBits(fastSrcImage.sourceBitmapData);
            bmDest.UnlockBits(fastDestImage.sourceBitmapData);
            }) );
            return bmDest;
        }

        /// <summary>
        /// The weights .3, .59 and .11 sum to 1, so t stays within 0-255. White gives 255 and black
        /// gives 0, and the alpha passes through unchanged.
        /// </summary>
        public static Color getGreyScaleFromColor(Color oc)
        {
            int t=(int)(oc.R*.3+oc.G*.59+oc.B*.11);
            return Color.FromArgb(oc.A,t,t,t);
        }
        private void Form1_Load(object sender, EventArgs e)
        {

        }




        // Update the UI and character set when the image selection scroll bar is updated. 
        private void imageSelectScroll(object sender, ScrollEventArgs e)
        {
            // A scroll that lands on the same value is ignored, so the current frame is not saved
            // or reloaded for nothing.
            if (e.NewValue != e.OldValue)
            {
                // The frame being edited is stored in the image being left before
                // editingImageIndex changes. The new image's remembered frame is then restored, so
                // each image reopens on the frame last edited in it.
                imageInfo[editingImageIndex].currentFrame = editingParamIndex;
                editingImageIndex = e.NewValue;
                editingParamIndex = imageInfo[editingImageIndex].currentFrame;
                setImage();
            }
        }
        //--------------------------------------------------------------
        //set image using editingImageIndex
        //--------------------------------------------------------------
        private void setImage()
        {
            // With userInput false, handlers that check it, such as singleColour and the greyscale
            // checkbox, treat the scroll-bar reset as a change made by code.
            userInput = false;
            frameSelectScrollBar.Maximum = imageInfo[editingImageIndex].frameList.Count - 1;
            frameSelectScrollBar.Value = 0;
            imageNumber.Text = "Image:" + (editingImageIndex + 1).ToString() + "/" + imageInfo.Count;
            userInput = true;
            showFrame(editingParamIndex);
            // The lowercase flag and the charset view are taken from the newly selected frame
            // after it is shown.
            finalImageLowerCase = imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag;
            setCharset();
        }
        //--------------------------------------------------------------
        //used to change between lower and uppercase charsets
        private void charsetCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // A nonzero counter means UI_setLowerCase changed the checkbox from code. That event
            // only uses up one count, and the frame's flag is left as it is.
            if (UILowerCaseUser == 0)
            {
                // toggleCharset flips c64CharSet without looking at the checkbox. It relies on the
                // charset and the checkbox being in step before each user click.
                toggleCharset();

                if (imageInfo != null)
                {
                    finalImageLowerCase = charsetCheckbox.Checked;
                    imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag = charsetCheckbox.Checked;
                    // The flag is written to the current frame before createPETSCII, so the
                    // rebuild uses the newly chosen case.
                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }
            else UILowerCaseUser--;
        }

        /// <summary>
        /// Sets the active charset table directly from a flag, unlike toggleCharset. It does not
        /// refresh the grid picture.
        /// </summary>
        private void selectCharSet(bool isLowerCase)
        {
            if (isLowerCase)
            {
                c64CharSet = c64charset_lowercase;
            }
            else
            {
                c64CharSet = c64charset_uppercase;
            }
        }

        public void setCharset()
        {
            // This is a reference comparison against the lowercase table. Index 0 of the grid
            // bitmaps and charset list is the lowercase set and index 1 the uppercase set.
            if (c64CharSet == c64charset_lowercase)
            {
                Image img = highlightEnabledChars(charsetC64GridBitmaps[0], charsetList[0], 0);
                pictureBoxC64CharSet.Image = img;
            }
            else
            {
                Image img = highlightEnabledChars(charsetC64GridBitmaps[1], charsetList[1], 1);
                pictureBoxC64CharSet.Image = img;
            }
        }

        public void toggleCharset()
        {
            if (c64CharSet == c64charset_lowercase)
            {
                c64CharSet = c64charset_uppercase;

            }
            else
            {
                c64CharSet = c64charset_lowercase;

            }
            setCharset();
        }

        /// <summary>
        /// Returns a copy of a 16x16 character grid image with overlays. A translucent red fill
        /// marks each disabled character, a white outline marks charToDraw while charButton is
        /// checked, and a light cyan outline marks charUnderFinal. The cyan outline is drawn later
        /// in the same pass, so it sits on top when both mark one cell. charset needs at least 256
        /// entries.
        /// </summary>
        private Image highlightEnabledChars(Image image, List<SingleChar> charset, int upperLower)
        {
            if (upperLower != lastUpperLower)
            {
                lastUpperLower = upperLower;
            }
            // Drawing on a clone leaves the cached grid bitmap unmarked, so highlights from one
            // call never build up into the next.
            Image retVal = (Image)image.Clone();
            Graphics graphics = Graphics.FromImage(retVal);
            Brush brushHighlight = new SolidBrush(Color.FromArgb(100, 255, 0, 0));
            Brush brushSelect = new SolidBrush(Color.White);
            Brush brushUnder = new SolidBrush(Color.LightCyan);
            // Cell size comes from the image size. A 256x256 grid image gives 16x16 pixel cells,
            // and character i sits at column i%16 and row i/16.
            int width = retVal.Width / 16;
            int height = retVal.Height / 16;
            for (int i = 0; i < 256; i++)
            {
                int x = (i % 16);
                int y = (i / 16);
                // The alpha of 100 tints disabled characters red while leaving their glyphs
                // visible.
                if (false == charset[i].enabled)
                {
                    graphics.FillRectangle(brushHighlight, x * width, y * height, width, height);
                }
                if (i == charToDraw)
                {
                    if (true == charButton.Checked)
                    {
                        int borderWidth = 3;
                        // The outline starts 3 pixels above and left of the cell. The bottom and
                        // right bars start one pixel inside the far edge, so the box straddles the
                        // cell's border. Cells in row or column 0 have part of the frame clipped
                        // off the image.
                        int drawX = x * width - borderWidth;
                        int drawY = y * height - borderWidth;
                        //draw top line
                        graphics.FillRectangle(brushSelect, drawX, drawY, width + borderWidth, borderWidth);
                        //draw bottom line
                        graphics.FillRectangle(brushSelect, drawX, drawY + height - 1, width + borderWidth, borderWidth);
                        //draw left line
                        graphics.FillRectangle(brushSelect, drawX, drawY, borderWidth, height + borderWidth);
                        //draw right line
                        graphics.FillRectangle(brushSelect, drawX + width - 1, drawY, borderWidth, height + borderWidth);
                    }
                }
                if (i == charUnderFinal)
                {
                    int borderWidth = 3;
                    int drawX = x * width - borderWidth;
                    int drawY = y * height - borderWidth;
                    //draw top line
                    graphics.FillRectangle(brushUnder, drawX, drawY, width + borderWidth, borderWidth);
                    //draw bottom line
                    graphics.FillRectangle(brushUnder, drawX, drawY + height - 1, width + borderWidth, borderWidth);
                    //draw left line
                    graphics.FillRectangle(brushUnder, drawX, drawY, borderWidth, height + borderWidth);
                    //draw right line
                    graphics.FillRectangle(brushUnder, drawX + width - 1, drawY, borderWidth, height + borderWidth);
                }
            }
            // The Graphics object and all three brushes are released here. The returned clone
            // belongs to the caller.
            graphics.Dispose();
            brushHighlight.Dispose();
            brushSelect.Dispose();
            brushUnder.Dispose();
            return retVal;
        }

        private void UI_setRGBWeights(ImageInfoParameters_JSON p)
        {
            textBoxRedChannel.Text = p.weightR.ToString();
            textBoxGreenChannel.Text = p.weightG.ToString();
            textBoxBlueChannel.Text = p.weightB.ToString();
            // The second brightness slider is scaled by 5000, while textBox3 shows the raw weight.
            trackBarBright2.Value = (int)(p.weightBrightness * 5000f);
             textBox3.Text = p.weightBrightness.ToString();
        }

        private void textBoxRedChannel_TextChanged(object sender, EventArgs e)
        {
            float val = 0f;
            // Text that does not parse, including an empty box while typing, leaves the stored
            // weight untouched and triggers no rebuild.
            if (imageInfo != null && float.TryParse(textBoxRedChannel.Text, out val))
            {
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.weightR = val;
                // doFullPETSCIIUpdate is raised before the rebuild so a weight change is treated
                // as a full update. The green and blue handlers below work the same way.
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }

        private void textBoxGreenChannel_TextChanged(object sender, EventArgs e)
        {
            float val = 0f;
            if (imageInfo != null && float.TryParse(textBoxGreenChannel.Text, out val))
            {
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.weightG = val;
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }

        private void textBoxBlueChannel_TextChanged(object sender, EventArgs e)
        {
            float val = 0f;
            if (imageInfo != null && float.TryParse(textBoxBlueChannel.Text, out val))
            {
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.weightB = val;
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }


        //------------------------------------------------------------------
        // Set the rgb values for the c64 colours. These are very different
        // depending what you find, the pallete I found is from the C64
        // encyclopdedia. 
        //-----------------------------------------------------------------
        public void initc64RGBArray()
        {
            //taken from c64 encyclopedia		
            c64RGBArray[0] = Color.FromArgb(0x00, 0x00, 0x00);
            // Sixteen entries fill indexes 0-15, which the colour buttons, background and border
            // indexes and c64ColorIndexArray all use. Index 0 is black and 1 is white.
            c64RGBArray[1] = Color.FromArgb(0xff, 0xff, 0xff);
            c64RGBArray[2] = Color.FromArgb(0x81, 0x33, 0x38);
            c64RGBArray[3] = Color.FromArgb(0x68, 0xd0, 0xa8);
            c64RGBArray[4] = Color.FromArgb(0x8E, 0x3C, 0x97);
            c64RGBArray[5] = Color.FromArgb(0x50, 0xb8, 0x18);
            c64RGBArray[6] = Color.FromArgb(0x2E, 0x2C, 0x9B);
            c64RGBArray[7] = Color.FromArgb(0xED, 0xF1, 0x71);
            c64RGBArray[8] = Color.FromArgb(0x8E, 0x50, 0x29);
            c64RGBArray[9] = Color.FromArgb(0x53, 0x38, 0x00);
            c64RGBArray[10] = Color.FromArgb(0xC8, 0x78, 0x70);
            c64RGBArray[11] = Color.FromArgb(0x4A, 0x4A, 0x4A);
            c64RGBArray[12] = Color.FromArgb(0x7B, 0x7B, 0x7B);
            c64RGBArray[13] = Color.FromArgb(152, 255, 152);
            c64RGBArray[14] = Color.FromArgb(0x70, 0x6D, 0xEB);
            c64RGBArray[15] = Color.FromArgb(0xB2, 0xB2, 0xB2);




        }
        //finds close colour by comparing values, jaw dropingly slow but it works, there have been various comparisons, and 
        //the only one that works is simple version. whatever...
        public int findClosestColour(Color c)
        {
            //black has trouble when there are low values, lets check for that case first.
            int blackMinValue = 30;
            // A colour with all three channels below 30 goes straight to index 0 without any
            // distance test. (29,29,29) returns 0, while (29,30,29) goes on to the palette search.
            if(c.R<blackMinValue&&c.B<blackMinValue&&c.G<blackMinValue){
                return 0;
            }
            // usePlus4Palette picks the search. The C64 search returns 0-15, and the Plus/4 search
            // returns a packed row*16+column index.
            if (!usePlus4Palette)
            {
                return findClosest64Colour(c);
            }
            else return findClosestPlus4Colour(c);
        }
        /// <summary>
        /// Tries every entry in the first 8 columns of all 16 rows of plus4Colours. It returns
        /// row*16+column for the nearest one, which getCharColoursFromImage_ColorDitherVersion
        /// unpacks with /16 and &amp;0xf. Ties keep the earlier entry because the test is strict
        /// less-than.
        /// </summary>
        public int findClosestPlus4Colour(Color c)
        {
            Vector3 converted = RGBToHSV(c);
            double closestDistance = 999999999;
            int closestIndex = 0;
            for (int a = 0; a < 16; a++)
            {
                for (int b = 0; b < 8; b++)
                {
                    Color c2 = plus4Colours[a][b].c;
                    Vector3 testv = RGBToHSV(c2);

                    double blue = c2.B - c.B;
                    double green = c2.G - c.G;
                    double red = c2.R - c.R;
                    // The HSV flag is read from the image held by the conversion when this runs
                    // off the UI thread, and from the selected image when it runs on the UI
                    // thread.
                    if ((InvokeRequired ? currentPETSCIIInfo : imageInfo[editingImageIndex]).frameList[editingParamIndex].parameters.HSVToRGBFlag)
                    {
                        red = converted.v1 - testv.v1;
                        green = converted.v2 - testv.v2;
                        blue = converted.v3 - testv.v3;
                    }
                    red *= red;
                    green *= green;
                    blue *= blue;
                    double dist = Math.Sqrt(red + green + blue);
                    if (dist < closestDistance)
                    { 
                        closestDistance=dist;
                        // Row 2, column 5 becomes index 37.
                        closestIndex=a*16+b;
                    }
                }
            }
            return closestIndex;
        }
        /// <summary>
        /// Returns the index of the nearest enabled slot. Slots whose
        /// colorEnabledForPETSCIIConversion entry is false are skipped. If every slot is disabled,
        /// the result stays 0.
        /// </summary>
        public int findClosest64Colour(Color c)
        {
            Vector3 converted = RGBToHSV(c);
            double closestDistance = 999999999;
            int closestIndex = 0;
            for (int a = 0; a < 16; a++)
            {
                if(colorEnabledForPETSCIIConversion[a]){
                // The comparison uses the check button's current BackColor, which
                // handleReplaceColour and selectC64Colour can set to any target colour. So the
                // index names the slot whose target is nearest, not a fixed palette colour.
                Color c2 = colorCheckButtons[a].BackColor;
                Vector3 testv=RGBToHSV(c2);

                double blue = c2.B - c.B;
                double green = c2.G - c.G;
                double red = c2.R - c.R;
                // With the HSV flag set, distance is taken in HSV space. Hue spans 0-360 while
                // saturation and value span 0-100, so hue differences weigh most. The worker reads
                // the flag of the image it holds, which stays when images are deleted meanwhile;
                // a conversion run on the UI thread reads the selected image's.
                if ((InvokeRequired ? currentPETSCIIInfo : imageInfo[editingImageIndex]).frameList[editingParamIndex].parameters.HSVToRGBFlag)
                {
                        red=converted.v1-testv.v1;
                        green=converted.v2-testv.v2;
                        blue=converted.v3-testv.v3;
                }
                red *= red;
                green *= green;
                blue *= blue;
                double dist = Math.Sqrt(red + green + blue);
                // Example in RGB mode: input (100,0,0) against a target of (120,40,40) gives
                // differences of 20, 40 and 40, so the distance is sqrt(400+1600+1600)=60.
                if (dist < closestDistance)
                { 
                    closestDistance=dist;
                    closestIndex=a;
                }
                }
            }
            return closestIndex;
        }


        /// <summary>
        /// getMax and getMin return the largest and smallest of three values. The starting 0 in d
        /// is always overwritten by the first comparison.
        /// </summary>
        public double getMax(double a, double b, double c)
        {
            double d=0;
            if(a>b)d=a;else d=b;
            if(c>d)d=c;
            return d;
        }

        public double getMin(double a, double b, double c)
        {
            double d=0;
            if(a<b)d=a;else d=b;
            if(c<d)d=c;
            return d;
        }

        /// <summary>
        /// Returns hue in degrees 0-360 and saturation and value as 0-100 percentages, packed as
        /// v1, v2 and v3.
        /// </summary>
        public Vector3 RGBToHSV(Color c)
        {
            //perhaps not the prettiest implementation but it seems to work.
            double r=c.R;
            double g=c.G;
            double b=c.B;
            r/=255;
            g/=255;
            b/=255;
            double Cmax=getMax(r,g,b);
            double Cmin=getMin(r,g,b);
            double delta=Cmax-Cmin;
            double hue=-1;
            double saturation=-1;
            double value=-1;

            // The 360 offset plus % 360 keeps hues from the red branch non-negative. Pure red
            // (255,0,0) gives hue 0, saturation 100 and value 100. Pure green gives 60*0+120 =
            // 120.
            if(Cmax==Cmin)hue=0;
            else if(Cmax==r)hue=(60 * ((g-b) / delta) + 360) % 360;
            else if(Cmax==g)hue=(60 * ((b-r) / delta) + 120) % 360;
            else if(Cmax==b)hue=(60 * ((r-g) / delta) + 240) % 360;
            if(Cmax==0)saturation=0;
            else saturation=(delta / Cmax) * 100;
            value=Cmax*100;
            // Colours with less than 5% saturation are turned into exact greys with hue 0, so
            // near-greys do not get an arbitrary hue that dominates HSV distances.
            if(saturation<5){
                hue=0;
                saturation=0;
            }
            return new Vector3(hue,saturation,value);

        }





        /// <summary>
        /// Writes one colour index into all 40x25 cells of the current frame's colour array. The
        /// array is indexed [column][row].
        /// </summary>
        private void fillCharColorWithSingleColour(ImageInfo imageInfo, int colorIndex)
        {
            for (int x = 0; x < 40; x++)
            {
                for (int y = 0; y < 25; y++)
                {
                    imageInfo.frameList[editingParamIndex].parameters.charColorIndexArray[x][y]=colorIndex;
                }
            }
        }

        /// <summary>
        /// Chooses one foreground colour for each of the 40x25 character cells from the per-pixel
        /// indexes in c64ColorIndexArray, and stores it in the frame's charColorIndexArray. It
        /// returns a 40x25 bitmap in which each cell becomes one pixel of its chosen colour. The
        /// index array must cover 320x200.
        /// </summary>
        private Bitmap getCharColoursFromImage_ColorDitherVersion(ImageInfo imageInfo)
        {
            FastImageAccess destBitmap=new FastImageAccess();
            Bitmap b=new Bitmap(40,25,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            destBitmap.sourceBitmapData=b.LockBits(new Rectangle(0,0,b.Width,b.Height),System.Drawing.Imaging.ImageLockMode.ReadWrite,b.PixelFormat);
            destBitmap.bytesPerPixel=Image.GetPixelFormatSize(b.PixelFormat)/8;
            destBitmap.widthInBytes=destBitmap.sourceBitmapData.Width*destBitmap.bytesPerPixel;
            for (int charX = 0; charX < 40; charX++)
            {
                for (int charY = 0; charY < 25; charY++)
                {
                    // There are 256 counters so Plus/4 packed indexes fit. In C64 mode only 0-15
                    // are ever counted.
                    int[] colorCounts = new int[256];
                    for (int x = 0; x < 8; x++)
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            int actualX = (charX * 8 + x);
                            int actualY = (charY * 8 + y);
                            int colorIndex = c64ColorIndexArray[actualX, actualY];
                            colorCounts[colorIndex]++;
                        }
                    }
                    // The count starts from the background colour, and the test below is strict,
                    // so the background wins ties for most-used colour.
                    int closest = imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex;
                    int highestCount = colorCounts[imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex];
                    int palmax = 16;
                    if(usePlus4Palette)palmax=256;
                    for (int i = 0; i < palmax; i++)
                    {
                        if (colorCounts[i] > highestCount)
                        { 
                            highestCount=colorCounts[i];
                            closest=i;
                        }
                    }
                    int second = closest;
                    int secondCount = 0;
                    // This finds the runner-up across all 256 counters. If the cell holds only one
                    // colour, no other count beats 0 and second stays equal to closest.
                    for (int n = 0; n < 256; n++)
                    {
                        if (n != closest)
                            if (colorCounts[n] > secondCount) { second = n; secondCount = colorCounts[n]; }
                    }
                    // The cell's colour must differ from the background when another colour is
                    // present. For example, 40 background pixels and 24 of colour 6 give 6. A cell
                    // that is all background keeps the background index.
                    if (closest == imageInfo.frameList[editingParamIndex].parameters.backgroundColorIndex) closest = second;
                    if(!usePlus4Palette){
                        // In C64 mode the chosen index goes through the remap buttons, whose Tag
                        // holds the destination index. The stored value and the pixel colour are
                        // the remapped ones.
                        closest=(int)colorRemapDestButtons[closest].Tag;
                    }
                    imageInfo.frameList[editingParamIndex].parameters.charColorIndexArray[charX][charY]= closest;

                    for (int x = 0; x < 8; x++)
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            int actualX = charX;
                            int actualY = charY;
                            if(!usePlus4Palette)setPixel(actualX,actualY,destBitmap,c64RGBArray[closest]);
                            else {
                                // A packed Plus/4 index is split back into row and column. For
                                // example, 37 gives row 2 and column 5.
                                int row=closest/16;
                                int column=closest&0xf;
                                
                                setPixel(actualX,actualY,destBitmap,plus4Colours[row][column].c);
                            }
                        }
                    }
                }
            }
            // The bitmap must be unlocked before the caller can draw or save it.
            b.UnlockBits(destBitmap.sourceBitmapData);
            return b;
        }



        private void trackBarBrightness_Scroll(object sender, EventArgs e)
        {
            if (imageInfo == null)
                return;
            float val=trackBarBrightness.Value;
            val = convertSliderToBrightness(val); 
            // The slider value over 10000 is squared before it is stored. A slider at 5000 gives
            // 0.5, which is stored as 0.25, and the text box shows 0.5.
            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.brightness =val*val;
            textBox2.Text=val.ToString();
            brightnessModified=true;
            createPETSCII(imageInfo[editingImageIndex]);
        }
        /// <summary>
        /// Slider units are ten-thousandths. convertBrightnessToSlider undoes the squaring with a
        /// square root: 0.25 gives 0.5, which gives 5000.
        /// </summary>
        public float convertSliderToBrightness(float v)
        {
            v/=10000f;
            return v;
        }
        public float convertBrightnessToSlider(float v)
        {
            v = (float)Math.Sqrt(v);
            v*=10000f;
            return v;
        }
        private void checkBoxSingleColour_CheckedChanged(object sender, EventArgs e)
        {
            // Same counting scheme as the charset checkbox. singleColour only rebuilds while
            // userInput is true, so the flag is raised around the call and then put back.
            if (UISingleColourUser == 0)
            {
                bool previousUserInput = userInput;
                userInput = true;
                singleColour();
                userInput = previousUserInput;
            }
            else UISingleColourUser--;
        }
        /// <summary>
        /// The checkbox state is always written to the frame, but the rebuild happens only while
        /// userInput is true. Code paths that set the box with userInput false therefore only
        /// record the flag.
        /// </summary>
        private void singleColour()
        {
            if (imageInfo == null)
                return;
            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.singleColourEnabled = checkBoxSingleColour.Checked;
            if (userInput)
            {
                brightnessModified = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }
        }
        private void checkBoxUseGreyScale_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while userInput is false, as during setImage, do not rebuild.
            if (userInput)
            {
            createPETSCII(imageInfo[editingImageIndex]);
            }
        }


        //--------
        public void setImageParameterIndex(int i)
        {
            // An index past the end of the frame list is ignored. The UI is still refreshed and
            // the current frame is rebuilt either way.
            if(i<imageInfo[editingImageIndex].frameList.Count){
                editingParamIndex=i;
            }
            setUI(imageInfo[editingImageIndex]);
            createPETSCII(imageInfo[editingImageIndex]);
        }

        /// <summary>
        /// Copies every stored setting of the current frame into its control. The UI_set helpers
        /// for checkboxes bump a counter before changing a box, so the CheckedChanged events this
        /// raises do not write back or rebuild.
        /// </summary>
        public void setUI(ImageInfo imageInfo){
            ImageInfoParameters_JSON p=imageInfo.frameList[editingParamIndex].parameters;
            UI_SetPlatform(imageInfo.usePlus4Palette);
            UI_SetMoreCharsCheckbox(p.moreCharsEnabled);
            UI_setSingleColour(p.singleColourEnabled);
            UI_setLowerCase(p.useLowerCaseFlag);
            UI_setBrightness(p.brightness);
            UI_setAntialias(p.antialiasAmount);
            UI_setRGBWeights(p);
            UI_setHSVToRGB(p.HSVToRGBFlag);
            UI_setColorRemap(p.colorRemapIndexArray);
            UI_setXYOffsets(p.xDisplayOffset,p.yDisplayOffset);
            UI_setColorPalette(p);
        }

        public void UI_setAntialias(float antialias)
        {
           // The antialias slider uses the same ten-thousandths scale as brightness, without
           // squaring.
           trackBar2.Value=(int)(antialias*10000f);
           textBox1.Text=antialias.ToString();
        }

        public void UI_setBrightness(float brightness) {
            float v=convertBrightnessToSlider(brightness); 
            trackBarBrightness.Value = (int)v;
            // The text box shows the square root of the stored value, matching what
            // trackBarBrightness_Scroll writes. A stored 0.25 shows as 0.5 on a slider at 5000.
            textBox2.Text = (v/10000f).ToString();
        }


        public void UI_SetMoreCharsCheckbox(bool flag){
        }
        public void UI_setLowerCase(bool flag){
            // The counter is bumped only when the value really changes, because setting Checked to
            // its current value raises no CheckedChanged event. A count added with no event to
            // consume it would swallow the next user click.
            if(charsetCheckbox.Checked!=flag){
                UILowerCaseUser++;
                charsetCheckbox.Checked=flag;
            }
        }
        public void UI_setHSVToRGB(bool flag){
            if(checkBoxRGBToHSV.Checked!=flag){
                UIHSVToRGBUser++;
                checkBoxRGBToHSV.Checked=flag;
            }
        }
        public void UI_setSingleColour(bool flag){
            if(checkBoxSingleColour.Checked!=flag){
                UISingleColourUser++;
                checkBoxSingleColour.Checked=flag;
            }
        }

        private void trackBarRed_Scroll(object sender, EventArgs e)
        {
        }
        //--------------------------------------------------------------
        //sets up data structures to track the buttons that  select colour,replace colours, replace source colours
        //and the buttons that clset the pallete.
        public void setButtonColors()
        {
            // Fills four 16-slot button arrays in palette order. Slot n of each array stands for
            // colour n, and the loop below relies on that order. initc64RGBArray must already have
            // run, since the button colours are read from c64RGBArray.
            int buttonValue = 0;
            colorButtons[buttonValue++] = buttonColor0;
            colorButtons[buttonValue++] = buttonColor1;
            colorButtons[buttonValue++] = buttonColor2;
            colorButtons[buttonValue++] = buttonColor3;
            colorButtons[buttonValue++] = buttonColor4;
            colorButtons[buttonValue++] = buttonColor5;
            colorButtons[buttonValue++] = buttonColor6;
            colorButtons[buttonValue++] = buttonColor7;
            colorButtons[buttonValue++] = buttonColor8;
            colorButtons[buttonValue++] = buttonColor9;
            colorButtons[buttonValue++] = buttonColor10;
            colorButtons[buttonValue++] = buttonColor11;
            colorButtons[buttonValue++] = buttonColor12;
            colorButtons[buttonValue++] = buttonColor13;
            colorButtons[buttonValue++] = buttonColor14;
            colorButtons[buttonValue++] = buttonColor15;
            buttonValue = 0;
            colorRemapButtons[buttonValue++] = remapButton0;
            colorRemapButtons[buttonValue++] = remapButton1;
            colorRemapButtons[buttonValue++] = remapButton2;
            colorRemapButtons[buttonValue++] = remapButton3;
            colorRemapButtons[buttonValue++] = remapButton4;
            colorRemapButtons[buttonValue++] = remapButton5;
            colorRemapButtons[buttonValue++] = remapButton6;
            colorRemapButtons[buttonValue++] = remapButton7;
            colorRemapButtons[buttonValue++] = remapButton8;
            colorRemapButtons[buttonValue++] = remapButton9;
            colorRemapButtons[buttonValue++] = remapButton10;
            colorRemapButtons[buttonValue++] = remapButton11;
            colorRemapButtons[buttonValue++] = remapButton12;
            colorRemapButtons[buttonValue++] = remapButton13;
            colorRemapButtons[buttonValue++] = remapButton14;
            colorRemapButtons[buttonValue++] = remapButton15;

            buttonValue = 0;
            colorRemapDestButtons[buttonValue++] = remapDestButton0;
            colorRemapDestButtons[buttonValue++] = remapDestButton1;
            colorRemapDestButtons[buttonValue++] = remapDestButton2;
            colorRemapDestButtons[buttonValue++] = remapDestButton3;
            colorRemapDestButtons[buttonValue++] = remapDestButton4;
            colorRemapDestButtons[buttonValue++] = remapDestButton5;
            colorRemapDestButtons[buttonValue++] = remapDestButton6;
            colorRemapDestButtons[buttonValue++] = remapDestButton7;
            colorRemapDestButtons[buttonValue++] = remapDestButton8;
            colorRemapDestButtons[buttonValue++] = remapDestButton9;
            colorRemapDestButtons[buttonValue++] = remapDestButton10;
            colorRemapDestButtons[buttonValue++] = remapDestButton11;
            colorRemapDestButtons[buttonValue++] = remapDestButton12;
            colorRemapDestButtons[buttonValue++] = remapDestButton13;
            colorRemapDestButtons[buttonValue++] = remapDestButton14;
            colorRemapDestButtons[buttonValue++] = remapDestButton15;


            buttonValue = 0;
            colorCheckButtons[buttonValue++] = buttonCheckColor0;
            colorCheckButtons[buttonValue++] = buttonCheckColor1;
            colorCheckButtons[buttonValue++] = buttonCheckColor2;
            colorCheckButtons[buttonValue++] = buttonCheckColor3;
            colorCheckButtons[buttonValue++] = buttonCheckColor4;
            colorCheckButtons[buttonValue++] = buttonCheckColor5;
            colorCheckButtons[buttonValue++] = buttonCheckColor6;
            colorCheckButtons[buttonValue++] = buttonCheckColor7;
            colorCheckButtons[buttonValue++] = buttonCheckColor8;
            colorCheckButtons[buttonValue++] = buttonCheckColor9;
            colorCheckButtons[buttonValue++] = buttonCheckColor10;
            colorCheckButtons[buttonValue++] = buttonCheckColor11;
            colorCheckButtons[buttonValue++] = buttonCheckColor12;
            colorCheckButtons[buttonValue++] = buttonCheckColor13;
            colorCheckButtons[buttonValue++] = buttonCheckColor14;
            colorCheckButtons[buttonValue++] = buttonCheckColor15;

            buttonValue = 0;
            // Each button's Tag holds its colour index, and handlers read it back with a cast to
            // int. Every colour starts enabled for conversion, and each check button starts
            // showing its own palette colour.
            for (; buttonValue < 16; buttonValue++)
            {
                colorButtons[buttonValue].BackColor = c64RGBArray[buttonValue];
                colorCheckButtons[buttonValue].BackColor = colorButtons[buttonValue].BackColor;
                colorCheckButtons[buttonValue].Tag = buttonValue; //the colour index for the button as a tag.
                colorButtons[buttonValue].Tag = buttonValue; //the colour index for the button as a tag.
                colorEnabledForPETSCIIConversion[buttonValue] = true;
                colorRemapButtons[buttonValue].Tag = buttonValue; //the colour index for the button as a tag.
                colorRemapButtons[buttonValue].BackColor = c64RGBArray[buttonValue];
                colorRemapDestButtons[buttonValue].BackColor = c64RGBArray[buttonValue];
                colorRemapDestButtons[buttonValue].Tag = buttonValue; //the colour index for the button as a tag.
            }
            // Both pickers start with tag 0 so the flashing thread has a valid palette index
            // before any colour has been chosen.
            buttonBackgroundColour.Tag = 0; //the colour index for the button as a tag.
            buttonBorder.Tag = 0; //the colour index for the button as a tag.

            // Colour 1 starts selected so the flashing thread always has a button whose Tag is a
            // valid index.
            selectedC64ColourButton = colorButtons[1];
            //set up the thread to flash the selected colour button around the c64 colours
            c64ColorButtonThread=new System.Threading.Thread(()=>{flashC64ColourButtonThread();});
            // As a background thread, the endless flashing loop does not keep the process alive
            // after the form closes.
            c64ColorButtonThread.IsBackground = true;
            c64ColorButtonThread.Start();
        }
        private void SelectedAreaMouseDown(object sender, MouseEventArgs e)
        {        
                        // The mouse position is passed on unchanged as pixel coordinates in the
                        // selected image.
                        int x=e.Location.X;
                        int y=e.Location.Y;
                        handleReplaceColour(pictureBoxSelected.Image,x,y);
        }
        //when you click on an image and select a colour.
        public bool handleReplaceColour(Image image,int x,int y){
            // Returns false for no image or a click outside its bounds. Otherwise it returns true,
            // even when no target slot is selected and nothing changes.
            if(image==null)return false;
            if (x < 0 || x >= image.Width ||
                            y < 0 || y >= image.Height)
                            {
                               return false;
                            }
            Color c=((Bitmap)image).GetPixel(x,y);
            // With a target slot selected, the clicked pixel colour becomes that slot's target. It
            // is written to the button and to the frame's palette arrays, then a full rebuild
            // runs. The slot stays selected, so more clicks keep retargeting it.
            if (selectedButton != null)
            {
                int index = (int)selectedButton.Tag;
                colorCheckButtons[index].BackColor=c;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursR[index]=c.R;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursG[index]=c.G;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursB[index]=c.B;
                if (imageInfo != null)
                {
                    doFullPETSCIIUpdate=true;
                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }
            return true;
        }
        //Mouse down handler for the lhs target colours
        private void selectRGB(object sender,MouseEventArgs e){
            Button src = (Button)sender;
            // Any flashing is stopped first, so the previous button's border is reset before the
            // selection changes.
            stopSelectButtonThread();
            // Clicking the already selected button deselects it and starts no new thread. Clicking
            // another button selects it and starts a new flashing thread for it.
            if (src != selectedButton)
            {
                selectedButton = src;

                selectedButtonThread = new System.Threading.Thread(() =>
                {
                    flashButtonThread(src);
                }
                );
                selectedButtonThread.IsBackground = true;
                selectedButtonThread.Start();
            }
            else selectedButton = null;
        }
        public void stopSelectButtonThread()
        {
            //if flashing currently stop.
            if (selectedButton != null)
            {
                // This only runs when a button is selected, which is also when a flashing thread
                // exists for it. The border is set back to black afterwards.
                selectedButtonThread.Abort();
                selectedButton.FlatAppearance.BorderColor=Color.Black;
            }
        }
        //sweeps the line background of the colour buttons from 0 to 255 forever
        public void flashButtonThread(Button b)
        {
            // The loop never ends on its own; it stops only when aborted or when the process
            // exits. Each step reads buttonFlash, which the C64 colour thread advances.
            while (true)
            {
                // Controls change only on the UI thread. A step that reaches it after the flashing
                // was stopped leaves the border as the stop set it.
                b.Invoke((MethodInvoker)(() =>
                {
                    if (b == selectedButton || b == selectRemapColourButton)
                        flashButtonBorder(b, buttonFlash);
                }));
                // At 100 ms per step and 40 added to buttonFlash per step on the other thread, one
                // full 0-255-0 sweep takes about 1.3 seconds.
                System.Threading.Thread.Sleep(100);
            }
        }
        public void flashButtonBorder(Button b,int t)
        {
            // Masking to 0-511 makes a triangle wave. For example, t=300 gives 511-300 = 211, so
            // the border is the grey (211,211,211).
            t&=511;
            int c=t;
            if(c>=256)c=511-c;
            byte bc=(byte)c;
            b.FlatAppearance.BorderColor=Color.FromArgb(bc,bc,bc);
        }
        public void flashButton(Button b, int t, Color col)
        {

            //repeats like a triangle wave 0->255->0
            t &= 511;

            int c = t;
            // Here the fall is 512-c, so t=256 gives the peak of 256 rather than 255.
            if (c >= 256) c = 512 - c;

            //fade values
            float intensity = ((float)c / 256);

            //map it higher
            intensity *= .25f;
            // Intensity stays within 0.75-1.0, so the colour dims by at most a quarter. At t=128,
            // intensity is 0.5*0.25+0.75 = 0.875, and (200,100,40) becomes (175,87,35).
            intensity += 0.75f;

            float r = col.R, g = col.G, bb = col.B;

            // Tag 0 is black, which scaling cannot brighten. It flashes as a plain grey ramp of c
            // instead.
            if ((int)b.Tag != 0)
            {
                //retain the colour hue
                r = r * intensity;
                g = g * intensity;
                bb = bb * intensity;
                b.BackColor = Color.FromArgb((byte)r, (byte)g, (byte)bb);
            }
            else
            {
                //greyscale
                float l = c;
                bb = l;
                g = l;
                r = l;
                byte bc = (byte)r;
                b.BackColor = Color.FromArgb(bc, bc, bc);
            }






        }
        //mouse down handler for the C64 colour buttons.
        private void selectC64Colour(object sender, MouseEventArgs e)
        {
            Button src = (Button)sender;
            int t = (int)src.Tag;
            // With a target slot selected, the clicked palette colour becomes that slot's target
            // and the selection ends. The background and border pickers are not touched.
            if (selectedButton != null)
            {
                stopSelectButtonThread();
                selectColorIndex = (int)selectedButton.Tag;
                colorCheckButtons[selectColorIndex].BackColor = c64RGBArray[t];
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursR[selectColorIndex]=c64RGBArray[t].R;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursG[selectColorIndex]=c64RGBArray[t].G;
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursB[selectColorIndex]=c64RGBArray[t].B;
                selectedButton = null;
            }
            else
            {
                // The background and border pickers can both be armed and are handled together.
                // Only the background change triggers a rebuild; the border index is just stored.
                bool matched = false;
                if (backgroundButtonSelect != null)
                {
                    if (imageInfo != null)
                    {
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.backgroundColorIndex = t;
                        brightnessModified=true;
                        createPETSCII(imageInfo[editingImageIndex]);
                    }
                    buttonBackgroundColour.BackColor=c64RGBArray[t];
                    buttonBackgroundColour.Tag=t;
                    buttonBackgroundColour.ForeColor=src.ForeColor;
                    backgroundButtonSelect=null;
                    matched=true;
                }
                if (borderButtonSelect != null)
                {
                    if (imageInfo != null)
                    {
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.borderColorIndex = t;
                    }
                    buttonBorder.BackColor=c64RGBArray[t];
                    buttonBorder.Tag=t;
                    buttonBorder.ForeColor=src.ForeColor;
                    borderButtonSelect=null;
                    matched=true;
                }
                // If no picker was armed, the clicked button becomes the selected C64 colour. The
                // old button's BackColor is restored first, because flashing left it dimmed. That
                // colour is also written as its slot's target.
                if(!matched){
                    colorButtons[(int)selectedC64ColourButton.Tag].BackColor=c64RGBArray[(int)selectedC64ColourButton.Tag];
                    selectedC64ColourButton=src;
                    if(imageInfo!=null){
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursR[(int)selectedC64ColourButton.Tag]=c64RGBArray[(int)selectedC64ColourButton.Tag].R;
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursG[(int)selectedC64ColourButton.Tag]=c64RGBArray[(int)selectedC64ColourButton.Tag].G;
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.paletteTargetColoursB[(int)selectedC64ColourButton.Tag]=c64RGBArray[(int)selectedC64ColourButton.Tag].B;
                    }
                }
            }
        }

        public void flashC64ColourButtonThread()
        {
            while (true)
            {
                // buttonFlash is advanced here and shared with flashButtonThread, so every
                // flashing button moves in step.
                buttonFlash+=40;
                // Controls change only on the UI thread, which Invoke reaches once the form's
                // handle exists.
                if (IsHandleCreated)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        if (selectedC64ColourButton != null)
                        {
                            flashButton(selectedC64ColourButton,buttonFlash,c64RGBArray[(int)selectedC64ColourButton.Tag]);
                        }
                        if (backgroundButtonSelect != null)
                        {
                            int idx=(int)buttonBackgroundColour.Tag;
                            flashButton(buttonBackgroundColour,buttonFlash,c64RGBArray[idx]);
                            flashButtonBorder(buttonBackgroundColour,buttonFlash);
                        }
                        if (borderButtonSelect != null)
                        {
                            int idx=(int)buttonBorder.Tag;
                            flashButton(buttonBorder,buttonFlash,c64RGBArray[idx]);
                            flashButtonBorder(buttonBorder,buttonFlash);
                        }
                    }));
                }
                System.Threading.Thread.Sleep(100);
            }
        }
        private void buttonAddFrame_Click(object sender,EventArgs e){
            addFrame(true);
        }
    
    }
}
