/*
 * Event handlers and helpers of the main form for brightness, palette, colour remapping, display
 * offsets and export. Most edit handlers write a value into the parameters of the frame at
 * editingImageIndex/editingParamIndex. They then set doFullPETSCIIUpdate or brightnessModified and
 * call createPETSCII on the current image so the conversion reruns, skipping the write and the
 * rerender when imageInfo is null. Export paths read the 40×25 character and colour index arrays
 * of finalImageInfo.json and write them as a PRG template, C source or a bitmap. The Plus4User
 * flag lets code set checkBox1 without togglePlus4Palette flipping the mode a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Threading;
using System.Media;
using System.IO;
using System.Collections.Concurrent;
using System.Runtime.Remoting.Messaging;
using System.Drawing;

namespace C64VideoEditor
{
    public partial class Form1 : Form
    {
        private void textBox2_KeyUp(object sender, KeyEventArgs e)
        {


            // With no images loaded there is no frame to write into, so the text is ignored and
            // the trackbar keeps its position.
            if (imageInfo == null)
            {
                return;
            }
            Single parsedBright = 0.0f;
            // A failed parse (empty box, stray letters) leaves everything unchanged, so partial
            // typing does not reset the value.
            Boolean isOK = Single.TryParse(textBox2.Text, out parsedBright);
            if (isOK)
            {
                // make sure the userInput is clamped 0-1
                if (parsedBright < 0) parsedBright = 0;
                if (parsedBright > 1) parsedBright = 1;
                // The trackbar works in steps of 1/10000, so 0.5 typed here moves it to 5000.
                trackBarBrightness.Value = (int)(parsedBright * 10000);

                // The stored brightness is the square of the typed value: 0.5 is stored as 0.25, 1
                // stays 1 and 0 stays 0.
                imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.brightness = parsedBright * parsedBright;

                // set a flag which tells createPetscii to calculate the correct brightness to use
                brightnessModified = true;

                // force an update....
                createPETSCII(imageInfo[editingImageIndex]);
            }


        }

  

        private void textBox3_KeyUp(object sender, KeyEventArgs e)
        {
            Single parsedBright = 0.0f;
            // Same parse-then-ignore pattern as the brightness box, but this weight is allowed up
            // to 2.
            Boolean isOK = Single.TryParse(textBox3.Text, out parsedBright);
            if (isOK)
            {
                // make sure the userInput is clamped 0-2
                if (parsedBright < 0) parsedBright = 0;
                if (parsedBright > 2) parsedBright = 2;
                if (imageInfo != null)
                {
                    // The weight is stored unscaled; only the trackbar copy below is scaled.
                    imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.weightBrightness = parsedBright;
                }
                parsedBright = parsedBright * 5000;
                // Scaling by 5000 maps 0..2 onto 0..10000, so 1.5 becomes 7500; this runs even
                // with no image loaded.
                trackBarBright2.Value = (int)parsedBright;

                // force update 
                if (imageInfo != null)
                {
                    // The full-update flag must be set before createPETSCII runs so it recomputes
                    // every cell rather than only what changed.
                    doFullPETSCIIUpdate = true;
                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }
        }

        private void radioButtonEnableChar_CheckedChanged(object sender, EventArgs e)
        {
            // The enable-all and disable-all buttons only make sense in this mode, so they are
            // shown only while it is checked.
            if (radioButtonEnableChar.Checked)
            {
                button1.Visible = true;
                button2.Visible = true;

            }
            else
            {

                button1.Visible = false;
                button2.Visible = false;
            }
        }

        private void radioButtonSelectChar_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Marks every character in the charset as unusable, then rerenders so the output
            // reflects the new set immediately.
            c64Charset_DisableAll();
            if (imageInfo != null)
                createPETSCII(imageInfo[editingImageIndex]);

        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Counterpart of button1: re-enables every character and rerenders.
            c64Charset_EnableAll();
            if (imageInfo != null)
                createPETSCII(imageInfo[editingImageIndex]);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Copies the 16 colours of colorButtons onto colorCheckButtons; colorCheckButtons is
            // also what UI_setColorPalette fills from the stored target palette.
            for (int i = 0; i < 16; i++)
            {
                colorCheckButtons[i].BackColor = colorButtons[i].BackColor;
            }

            // A flashing selection would otherwise keep running against the reset palette, so its
            // thread is stopped and the selection cleared.
            if (selectedButton != null)
            {
                stopSelectButtonThread();
                selectedButton = null;
            }



        }





        /***********************/

        private void buttonCheckColor3_Click(object sender, EventArgs e)
        {


        }




        private void selectC64Colour_CheckForDisable(object sender, MouseEventArgs e)
        {
            // Only a right click toggles a colour's disabled state; other buttons fall through and
            // do nothing here.
            if (e.Button == MouseButtons.Right)
            {
                Button clickedButton = (Button)sender;
                // Tag holds the colour index as a boxed int, so the cast fails if a button was
                // given any other Tag type.
                int buttonTag = (int)clickedButton.Tag;

                toggleColorDisabled(buttonTag);

                return;
            }
        }

        /****************/

        void selectRemapColour(object sender, MouseEventArgs e)
        {
            // Two-click protocol: the first click picks a destination slot and starts it flashing,
            // the second click picks the colour to map into that slot.
            Button clickedButton = (Button)sender;

            // stop other button threads
            stopRemapColorButtonThread();

            // selectRemapColourButton being null means no slot is waiting, so this click is the
            // first of the pair.
            if (selectRemapColourButton == null)
            {
                selectRemapColourButton = clickedButton;

                // The flash runs on a background thread so the UI stays responsive and the thread
                // cannot keep the process alive on exit.
                selectRemapColourButtonThread = new Thread(() => flashButtonThread(clickedButton));
                selectRemapColourButtonThread.IsBackground = true;
                selectRemapColourButtonThread.Start();
                return;
            }
            else
            {

                // if its not the same colour...
                if ((int)clickedButton.Tag != (int)colorRemapDestButtons[(int)selectRemapColourButton.Tag].Tag)
                {
                    // change the value

                    colorRemapDestButtons[(int)selectRemapColourButton.Tag].BackColor = clickedButton.BackColor;
                    // The destination button's Tag is overwritten with the colour index, which is
                    // what this comparison reads on the next remap.
                    colorRemapDestButtons[(int)selectRemapColourButton.Tag].Tag = clickedButton.Tag;
                    if (imageInfo != null)
                    {
                        // colorRemapIndexArray[slot] = colour index; for example remapping slot 3
                        // to colour 7 stores 7 at index 3.
                        imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.colorRemapIndexArray[(int)selectRemapColourButton.Tag] = (int)clickedButton.Tag;
                    }

                    // update per pixel
                    if (imageInfo != null)
                    {
                        doFullPETSCIIUpdate = true;
                        createPETSCII(imageInfo[editingImageIndex]);
                    }

                }
                // we're done here
                selectRemapColourButton = null;
            }



        }

        public void stopRemapColorButtonThread()
        {
            // The thread reference is non-null only while a remap slot is flashing, and
            // selectRemapColourButton is set whenever it is, so the border reset below has a
            // button to work on.
            if (selectRemapColourButtonThread != null)
            {
                selectRemapColourButtonThread.Abort();
                // Aborting can leave the border in its flash colour, so it is put back to black
                // explicitly.
                selectRemapColourButton.FlatAppearance.BorderColor = Color.Black;
                selectRemapColourButtonThread = null;
            }
        }

        public void UI_setColorRemap(int[] remapColorArray)
        {
            // Each entry of remapColorArray must be 0-15 because it indexes colorRemapButtons, and
            // the array needs at least 16 entries; the Tag is updated so later remap clicks
            // compare against the loaded value.
            for (int i = 0; i < 16; i++)
            {
                colorRemapDestButtons[i].BackColor = colorRemapButtons[remapColorArray[i]].BackColor;
                colorRemapDestButtons[i].Tag = remapColorArray[i];
            }
        }

        public void UI_SetPlatform(Boolean usePlus4Palette)
        {
            // Plus4User set to 1 makes togglePlus4Palette ignore the CheckedChanged raised by
            // setting checkBox1 below, so loading a platform sets the mode directly instead of
            // flipping it.
            Plus4User = 1;
            if (usePlus4Palette == false)
            {
                checkBox1.Checked = false;
            }
            else
            {
                checkBox1.Checked = true;
            }
            // Called explicitly because the suppressed toggle would otherwise not update control
            // visibility.
            UI_Plus4DisableOtherUI(usePlus4Palette);

            Plus4User = 0;
        }

        public void UI_setColorPalette(ImageInfoParameters_JSON p)
        {

            for (int i = 0; i < 16; i++)
            {

                // Color.FromArgb throws if any stored component is outside 0-255.
                Color col = Color.FromArgb(p.paletteTargetColoursR[i],
                    p.paletteTargetColoursG[i],
                    p.paletteTargetColoursB[i]);
                colorCheckButtons[i].BackColor = col;

            }

            // set the border / background

            buttonBackgroundColour.BackColor = c64RGBArray[p.backgroundColorIndex];
            // The Tag keeps the palette index alongside the displayed colour; createPETSCII_C
            // reads it back as an int for the exported border and background.
            buttonBackgroundColour.Tag = p.backgroundColorIndex;
            buttonBorder.BackColor = c64RGBArray[p.borderColorIndex];
            buttonBorder.Tag = p.borderColorIndex;

        }

        private void button4_Click_1(object sender, EventArgs e)
        {


            // Resets the remap to identity, slot i mapped to colour i, both on screen and in the
            // current frame's parameters.
            for (int i = 0; i < 16; i++)
            {
                colorRemapDestButtons[i].BackColor = colorRemapButtons[i].BackColor;
                colorRemapDestButtons[i].Tag = i;

                if (imageInfo != null)
                {

                    imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.colorRemapIndexArray[i] = i;
                }
            }

            
            // update per pixel
            if (imageInfo != null)
            {
                doFullPETSCIIUpdate = true;
                createPETSCII(imageInfo[editingImageIndex]);
            }

        }
        private void copyFinalImageToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and any other caller share one helper so clipboard errors are reported
            // the same way.
            copyFinalToClipboard();
        }

        private void copyFinalToClipboard()
        {
            try
            {
                // Clipboard calls throw when another window has the clipboard open, which the
                // catch reports.
                Clipboard.Clear();
                Clipboard.SetImage(finalPictureBox.Image);
            }
            catch (Exception e)
            {
                // The message appends the title of the window that holds the clipboard, so the
                // user can tell which program to close.
                string msg = e.Message
                             + Environment.NewLine + Environment.NewLine
                             + "The problem:" + Environment.NewLine + getOpenClipboardWindowText();
                MessageBox.Show(msg);
            }
        }
        private string getOpenClipboardWindowText()
        {
            IntPtr hwnd;
            // Capacity 501 leaves room for the terminator after the 500 characters GetWindowText
            // may copy.
            StringBuilder sb = new StringBuilder(501);

            // Win32 GetOpenClipboardWindow returns the handle of the window that currently has the
            // clipboard open, or zero when none does.
            hwnd = GetOpenClipboardWindow();
            GetWindowText(hwnd.ToInt32(), sb, 500);

            return sb.ToString();
        }
        private void menuStrip1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void decimalInput(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace still pass so the user can edit; anything else
            // that is not a digit is swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {

            UInt32 parseResult = 0;
            // An empty box fails to parse, so clearing the field leaves the stored offset and the
            // image as they were.
            Boolean tryparse = UInt32.TryParse(((MaskedTextBox)sender).Text, out parseResult);
            if (tryparse == true)
            {

                // Only columns 0-39 are stored; a larger number leaves the old offset but the
                // rerender below still runs.
                if (parseResult < 40 && imageInfo != null)
                {
                    imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.xDisplayOffset = parseResult;
                }
                if (imageInfo != null)
                {
                    doFullPETSCIIUpdate = true;
                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }
        }
        public void UI_setXYOffsets(uint x, uint y)
        {
            // Setting Text can raise the TextChanged handlers, which write these values back into
            // the current frame and rerender.
            maskedTextBox1.Text = x.ToString();
            maskedTextBox2.Text = y.ToString();
        }


        private void maskedTextBox2_TextChanged(object sender, EventArgs e)
        {
            UInt32 parseResult = 0;
            Boolean tryparse = UInt32.TryParse(((MaskedTextBox)sender).Text, out parseResult);
            if (tryparse == true)
            {
                // Rows are limited to 0-24, matching the 25-line screen, with the same
                // store-then-rerender pattern as the X offset.
                if (parseResult < 25 && imageInfo != null)
                {
                    imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.yDisplayOffset = parseResult;
                }
                if (imageInfo != null)
                {
                    doFullPETSCIIUpdate = true;
                    createPETSCII(imageInfo[editingImageIndex]);
                }
            }



        }


        private void initPlus4Colours()
        {
            // Builds a 16×8 grid of empty entries; it must run before loadPlus4Palette, which only
            // fills existing entries and does not create them.
            plus4Colours = new yPbPr[16][];
            for (int i = 0; i < 16; i++)
            {
                plus4Colours[i] = new yPbPr[8];


                for (int j = 0; j < 8; j++)
                {
                    plus4Colours[i][j] = new yPbPr();
                }
            }
        }

        private Color GetColorFromYCbCr(double y, double cb, double cr, int alpha)
        {
            // ycbcr is 0->1 so convert to 8bit

            double yPrime = y * 255;
            double cb2 = cb * 255;
            double cr2 = cr * 255;

            double finalRed,
                finalGreen,
                finalBlue;


            double cbPrime = cb2 - 128;
            double crPrime = cr2 - 128;

            double kR = 0.2627;
            double kB = 0.0593;
            double kG = 0.678;

            double cbToBlue = 1.8815;
            double crToRed = 1.4717;



            // Worked case y=cb=cr=0.5: yPrime 127.5 and both chroma offsets -0.5, so red
            // 127.5-0.736 truncates to 126.
            finalRed = (yPrime + crToRed * crPrime);
            finalRed = (int)finalRed;
            // For the same inputs green is 127.5 + 0.570*0.5 + 0.165*0.5, about 127.87, truncated
            // to 127; blue below is 127.5-0.94, truncated to 126.
            finalGreen = (yPrime - (kR * crToRed / kG) * crPrime -
                                   (kB * cbToBlue / kG) * cbPrime);
            finalGreen = (int)finalGreen;

            finalBlue = (yPrime + cbToBlue * cbPrime);
            finalBlue = (int)finalBlue;

            // Each channel is truncated before clamping, so out-of-range results become exactly 0
            // or 255 and FromArgb does not throw.
            finalRed = Math.Max(0, Math.Min(255, finalRed));
            finalGreen = Math.Max(0, Math.Min(255, finalGreen));
            finalBlue = Math.Max(0, Math.Min(255, finalBlue));



            return Color.FromArgb(alpha, (int)finalRed, (int)finalGreen, (int)finalBlue);

        }

        private void button5_Click(object sender, EventArgs e)
        {
            var b = (Button)sender;
            if (initPlus4 == false)
            {
                initPlus4 = true;
            }


            // Shows entry luminaIndex of row 15 of the Plus/4 grid, then advances the index.
            b.BackColor = plus4Colours[15][luminaIndex].c;
            luminaIndex++;
            // Masking with 7 wraps the index within the 8 columns: after 7 comes 8 & 7 = 0.
            luminaIndex = luminaIndex & 7;
        }

        public void loadPlus4Palette(Image image)
        {
            // The cast throws if the image is not a Bitmap; GetPixel needs one.
            Bitmap plus4Bitmap = (Bitmap)image;

            // Cells are assumed square, with their size taken from the width: a 256-pixel-wide
            // image gives 16-pixel cells, and the image must be at least 8 cells tall.
            int plus4SampleSize = plus4Bitmap.Width / 16;

            for (int i = 0; i < 16; i++)
            {
                int plus4SampX = i * plus4SampleSize;
                // Sampling the centre of each cell avoids picking up a border or an anti-aliased
                // edge; for i=3 with 16-pixel cells x = 48 + 8 = 56.
                plus4SampX += plus4SampleSize / 2;
                for (int j = 0; j < 8; j++)
                {
                    int plus4SampY = j * plus4SampleSize;
                    plus4SampY += plus4SampleSize / 2;
                    Color temp = plus4Bitmap.GetPixel(plus4SampX, plus4SampY);
                    // Both the Color and its separate channel bytes are stored, so later code can
                    // read either form.
                    plus4Colours[i][j].c = temp;
                    plus4Colours[i][j].r = temp.R;
                    plus4Colours[i][j].g = temp.G;
                    plus4Colours[i][j].b = temp.B;
                }
            }
        }






        private void exportAsC64PRGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "PRG";
                saveFileDialog.Filter = "C64 PRG (*.PRG)|*.PRG|All files (*.*)|*.*";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is written only when createPRG reports success; it writes the whole
                    // petsciiPRGData buffer, not just the patched bytes.
                    if (createPRG())
                    {
                        using (var fs = File.Create(saveFileDialog.FileName))
                        {
                            fs.Write(petsciiPRGData, 0, petsciiPRGData.Length);
                            fs.Close();
                        }
                    }
                }
            }

        }

        public bool createPRG()
        {

            // petsciiPRGData is a template whose fixed offsets are patched in place; the colour
            // block starts 0x3E8 = 1000 bytes after the character block, one byte per screen cell.
            int charDataOffset = 0x68;
            int colourDataOffset = 0x450;
            int controlOffset = 0x2c;

            int charOffset = charDataOffset;
            int colOffset = colourDataOffset;

            // Rows are written in row-major order, so cell (x, y) lands at base + y*40 + x; x=5,
            // y=2 goes to 0x68 + 85 = 0xBD.
            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    // The json arrays are indexed [x][y], column first, even though the output is
                    // row by row.
                    petsciiPRGData[charOffset] = (byte)finalImageInfo.json.charIndexArray[x][y];
                    petsciiPRGData[colOffset] = (byte)finalImageInfo.json.charColorIndexArray[x][y];

                    charOffset++;
                    colOffset++;
                }
            }

            // The byte at the control offset is chosen by the lowercase flag of the current frame;
            // with no images loaded the uppercase value is used.
            if (imageInfo != null && imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag == true)
            {
                petsciiPRGData[controlOffset] = 23;
            }
            else
            {
                petsciiPRGData[controlOffset] = 21;
            }


            // The only return is true, so callers' checks on this result always pass.
            return true;
        }
        public bool saveFinalImage()
        {

            SaveFileDialog sf = new SaveFileDialog();
            // Image Filter 
            sf.Filter = "JPEG|*.JPG|PNG|*.PNG|GIF|*.GIF|BMP|*.BMP|All files (*.*)|*.*";
            // Cancelling the dialog skips saving but still returns true.
            if (sf.ShowDialog() == DialogResult.OK)
            {
                try
                {


                    // Saving a copy lets the using block dispose it without touching the image
                    // still shown in the picture box.
                    using (Bitmap bitmap = new Bitmap(finalPictureBox.Image))
                    {

                        // FilterIndex is 1-based, in the order of the filter string. All files
                        // saves a PNG.
                        switch (sf.FilterIndex)
                        {
                            // Case order follows the filter string, so index 1 is JPEG; index 5
                            // (All files) reaches default and is saved as PNG whatever extension
                            // was typed.
                            case 1:
                                bitmap.Save(sf.FileName, ImageFormat.Jpeg);
                                break;
                            case 2:
                            default:
                                bitmap.Save(sf.FileName, ImageFormat.Png);
                                break;
                            case 3:
                                bitmap.Save(sf.FileName, ImageFormat.Gif);
                                break;
                            case 4:
                                bitmap.Save(sf.FileName, ImageFormat.Bmp);
                                break;

                        }



                    }
                    // Reached only when Save did not throw; any failure is shown with its
                    // exception message instead.
                    MessageBox.Show("Picture Saved Successfully.");
                }
                catch (Exception exx)
                {
                    MessageBox.Show("An Error has occured: \n" + exx.Message);
                }
            }

            return true;
        }
        private void exportAsPETSCIICToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "C";
                saveFileDialog.Filter = "C (*.c)|*.c|All files (*.*)|*.*";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The text is built before createPRG runs, so it does not depend on the PRG
                    // buffer; the file is written only when createPRG returns true.
                    string petsciiC = createPETSCII_C();
                    if (createPRG())
                    {
                        File.WriteAllText(saveFileDialog.FileName, petsciiC);
                    }

                }
            }

        }

        public string createPETSCII_C()
        {
            // Output is a C array: border, background, then 25 lines of 40 character codes and 25
            // lines of 40 colour values, followed by a META comment line.
            string outStr = "";

            outStr += "unsigned char frame0000[]={// border,bg,chars,colors\n";
            
            // Both Tags must hold boxed ints, as set by UI_setColorPalette, or these casts throw.
            int tmp_border = (int)buttonBorder.Tag;
            int tmp_bg = (int)buttonBackgroundColour.Tag;

            outStr += tmp_border + "," + tmp_bg + ",\n";
            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    outStr += finalImageInfo.json.charIndexArray[x][y] + ",";
                }

                outStr += "\n";
            }
            for (int y = 0; y < 25; y++)
            {
                if (usePlus4Palette == false)
                {
                    for (int x = 0; x < 40; x++)
                    {
                        outStr += finalImageInfo.json.charColorIndexArray[x][y] + ",";
                    }
                }
                else
                {
                    for (int x = 0; x < 40; x++)
                    {
                        int col = finalImageInfo.json.charColorIndexArray[x][y];

                        // In Plus/4 mode the two nibbles of each colour byte are swapped: 0x3A
                        // becomes (0x0A << 4) | 0x03 = 0xA3, written as 163.
                        col = ((col & 0x0f) << 4) | (col >> 4);

                        outStr += col + ",";
                    }
                }

                outStr += "\n";
            }
            // remove the last ","
            outStr = outStr.Remove(outStr.Length - 2, 2);
            outStr += "\n";
            outStr += "};\n";
            outStr += "// META: 40 25 ";
            if (usePlus4Palette == false)
            {
                outStr += "C64 ";
            }
            else
            {
                outStr += "PLUS4 ";
            }
            // With no images loaded the META line reports upper case, matching the PRG export's
            // default.
            if (imageInfo == null || imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.useLowerCaseFlag == false)
            {
                outStr += "upper";
            } else
            {
                outStr += "lower";
            }
            outStr += "\n";

            return outStr;
        }
        private void exportAsBitmapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFinalImage();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

            togglePlus4Palette();

        }

        private void togglePlus4Palette()
        {
            // Plus4User is non-zero only while UI_SetPlatform is setting checkBox1, and then the
            // mode is left as that method set it.
            if (Plus4User == 0)
            {
                if (usePlus4Palette == true)
                {
                    usePlus4Palette = false;
                }
                else
                {
                    usePlus4Palette = true;
                }
                UI_Plus4DisableOtherUI(usePlus4Palette);

                // update all the images; with none loaded, the next image takes the mode
                for (int i = 0; imageInfo != null && i < imageInfo.Count; i++)
                {
                    imageInfo[i].usePlus4Palette = usePlus4Palette;
                }
                // Both flags are needed: the final image must redraw and every cell must be
                // recomputed under the other palette.
                forceFinalImageRedraw = true;
                doFullPETSCIIUpdate = true;
                if (imageInfo != null)
                    createPETSCII(imageInfo[editingImageIndex]);
            }
        }

        private void UI_Plus4DisableOtherUI(Boolean usePlus4Palette)
        {
            // Plus/4 mode hides every C64-only palette, remap and border control and shows only
            // plus4Label, so the two sets are never visible together.
            Boolean isVisible = true;
            if (usePlus4Palette == true)
            {
                isVisible = false;
            }

            for (int i = 0; i < 16; i++)
            {
                colorRemapButtons[i].Visible = isVisible;
                colorRemapDestButtons[i].Visible = isVisible;
                colorButtons[i].Visible = isVisible;
                colorCheckButtons[i].Visible = isVisible;
            }


            buttonBackgroundColour.Visible = isVisible;
            buttonBorder.Visible = isVisible;

            charButton.Visible = isVisible;
            typeButton.Visible = isVisible;

            button3.Visible = isVisible;
            button4.Visible = isVisible;


            plus4Label.Visible = usePlus4Palette;

        }


        private void selectImagePictureBox_Click(object sender, EventArgs e)
        {
            Console.WriteLine("AA");
        }

        private void experimentalPLUS4PaletteToggleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            togglePlus4Palette();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flashing threads change controls through Invoke, which needs the form's
                // handle, so they stop before it goes.
                stopSelectButtonThread();
                // Stops the remap-slot flash thread, which is the other one that uses Invoke on
                // these buttons.
                stopRemapColorButtonThread();
                c64ColorButtonThread.Abort();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
