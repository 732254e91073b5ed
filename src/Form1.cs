/*
 * Turns imported pictures into C64 PETSCII character screens and hosts the editor controls for
 * that work. The constructor loads embedded resources in order: the two charset PNGs, the palette
 * image, the display PRG and a default JSON project. From the charsets it builds the 16x16 grid
 * bitmaps and the character lists, then opens the project. An opened image goes openFile,
 * loadImageFileFromDiskOrEmbedded, loadImageFile (appends an ImageInfo and selects it), loadFile
 * (fits it into a 320x200 canvas), copyRegionToImage and createPETSCII. These methods share the
 * imageInfo list, editingImageIndex, editingParamIndex and the userInput flag, and the unsafe
 * pixel helpers write straight into locked bitmap memory in B,G,R(,A) byte order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;


namespace C64VideoEditor
{
    public partial class Form1 : Form
    {


        [DllImport("user32.dll")]
        private static extern IntPtr GetOpenClipboardWindow();
        [DllImport("user32.dll")]
        private static extern int GetWindowText(int hwnd, StringBuilder text, int count);


        /// <summary>
        /// Index 0 holds the lowercase set and index 1 the uppercase/graphics set, the same split
        /// used by charsetC64GridBitmaps; both arrays are filled in the constructor.
        /// </summary>
        public List<SingleChar>[] charsetList = new List<SingleChar>[2];
        Form textWindow;
        public TextBox debugTextBox = new TextBox();
        Form browserWindow;
        bool browserOpen = false;
        String helpFullPath;
        WebBrowser wb;

        public Bitmap[] charsetC64GridBitmaps = new Bitmap[2];
        public string defaultSaveName = "";
        bool finalImageLowerCase = false;
        /// <summary>
        /// Blue at alpha 128, so anything drawn with it stays half visible underneath.
        /// </summary>
        private Brush selectionBrush = new SolidBrush(Color.FromArgb(128, 72, 145, 220));
        /// <summary>
        /// loadImageFile sets this to false while selectFrameInfo and setUI fill in the controls,
        /// then sets it back to true.
        /// </summary>
        public bool userInput = true;
        bool allowPETSCIIUpdate = true;
        public Image c64CharSet;
        public Image c64charset_lowercase, c64charset_uppercase;
        public bool usePlus4Palette = false;
        /// <summary>
        /// The constructor first uses this buffer for the palette PNG bytes, then replaces it with
        /// the PRG bytes that stay here for export.
        /// </summary>
        public Byte[] petsciiPRGData;
        /// <summary>
        /// Created on first use in loadImageFile; editingImageIndex is an index into it.
        /// </summary>
        public List<ImageInfo> imageInfo;  //List of input images and settings
        FinalImageInfo finalImageInfo;
        public int editingImageIndex = 0;
        readonly Assembly thisExe;
        readonly string[] resNames;
        private Stream helpFile;
        public bool locked = false;
        int forceSelect;
        /// <summary>
        /// loadFile sets this to (319,199) and then calls selectArea at (0,0), so the selection
        /// spans the whole 320x200 canvas.
        /// </summary>
        private Point RectStartPoint;
        int mm = 0;
        int menusOpen = 0;
        public bool doFullPETSCIIUpdate;
        public bool brightnessModified = false;
        private Thread createPETSCIIThreadInstance;
        private ImageInfo currentPETSCIIInfo;     //image coversion for c64 being done on this
        bool forceAnotherUpdate;
        int processesRunning = 0;
        /// <summary>
        /// One entry per pixel of a 320x200 C64 screen.
        /// </summary>
        private int[,] c64ColorIndexArray = new int[320, 200];
        int pu = 0;
        int[][] ditherBuffer;
        int lastUpperLower = 2;
        /// <summary>
        /// All four button arrays have 16 slots, one per C64 colour.
        /// </summary>
        private Button[] colorButtons = new Button[16];
        private Button[] colorCheckButtons = new Button[16];
        private Button[] colorRemapButtons = new Button[16];
        private Button[] colorRemapDestButtons = new Button[16];
        int UILowerCaseUser;
        int Plus4User;
        int UIHSVToRGBUser;
        int UISingleColourUser;
        Button selectedButton;
        Thread selectedButtonThread;
        Thread c64ColorButtonThread;
        Button selectedC64ColourButton;
        bool[] colorEnabledForPETSCIIConversion = new bool[16];
        int buttonFlash = 0;
        int selectColorIndex = 1;
        int highlightedChar;
        int charToDraw;
        bool enabledState = false;
        int charUnderFinal = -1;
        private Image finalImage;

        private int finalCursorX;
        private int finalCursorY;
        Button backgroundButtonSelect;
        Button borderButtonSelect;
        bool textBox1KeyDown = false;
        Button selectRemapColourButton;
        Thread selectRemapColourButtonThread;
        /// <summary>
        /// Starts at 1, the uppercase set, matching the charset and grid the constructor shows
        /// first.
        /// </summary>
        private int charsetIndex = 1;
        yPbPr[][] plus4Colours;
        int luminaIndex = 0;
        /// <summary>
        /// Eight levels from 0.125 to 1.0 in steps of 0.125; luminaIndex picks one.
        /// </summary>
        double[] lumina = { 0.125, 0.250, 0.375, 0.500, 0.625, 0.750, 0.875, 1.0 };
        bool initPlus4;
        bool forceFinalImageRedraw = false;

        private IContainer components;
        private PictureBox pictureBoxGreyScale;
        private PictureBox CharScreenPicture;
        private Button buttonSaveSpriteRegions;
        private PictureBox selectImagePictureBox;
        private Label label11;
        private HScrollBar imageSelectScrollBar;
        private Button buttonDither;
        private TrackBar trackBar2;
        private CheckBox charsetCheckbox;
        private TextBox textBoxRedChannel;
        private TextBox textBoxGreenChannel;
        private TextBox textBoxBlueChannel;
        private Label label2;
        private Label label5;
        private Label label12;
        private PictureBox pictureBoxColors;
        private PictureBox pictureBoxSelected;
        private TrackBar trackBarBrightness;
        private Label label13;
        private Label label14;
        private CheckBox checkBoxSingleColour;
        private PictureBox finalPictureBox;
        private Button buttonColor0;
        private Button buttonColor1;
        private Button buttonColor2;
        private Button buttonColor3;
        private Button buttonColor4;
        private Button buttonColor8;
        private Button buttonColor7;
        private Button buttonColor6;
        private Button buttonColor5;
        private Button buttonColor12;
        private Button buttonColor11;
        private Button buttonColor10;
        private Button buttonColor9;
        private Button buttonColor15;
        private Button buttonColor14;
        private Button buttonColor13;
        private Button buttonCheckColor15;
        private Button buttonCheckColor14;
        private Button buttonCheckColor13;
        private Button buttonCheckColor12;
        private Button buttonCheckColor11;
        private Button buttonCheckColor10;
        private Button buttonCheckColor9;
        private Button buttonCheckColor8;
        private Button buttonCheckColor7;
        private Button buttonCheckColor6;
        private Button buttonCheckColor5;
        private Button buttonCheckColor4;
        private Button buttonCheckColor3;
        private Button buttonCheckColor2;
        private Button buttonCheckColor1;
        private Button buttonCheckColor0;
        private Button buttonBackgroundColour;
        private HScrollBar frameSelectScrollBar;
        private Button buttonAddFrame;
        private Button buttonDeleteFrame;
        private Label frameInfo;
        private PictureBox pictureBoxC64CharSet;
        private GroupBox charGridGroupBox;
        private RadioButton radioButtonEnableChar;
        private RadioButton radioButtonSelectChar;
        private GroupBox groupBox1;
        private RadioButton typeButton;
        private RadioButton charButton;
        private RadioButton traceButton;
        private Button copyFrameToFinalButton;
        private GroupBox drawFilter;
        private RadioButton radioButtonCharAndColour;
        private RadioButton radioButtonColorOnly;
        private RadioButton radioButtonCharOnly;
        private CheckBox checkBoxRGBToHSV;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteCurrentImageToolStripMenuItem;
        private ToolStripMenuItem frameToolStripMenuItem;
        private ToolStripMenuItem addFrameToolStripMenuItem;
        private ToolStripMenuItem deleteCurrentFrameToolStripMenuItem;
        private Button buttonBorder;
        private Label imageNumber;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem2;
        private TrackBar trackBarBright2;
        private GroupBox Brightness;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem menu_openProject;
        private ToolStripMenuItem menu_openImageFile;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private ToolStripMenuItem addImageToolStripMenuItem;
        private ToolStripMenuItem exportFinalImageToolStripMenuItem;
        private ToolStripMenuItem exportAsPETSCIIColaToolStripMenuItem;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button button2;
        private Button button1;
        private Button button3;
        private Button remapButton0;
        private Button remapButton1;
        private Button remapButton2;
        private Button remapButton4;
        private Button remapButton5;
        private Button remapButton6;
        private Button remapButton7;
        private Button remapButton8;
        private Button remapButton9;
        private Button remapButton10;
        private Button remapButton11;
        private Button remapButton12;
        private Button remapButton13;
        private Button remapButton14;
        private Button remapButton15;
        private Button remapButton3;
        private Button remapDestButton15;
        private Button remapDestButton14;
        private Button remapDestButton13;
        private Button remapDestButton12;
        private Button remapDestButton11;
        private Button remapDestButton10;
        private Button remapDestButton9;
        private Button remapDestButton8;
        private Button remapDestButton7;
        private Button remapDestButton6;
        private Button remapDestButton5;
        private Button remapDestButton4;
        private Button remapDestButton3;
        private Button remapDestButton2;
        private Button remapDestButton1;
        private Button remapDestButton0;
        private Button button4;
        private ToolStripMenuItem editToolStripMenuItem1;
        private ToolStripMenuItem copyFinalImageToClipboardToolStripMenuItem;
        private GroupBox groupBox7;
        private MaskedTextBox maskedTextBox1;
        private Label label1;
        private Label label3;
        private MaskedTextBox maskedTextBox2;
        private ToolStripMenuItem exportAsC64PRGToolStripMenuItem;
        private ToolStripMenuItem exportAsPETSCIICToolStripMenuItem;
        private ToolStripMenuItem exportAsBitmapToolStripMenuItem;
        private ToolStripMenuItem exportAsPETToolStripMenuItem;
        private CheckBox checkBox1;
        private ToolStripMenuItem experimentalPLUS4PaletteToggleToolStripMenuItem;
        private Label plus4Label;
        

        /// <summary>
        /// Order matters here: controls must exist before they are touched, and
        /// pictureBoxC64CharSet needs its 512x512 image before displayC64CharGrid, which sizes its
        /// output from that image.
        /// </summary>
        public Form1()
        {
            Stream file;
            Stream file2;
            byte[] bp;
            JSONProject jsonObject;

            this.InitializeComponent();
            // getFileFromEmbedded searches this list of manifest names by substring; the loop only
            // prints them to the console.
            resNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (string s in resNames)
            {
                Console.WriteLine(s);
                
            }

            finalImageInfo = new FinalImageInfo();
            setRadioButtonTextColour(traceButton);
            setRadioButtonTextColour(charButton);
            setRadioButtonTextColour(typeButton);
            setRadioButtonTextColour(radioButtonCharOnly);
            setRadioButtonTextColour(radioButtonColorOnly);
            setRadioButtonTextColour(radioButtonCharAndColour);



            this.Text = ("PETSCII Compositor" + " - DravaLix / 2022" + " CALVEZA" + " - V1.10");



            debugTextBox.Multiline = true;
            debugTextBox.ScrollBars = ScrollBars.Vertical;
            debugTextBox.Dock = DockStyle.Fill;
            debugTextBox.BackColor = Color.LightGreen;


            // One 128x128 bitmap is shared by three picture boxes until real images replace it.
            Bitmap bm1 = new Bitmap(128, 128, PixelFormat.Format24bppRgb);
            pictureBoxGreyScale.Image = bm1;
            pictureBoxColors.Image = bm1;

            Bitmap c64GridBm = new Bitmap(128, 128, PixelFormat.Format24bppRgb);
            CharScreenPicture.Image = c64GridBm;

            selectImagePictureBox.Image = bm1;


            // 512 = 16 characters x 8 pixels x a scale of 4, room for a 16x16 character grid.
            Bitmap bmCharSet = new Bitmap(512, 512, PixelFormat.Format24bppRgb);
            pictureBoxC64CharSet.Image = bmCharSet;


            thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            file = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames, "charset_lower.png"));
            c64charset_lowercase = Image.FromStream(file);
            file.Close();

            file2 = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames, "charset_upper.png"));
            c64charset_uppercase = Image.FromStream(file2);
            file2.Close();



            initc64RGBArray();
            setButtonColors();

            //clear the background alpha from the images
            c64charset_lowercase = clearBackgroundAlpha(c64charset_lowercase);
            // Both sets are cleaned before the grids and character lists are built from them, so
            // those copies are cleaned too.
            c64charset_uppercase = clearBackgroundAlpha(c64charset_uppercase);

            // The uppercase set is active at startup, matching charsetIndex = 1 and grid bitmap 1.
            c64CharSet = c64charset_uppercase;


            displayC64CharGrid(c64charset_lowercase, ref charsetC64GridBitmaps[0]);
            displayC64CharGrid(c64charset_uppercase, ref charsetC64GridBitmaps[1]);
            pictureBoxC64CharSet.Image = charsetC64GridBitmaps[1];    //upper/graphics char set grid


            createCharSet(c64charset_lowercase, ref charsetList[0]);
            createCharSet(c64charset_uppercase, ref charsetList[1]);


            usePlus4Palette = false;
            initPlus4Colours();
            // The palette PNG is read whole into memory and decoded from a MemoryStream rather
            // than from the resource stream.
            file = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames, "Plus4Palette.png"));
            petsciiPRGData = new byte[file.Length];
            file.Read(petsciiPRGData, 0, (int)file.Length);
            file.Dispose();

            using (MemoryStream ms = new MemoryStream(petsciiPRGData))
            {
                // The image is decoded and passed to loadPlus4Palette inside the using block,
                // while the stream is still open.
                Image image = Image.FromStream(ms);
                loadPlus4Palette(image);
                ms.Close();
            }

            //load PETSCII prg so it's ready to export
            file = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames,"PETSCIIDisplay.prg"));

                        



            // The display program is held in full here so exports can write it out later.
            petsciiPRGData = new byte[file.Length];
            file.Read(petsciiPRGData, 0, (int)file.Length);
            file.Dispose();


            //create a default project 
            file = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames, "defaultproject.prj"));
            bp = new byte[file.Length];
            file.Read(bp, 0, (int)file.Length);
            file.Dispose();


            // The project bytes are decoded with Encoding.Default and deserialized into
            // JSONProject before loadProjectFiles opens them.
            string bpString = Encoding.Default.GetString(bp);
            jsonObject = JsonSerializer.Deserialize<JSONProject>(bpString);
            loadProjectFiles(jsonObject, true);


        }

    /// <summary>
    /// Returns the first manifest name that contains fileToFind, an ordinal, case-sensitive
    /// substring match, so ".pdf" returns the first name holding that text. If no name matches it
    /// returns an empty string.
    /// </summary>
    public string getFileFromEmbedded(string[] embeddedList, string fileToFind)
    {
            for (int i=0; i < embeddedList.Length;i++)
            {
                if (embeddedList[i].Contains(fileToFind))
                {
                    return embeddedList[i];
                }
            }    
            return "";

        }

        /// <summary>
        /// browserOpen keeps a second call from opening another window while one is showing. The
        /// embedded PDF is written to _tempHelp.pdf in the working directory, and the browser is
        /// pointed at its full path; the closing handlers reset the flag and delete the file.
        /// </summary>
        private void openHelp() {
            if (!browserOpen) {
                browserWindow = new Form();
                browserWindow.Size = new Size(800, 800);
                browserWindow.Show();
                browserOpen = true;

                wb = new WebBrowser();



                helpFile = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames, ".pdf")); 
                Byte[] bp = new Byte[helpFile.Length];

                helpFile.Read(bp, 0, (int)helpFile.Length);
                helpFile.Dispose();

                File.WriteAllBytes("_tempHelp.pdf", bp);
                helpFullPath = Path.GetFullPath("_tempHelp.pdf");

                browserWindow.FormClosed += BrowserWindow_FormClosed;
                browserWindow.FormClosing += BrowserWindow_FormClosing;

                

                browserWindow.Controls.Add(wb);

                wb.Dock = DockStyle.Fill;
                wb.Show();
                wb.Navigate(helpFullPath);
            }
        }

        private void BrowserWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moves the browser off the PDF and pumps messages until it reports Complete, so the
            // document is unloaded before FormClosed deletes the file.
            this.wb.Navigate("about: blank");
            while (this.wb.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
        }

        private void BrowserWindow_FormClosed(object sender, FormClosedEventArgs e)
        {

            // Clearing the flag lets the next openHelp build a new window and write the file
            // again.
            File.Delete("_tempHelp.pdf");
            browserOpen = false;

        }
        /// <summary>
        /// The source sheet has 32 characters per row, each 8x8; the grid has 16 per row in
        /// 32-pixel slots, and each character is drawn into a 28x28 area, leaving 4-pixel gaps. For
        /// i = 40 the source is (64,8) and the target cell is column 8, row 2, at (256,64).
        /// destBitmap is replaced through ref with a new 24-bit bitmap the size of
        /// pictureBoxC64CharSet's image.
        /// </summary>
        public void displayC64CharGrid(Image c64chars, ref Bitmap destBitmap)
        {
            int i, srcCharX, srcCharY, destCharX, destCharY, multiplier;
            Rectangle srcRegion;
            Rectangle destRegion;

            destBitmap = new Bitmap(pictureBoxC64CharSet.Image.Width, pictureBoxC64CharSet.Image.Height, PixelFormat.Format24bppRgb);

            for (i = 0; i < 256; i++)
            {
                srcCharX = (i % 32);
                srcCharY = (i / 32);
                destCharX = i % 16;
                destCharY = i / 16;
                multiplier = 4;
                srcRegion = new Rectangle(srcCharX * 8, srcCharY * 8, 8, 8);
                destRegion = new Rectangle(destCharX * 8 * multiplier, destCharY * 8 * multiplier, 7 * multiplier, 7 * multiplier);
                copyBitmapSelection((Bitmap)c64chars, srcRegion, destBitmap, destRegion);
            }

        }


        //debug
        public void debug(string s)
        {
            // Adds the text plus CRLF, then moves the caret to the end and scrolls so the newest
            // line is visible.
            debugTextBox.Text += s;
            debugTextBox.Text += "\r\n";
            debugTextBox.SelectionStart = debugTextBox.Text.Length;
            debugTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Finds the row at Scan0 + y * Stride and the pixel at x * bytesPerPixel within it. Bytes
        /// are stored B,G,R, so ptr[2] is red. Alpha is not read, so the result is opaque. There is
        /// no bounds check, so x and y must be inside the locked area.
        /// </summary>
        public unsafe static void getPixel(int x, int y, FastImageAccess fastImageAccess, ref Color c)
        {
            byte* currentLine = (byte*)fastImageAccess.sourceBitmapData.Scan0;
            byte* ptr = currentLine + (y * fastImageAccess.sourceBitmapData.Stride);
            ptr += (x * fastImageAccess.bytesPerPixel);
            c = Color.FromArgb(ptr[2], ptr[1], ptr[0]);
        }

        //all entry points using line length and frombuffer must ensure 32bit colour
        private unsafe void setPixelA(int x, int y, FastImageAccess fastImageAccess, Color c)
        {
            // Writes four bytes, with alpha at offset 3, so the pixel step bytesPerPixel has to be
            // 4 for neighbouring pixels not to be overwritten.
            byte* currentLine = (byte*)fastImageAccess.sourceBitmapData.Scan0;
            byte* ptr = currentLine + (y * fastImageAccess.sourceBitmapData.Stride) + (x * fastImageAccess.bytesPerPixel);
            ptr[3] = c.A;
            ptr[2] = c.R;
            ptr[1] = c.G;
            ptr[0] = c.B;
        }

        /// <summary>
        /// Writes only the three colour bytes and leaves any fourth byte alone, so it works for
        /// both 24-bit and 32-bit locked data.
        /// </summary>
        private unsafe void setPixel(int x, int y, FastImageAccess fastImageAccess, Color c)
        {
            byte* currentLine = (byte*)fastImageAccess.sourceBitmapData.Scan0;
            byte* ptr = currentLine + (y * fastImageAccess.sourceBitmapData.Stride) + (x * fastImageAccess.bytesPerPixel);
            ptr[2] = c.R;
            ptr[1] = c.G;
            ptr[0] = c.B;
        }


        public void loadFile(ImageInfo imageInfo, string filePath, ref string defaultSaveName, bool createPETSCIIFlag)
        {   
            // The stream is closed before returning. This is what lets the embedded-image path
            // delete its temp file right after loading. It stays open until the picture has been
            // redrawn at its new size, because the image may still read from it.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            Image im = Image.FromStream(fs);
            // Records where the image came from before any resizing.
            imageInfo.filename = filePath;

            //resize the original image

            Bitmap bm2 = (Bitmap)im.Clone();

            // These factors fit each side to 320x200. Square or portrait images use the vertical
            // factor and landscape ones the horizontal factor. For example 640x400 becomes
            // 320x200, 400x500 becomes 160x200, and 330x300 becomes 320x291, whose extra rows fall
            // outside the copy below.
            float scaleX = (float)320 / bm2.Width;
            float scaleY = (float)200 / bm2.Height;

            if (bm2.Height >= bm2.Width)
            {
                bm2 = ResizeImage(bm2, bm2.Width, bm2.Height, scaleY, scaleY);
            }
            else
            {
                bm2 = ResizeImage(bm2, bm2.Width, bm2.Height, scaleX, scaleX);
            }
            im.Dispose();
            fs.Close();



            //Get colour of first pixel as greyscale for the background



            //copy into a 320x200 image so we have a consistent starting point
            Color newColor;
            // The top-left pixel, turned to grey, fills the canvas, so any area the scaled image
            // does not cover shows that grey.
            newColor = bm2.GetPixel(0, 0);
            newColor = getGreyScaleFromColor(newColor);



            Bitmap bm3 = new Bitmap(320, 200);
            Graphics _g = Graphics.FromImage(bm3);
            Brush brush = new SolidBrush(newColor);
            _g.FillRectangle(brush, new Rectangle(0, 0, bm3.Width, bm3.Height));
            brush.Dispose();
            _g.Dispose();







            // Copies the top-left 320x200 pixels one to one; a smaller image leaves fill showing
            // at the right or bottom.
            Rectangle r1 = new Rectangle(0, 0, 320, 200);
            Rectangle r2 = new Rectangle(0, 0, 320, 200);
            copyRegionIntoImage(bm2, r1, bm3, r2);

            // One 128x128 bitmap serves as both the frame's grey-scale and colour image and is
            // shown in pictureBoxColors.
            Bitmap bm4 = new Bitmap(128, 128, PixelFormat.Format24bppRgb);

            imageInfo.frameList[editingParamIndex].greyScaleImage = bm4;
            imageInfo.frameList[editingParamIndex].colorsImage = bm4;
            pictureBoxColors.Image = bm4;

            // The clone gives imageInfo its own bitmap, separate from bm3.
            imageInfo.image = ((Bitmap)bm3.Clone());


            selectImagePictureBox.Size = new Size(320, 200);
            selectImagePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            selectImagePictureBox.Image = imageInfo.image;
            // Builds the current frame's selectedImage from the region stored in its parameters.
            copyRegionToImage(imageInfo.frameList[editingParamIndex].parameters.selectRegion, imageInfo, false);


            //create petscii display  
            if (createPETSCIIFlag)
            {
                // forceSelect = 2 and the corner set above make selectArea cover the full canvas
                // before the conversion runs.
                forceSelect = 2;

                RectStartPoint.X = 319;
                RectStartPoint.Y = 199;


                selectArea(new Point(0,0));
                createPETSCII(imageInfo);
            }
        }

        public void copyRegionToImage(Rectangle sourceRect, ImageInfo imageInfo, bool createImageFlag)
        {
            //copy bigger frame into a clean smaller one

            Bitmap bm2 = convertBitmapAndScale((Bitmap)imageInfo.image, imageInfo.frameList[editingParamIndex].parameters.selectRegion, new Size(320, 200));

            resizeImage(imageInfo, bm2);

        }

        public void resizeImage(ImageInfo imageInfo, Bitmap bitmap)
        {
            Size newImageSize = new Size(bitmap.Width, bitmap.Height);
            // new Bitmap(bitmap, size) draws into a new bitmap, so selectedImage is not the
            // caller's object.
            imageInfo.frameList[editingParamIndex].selectedImage = new Bitmap(bitmap, newImageSize);
        }




        public void SetText(Control ctrl, string text)
        {
            // Calls from another thread, such as the conversion thread, are sent to the UI thread
            // with Invoke, which waits until the text is set.
            if (ctrl.InvokeRequired)
                Invoke(new SetTextCallback(SetText), ctrl, text);
            else
                ctrl.Text = text;
        }

        public void setPictureImages(ImageInfo imageInfo)
        {
            selectImagePictureBox.Image = imageInfo.image;
            pictureBoxGreyScale.Image = imageInfo.frameList[editingParamIndex].greyScaleImage;
            pictureBoxColors.Image = imageInfo.frameList[editingParamIndex].colorsImage;
            
            // If the frame has no selectedImage yet, the box keeps showing its previous picture.
            if (imageInfo.frameList[editingParamIndex].selectedImage !=null )
            { 
            pictureBoxSelected.Image = imageInfo.frameList[editingParamIndex].selectedImage;
            }
            selectImagePictureBox.Refresh();
            pictureBoxGreyScale.Refresh();
        }
        public void openFile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "image files (*.png)|*.png| All files (*.*)|*.*";
                // FilterIndex is 1-based, so 2 makes "All files" the default filter.
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //Get the path of specified file
                   string filePath = openFileDialog.FileName;
                    // Cancelling the dialog loads nothing.
                    loadImageFileFromDiskOrEmbedded(filePath, true);   //load file

                }
            }
        }

        public ImageInfo loadImageFileFromDiskOrEmbedded(string filePath, bool createPETSCIIFlag)
        {
            ImageInfo imageInfo = null;

            // An empty path means the embedded sample image whose resource name contains
            // "wizball".
            if (filePath != "")
            {
                imageInfo=loadImageFile(filePath, createPETSCIIFlag);
            }
            else
            {
                Stream file;

                file = thisExe.GetManifestResourceStream(getFileFromEmbedded(resNames,"wizball"));
                Byte[] bp = new Byte[file.Length];
                file.Read(bp, 0, (int)file.Length);
                file.Dispose();
                //save it to current directory so we can load it with the file stream
                File.WriteAllBytes("_tempWiz.gif", bp);
                imageInfo = loadImageFile("_tempWiz.gif", createPETSCIIFlag);
                file.Close();
                File.Delete("_tempWiz.gif");

                // Frame 0 keeps the empty path instead of the temporary file name, matching the
                // empty path this method uses for the embedded image.
                imageInfo.frameList[0].parameters.imageFilePath = "";
            }


            if (imageInfo != null)
            {



                setPictureImages(imageInfo);


            }


            return (imageInfo);
        }

        /// <summary>
        /// Appends a new ImageInfo, makes it the image being edited and resets to frame 0, so
        /// callers get the newly added entry back.
        /// </summary>
        private ImageInfo loadImageFile(string filePath, bool createPETSCIIFlag)
        {
            //first allocate a new struct.and set it up to the list
            //then use the edit ID internally to set up values
            if (imageInfo == null)
                imageInfo = new List<ImageInfo>();


            userInput = false;

            imageInfo.Add(new ImageInfo());
            editingImageIndex = imageInfo.Count - 1;

            editingParamIndex = 0;

            imageInfo[editingImageIndex].frameList[0].parameters.imageFilePath = filePath;
            imageInfo[editingImageIndex].frameList[0].parameters.antialiasAmount = 0.5f;
            imageInfo[editingImageIndex].frameList[0].parameters.brightness = 0.7f;
            // Squares the starting brightness: 0.7 * 0.7 = 0.49.
            imageInfo[editingImageIndex].frameList[0].parameters.brightness *= imageInfo[editingImageIndex].frameList[0].parameters.brightness;

            imageInfo[editingImageIndex].usePlus4Palette = usePlus4Palette;

            //create a default new frame
            selectFrameInfo(0);
            setUI(imageInfo[editingImageIndex]);

            userInput = true;

     

            loadFile(imageInfo[editingImageIndex], filePath, ref defaultSaveName, createPETSCIIFlag);

            // The new image is the last one, so the image scrollbar moves to the end; it has one
            // frame, so the frame scrollbar is set to 0. The label is 1-based, so the third of
            // three images shows "Image:3/3".
            imageSelectScrollBar.Maximum = imageInfo.Count - 1;
            imageSelectScrollBar.Value = imageInfo.Count - 1;
            frameSelectScrollBar.Maximum = 0;
            frameSelectScrollBar.Value = 0;

            imageNumber.Text = "Image:" + (editingImageIndex + 1) + "/" + imageInfo.Count;



            return (imageInfo[editingImageIndex]);
        }



        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            if (imageInfo == null)
                return;

            // Maps the trackbar to antialias amounts in steps of 1/10000; a value of 5000 gives
            // 0.5. The current image is then converted again.
            float chosenValue = (float)trackBar2.Value / 10000;
            imageInfo[editingImageIndex].frameList[editingParamIndex].parameters.antialiasAmount = chosenValue;
            textBox1.Text = chosenValue.ToString();
            createPETSCII(imageInfo[editingImageIndex]);
        }

        public void copyRegionIntoImage(Bitmap srcBitmap, Rectangle srcRegion, Bitmap destBitmap, Rectangle destRegion)
        {
            using (Graphics grD = Graphics.FromImage(destBitmap))
            {
                // When the source and destination rectangles are the same size the pixels are
                // copied one to one; otherwise DrawImage scales them.
                grD.DrawImage(srcBitmap, destRegion, srcRegion, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// The new size comes from the width and height passed in, times the factors and rounded,
        /// not from the image's own size: 640x400 at 0.5 gives 320x200. SourceCopy replaces
        /// destination pixels including alpha, TileFlipXY mirrors the edges so bicubic sampling
        /// near the border does not pull in a dark fringe, and the resolution is copied so the DPI
        /// does not change.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height, float scaleX, float scaleY)
        {
            float nWidth = width * scaleX;
            float nHeight = height * scaleY;
            nWidth = (int)Math.Round(nWidth);
            nHeight = (int)Math.Round(nHeight);
            width = (int)nWidth;
            height = (int)nHeight;
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution,
                                    image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
    }
}
