using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;

namespace C64VideoEditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// KeyPreview sends keys to the form's finalPicture handlers before any focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxGreyScale = new System.Windows.Forms.PictureBox();
            this.CharScreenPicture = new System.Windows.Forms.PictureBox();
            this.selectImagePictureBox = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.imageSelectScrollBar = new System.Windows.Forms.HScrollBar();
            this.buttonDither = new System.Windows.Forms.Button();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.charsetCheckbox = new System.Windows.Forms.CheckBox();
            this.textBoxRedChannel = new System.Windows.Forms.TextBox();
            this.textBoxGreenChannel = new System.Windows.Forms.TextBox();
            this.textBoxBlueChannel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBoxColors = new System.Windows.Forms.PictureBox();
            this.pictureBoxSelected = new System.Windows.Forms.PictureBox();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.checkBoxSingleColour = new System.Windows.Forms.CheckBox();
            this.finalPictureBox = new System.Windows.Forms.PictureBox();
            this.buttonColor0 = new System.Windows.Forms.Button();
            this.buttonColor1 = new System.Windows.Forms.Button();
            this.buttonColor2 = new System.Windows.Forms.Button();
            this.buttonColor3 = new System.Windows.Forms.Button();
            this.buttonColor4 = new System.Windows.Forms.Button();
            this.buttonColor8 = new System.Windows.Forms.Button();
            this.buttonColor7 = new System.Windows.Forms.Button();
            this.buttonColor6 = new System.Windows.Forms.Button();
            this.buttonColor5 = new System.Windows.Forms.Button();
            this.buttonColor12 = new System.Windows.Forms.Button();
            this.buttonColor11 = new System.Windows.Forms.Button();
            this.buttonColor10 = new System.Windows.Forms.Button();
            this.buttonColor9 = new System.Windows.Forms.Button();
            this.buttonColor15 = new System.Windows.Forms.Button();
            this.buttonColor14 = new System.Windows.Forms.Button();
            this.buttonColor13 = new System.Windows.Forms.Button();
            this.buttonCheckColor15 = new System.Windows.Forms.Button();
            this.buttonCheckColor14 = new System.Windows.Forms.Button();
            this.buttonCheckColor13 = new System.Windows.Forms.Button();
            this.buttonCheckColor12 = new System.Windows.Forms.Button();
            this.buttonCheckColor11 = new System.Windows.Forms.Button();
            this.buttonCheckColor10 = new System.Windows.Forms.Button();
            this.buttonCheckColor9 = new System.Windows.Forms.Button();
            this.buttonCheckColor8 = new System.Windows.Forms.Button();
            this.buttonCheckColor7 = new System.Windows.Forms.Button();
            this.buttonCheckColor6 = new System.Windows.Forms.Button();
            this.buttonCheckColor5 = new System.Windows.Forms.Button();
            this.buttonCheckColor4 = new System.Windows.Forms.Button();
            this.buttonCheckColor3 = new System.Windows.Forms.Button();
            this.buttonCheckColor2 = new System.Windows.Forms.Button();
            this.buttonCheckColor1 = new System.Windows.Forms.Button();
            this.buttonCheckColor0 = new System.Windows.Forms.Button();
            this.buttonBackgroundColour = new System.Windows.Forms.Button();
            this.frameSelectScrollBar = new System.Windows.Forms.HScrollBar();
            this.buttonAddFrame = new System.Windows.Forms.Button();
            this.buttonDeleteFrame = new System.Windows.Forms.Button();
            this.frameInfo = new System.Windows.Forms.Label();
            this.pictureBoxC64CharSet = new System.Windows.Forms.PictureBox();
            this.charGridGroupBox = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButtonEnableChar = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectChar = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.typeButton = new System.Windows.Forms.RadioButton();
            this.charButton = new System.Windows.Forms.RadioButton();
            this.traceButton = new System.Windows.Forms.RadioButton();
            this.copyFrameToFinalButton = new System.Windows.Forms.Button();
            this.drawFilter = new System.Windows.Forms.GroupBox();
            this.radioButtonCharAndColour = new System.Windows.Forms.RadioButton();
            this.radioButtonColorOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonCharOnly = new System.Windows.Forms.RadioButton();
            this.checkBoxRGBToHSV = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_openProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_openImageFile = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportFinalImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsPETSCIIColaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsC64PRGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsPETSCIICToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsBitmapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAsPETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFinalImageToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimentalPLUS4PaletteToggleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCurrentImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCurrentFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonBorder = new System.Windows.Forms.Button();
            this.imageNumber = new System.Windows.Forms.Label();
            this.trackBarBright2 = new System.Windows.Forms.TrackBar();
            this.Brightness = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.remapButton0 = new System.Windows.Forms.Button();
            this.remapButton1 = new System.Windows.Forms.Button();
            this.remapButton2 = new System.Windows.Forms.Button();
            this.remapButton4 = new System.Windows.Forms.Button();
            this.remapButton5 = new System.Windows.Forms.Button();
            this.remapButton6 = new System.Windows.Forms.Button();
            this.remapButton7 = new System.Windows.Forms.Button();
            this.remapButton8 = new System.Windows.Forms.Button();
            this.remapButton9 = new System.Windows.Forms.Button();
            this.remapButton10 = new System.Windows.Forms.Button();
            this.remapButton11 = new System.Windows.Forms.Button();
            this.remapButton12 = new System.Windows.Forms.Button();
            this.remapButton13 = new System.Windows.Forms.Button();
            this.remapButton14 = new System.Windows.Forms.Button();
            this.remapButton15 = new System.Windows.Forms.Button();
            this.remapButton3 = new System.Windows.Forms.Button();
            this.remapDestButton15 = new System.Windows.Forms.Button();
            this.remapDestButton14 = new System.Windows.Forms.Button();
            this.remapDestButton13 = new System.Windows.Forms.Button();
            this.remapDestButton12 = new System.Windows.Forms.Button();
            this.remapDestButton11 = new System.Windows.Forms.Button();
            this.remapDestButton10 = new System.Windows.Forms.Button();
            this.remapDestButton9 = new System.Windows.Forms.Button();
            this.remapDestButton8 = new System.Windows.Forms.Button();
            this.remapDestButton7 = new System.Windows.Forms.Button();
            this.remapDestButton6 = new System.Windows.Forms.Button();
            this.remapDestButton5 = new System.Windows.Forms.Button();
            this.remapDestButton4 = new System.Windows.Forms.Button();
            this.remapDestButton3 = new System.Windows.Forms.Button();
            this.remapDestButton2 = new System.Windows.Forms.Button();
            this.remapDestButton1 = new System.Windows.Forms.Button();
            this.remapDestButton0 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maskedTextBox2 = new System.Windows.Forms.MaskedTextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.plus4Label = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGreyScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CharScreenPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectImagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.finalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxC64CharSet)).BeginInit();
            this.charGridGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.drawFilter.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBright2)).BeginInit();
            this.Brightness.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();

            // pictureBoxGreyScale
            this.pictureBoxGreyScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGreyScale.Location = new System.Drawing.Point(9, 462);
            this.pictureBoxGreyScale.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxGreyScale.Name = "pictureBoxGreyScale";
            this.pictureBoxGreyScale.Size = new System.Drawing.Size(162, 100);
            this.pictureBoxGreyScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxGreyScale.TabIndex = 0;
            this.pictureBoxGreyScale.TabStop = false;

            // CharScreenPicture
            this.CharScreenPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CharScreenPicture.Location = new System.Drawing.Point(5, 13);
            this.CharScreenPicture.Margin = new System.Windows.Forms.Padding(2);
            this.CharScreenPicture.Name = "CharScreenPicture";
            this.CharScreenPicture.Size = new System.Drawing.Size(480, 300);
            this.CharScreenPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CharScreenPicture.TabIndex = 9;
            this.CharScreenPicture.TabStop = false;

            // selectImagePictureBox
            this.selectImagePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.selectImagePictureBox.Location = new System.Drawing.Point(5, 18);
            this.selectImagePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.selectImagePictureBox.Name = "selectImagePictureBox";
            this.selectImagePictureBox.Size = new System.Drawing.Size(320, 200);
            this.selectImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.selectImagePictureBox.TabIndex = 60;
            this.selectImagePictureBox.TabStop = false;
            this.selectImagePictureBox.Click += new System.EventHandler(this.selectImagePictureBox_Click);
            this.selectImagePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.selectImagePictureBox_Paint);
            this.selectImagePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectImagePictureBox_MouseDown);
            this.selectImagePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.selectImagePictureBox_MouseMove);
            this.selectImagePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.selectImagePictureBox_MouseUp);

            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(249, 113);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(0, 13);
            this.label11.TabIndex = 64;
            this.label11.Visible = false;

            // imageSelectScrollBar
            this.imageSelectScrollBar.LargeChange = 1;
            this.imageSelectScrollBar.Location = new System.Drawing.Point(5, 220);
            this.imageSelectScrollBar.Maximum = 0;
            this.imageSelectScrollBar.Name = "imageSelectScrollBar";
            this.imageSelectScrollBar.Size = new System.Drawing.Size(320, 12);
            this.imageSelectScrollBar.TabIndex = 77;
            this.imageSelectScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.imageSelectScroll);

            // buttonDither
            this.buttonDither.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonDither.ForeColor = System.Drawing.Color.White;
            this.buttonDither.Location = new System.Drawing.Point(284, 375);
            this.buttonDither.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDither.Name = "buttonDither";
            this.buttonDither.Size = new System.Drawing.Size(63, 65);
            this.buttonDither.TabIndex = 83;
            this.buttonDither.TabStop = false;
            this.buttonDither.Text = "Create PETSCII";
            this.buttonDither.UseVisualStyleBackColor = false;
            this.buttonDither.Click += new System.EventHandler(this.buttonDither_Click);
            this.buttonDither.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // trackBar2
            this.trackBar2.AutoSize = false;
            this.trackBar2.Location = new System.Drawing.Point(125, 280);
            this.trackBar2.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar2.Maximum = 10000;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new System.Drawing.Size(552, 20);
            this.trackBar2.TabIndex = 84;
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar2.Value = 128;
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);

            // charsetCheckbox
            this.charsetCheckbox.AutoSize = true;
            this.charsetCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.charsetCheckbox.Checked = true;
            this.charsetCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.charsetCheckbox.ForeColor = System.Drawing.Color.White;
            this.charsetCheckbox.Location = new System.Drawing.Point(7, 40);
            this.charsetCheckbox.Name = "charsetCheckbox";
            this.charsetCheckbox.Size = new System.Drawing.Size(81, 17);
            this.charsetCheckbox.TabIndex = 85;
            this.charsetCheckbox.Text = "Lower case";
            this.charsetCheckbox.UseVisualStyleBackColor = true;
            this.charsetCheckbox.CheckedChanged += new System.EventHandler(this.charsetCheckbox_CheckedChanged);

            // textBoxRedChannel
            this.textBoxRedChannel.Location = new System.Drawing.Point(81, 19);
            this.textBoxRedChannel.Name = "textBoxRedChannel";
            this.textBoxRedChannel.Size = new System.Drawing.Size(30, 20);
            this.textBoxRedChannel.TabIndex = 86;
            this.textBoxRedChannel.Text = "1";
            this.textBoxRedChannel.TextChanged += new System.EventHandler(this.textBoxRedChannel_TextChanged);

            // textBoxGreenChannel
            this.textBoxGreenChannel.Location = new System.Drawing.Point(159, 19);
            this.textBoxGreenChannel.Name = "textBoxGreenChannel";
            this.textBoxGreenChannel.Size = new System.Drawing.Size(30, 20);
            this.textBoxGreenChannel.TabIndex = 87;
            this.textBoxGreenChannel.Text = "1";
            this.textBoxGreenChannel.TextChanged += new System.EventHandler(this.textBoxGreenChannel_TextChanged);

            // textBoxBlueChannel
            this.textBoxBlueChannel.Location = new System.Drawing.Point(229, 19);
            this.textBoxBlueChannel.Name = "textBoxBlueChannel";
            this.textBoxBlueChannel.Size = new System.Drawing.Size(30, 20);
            this.textBoxBlueChannel.TabIndex = 88;
            this.textBoxBlueChannel.Text = "1";
            this.textBoxBlueChannel.TextChanged += new System.EventHandler(this.textBoxBlueChannel_TextChanged);

            // label2
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(53, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Red";

            // label5
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(123, 21);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 90;
            this.label5.Text = "Green";

            // label12
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(197, 22);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(28, 13);
            this.label12.TabIndex = 91;
            this.label12.Text = "Blue";

            // pictureBoxColors
            this.pictureBoxColors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxColors.Location = new System.Drawing.Point(9, 566);
            this.pictureBoxColors.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxColors.Name = "pictureBoxColors";
            this.pictureBoxColors.Size = new System.Drawing.Size(162, 101);
            this.pictureBoxColors.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxColors.TabIndex = 92;
            this.pictureBoxColors.TabStop = false;

            // pictureBoxSelected
            this.pictureBoxSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSelected.Location = new System.Drawing.Point(5, 18);
            this.pictureBoxSelected.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxSelected.Name = "pictureBoxSelected";
            this.pictureBoxSelected.Size = new System.Drawing.Size(320, 200);
            this.pictureBoxSelected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSelected.TabIndex = 93;
            this.pictureBoxSelected.TabStop = false;
            this.pictureBoxSelected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectedAreaMouseDown);

            // trackBarBrightness
            this.trackBarBrightness.AutoSize = false;
            this.trackBarBrightness.Location = new System.Drawing.Point(125, 303);
            this.trackBarBrightness.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarBrightness.Maximum = 10000;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(552, 20);
            this.trackBarBrightness.TabIndex = 94;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.Value = 7500;
            this.trackBarBrightness.Scroll += new System.EventHandler(this.trackBarBrightness_Scroll);

            // label13
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(45, 282);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 95;
            this.label13.Text = "Alias";

            // label14
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(20, 305);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 96;
            this.label14.Text = "Brightness";

            // checkBoxSingleColour
            this.checkBoxSingleColour.AutoSize = true;
            this.checkBoxSingleColour.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxSingleColour.Checked = true;
            this.checkBoxSingleColour.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSingleColour.ForeColor = System.Drawing.Color.White;
            this.checkBoxSingleColour.Location = new System.Drawing.Point(21, 347);
            this.checkBoxSingleColour.Name = "checkBoxSingleColour";
            this.checkBoxSingleColour.Size = new System.Drawing.Size(88, 17);
            this.checkBoxSingleColour.TabIndex = 102;
            this.checkBoxSingleColour.Text = "Single Colour";
            this.checkBoxSingleColour.UseVisualStyleBackColor = true;
            this.checkBoxSingleColour.CheckedChanged += new System.EventHandler(this.checkBoxSingleColour_CheckedChanged);

            // finalPictureBox
            this.finalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.finalPictureBox.Location = new System.Drawing.Point(5, 17);
            this.finalPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.finalPictureBox.Name = "finalPictureBox";
            this.finalPictureBox.Size = new System.Drawing.Size(480, 300);
            this.finalPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.finalPictureBox.TabIndex = 103;
            this.finalPictureBox.TabStop = false;
            this.finalPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.finalPicture_MouseDown);
            this.finalPictureBox.MouseLeave += new System.EventHandler(this.finalPicture_MouseLeave);
            this.finalPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.finalPicture_MouseMove);

            // buttonColor0
            this.buttonColor0.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor0.ForeColor = System.Drawing.Color.White;
            this.buttonColor0.Location = new System.Drawing.Point(11, 15);
            this.buttonColor0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor0.Name = "buttonColor0";
            this.buttonColor0.Size = new System.Drawing.Size(36, 22);
            this.buttonColor0.TabIndex = 104;
            this.buttonColor0.TabStop = false;
            this.buttonColor0.Text = "0";
            this.buttonColor0.UseVisualStyleBackColor = true;
            this.buttonColor0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor0.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor1
            this.buttonColor1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor1.ForeColor = System.Drawing.Color.Black;
            this.buttonColor1.Location = new System.Drawing.Point(46, 15);
            this.buttonColor1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor1.Name = "buttonColor1";
            this.buttonColor1.Size = new System.Drawing.Size(36, 22);
            this.buttonColor1.TabIndex = 105;
            this.buttonColor1.TabStop = false;
            this.buttonColor1.Text = "1";
            this.buttonColor1.UseVisualStyleBackColor = true;
            this.buttonColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor2
            this.buttonColor2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor2.ForeColor = System.Drawing.Color.Black;
            this.buttonColor2.Location = new System.Drawing.Point(81, 15);
            this.buttonColor2.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor2.Name = "buttonColor2";
            this.buttonColor2.Size = new System.Drawing.Size(36, 22);
            this.buttonColor2.TabIndex = 106;
            this.buttonColor2.TabStop = false;
            this.buttonColor2.Text = "2";
            this.buttonColor2.UseVisualStyleBackColor = true;
            this.buttonColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor3
            this.buttonColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor3.ForeColor = System.Drawing.Color.Black;
            this.buttonColor3.Location = new System.Drawing.Point(116, 15);
            this.buttonColor3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor3.Name = "buttonColor3";
            this.buttonColor3.Size = new System.Drawing.Size(36, 22);
            this.buttonColor3.TabIndex = 107;
            this.buttonColor3.TabStop = false;
            this.buttonColor3.Text = "3";
            this.buttonColor3.UseVisualStyleBackColor = true;
            this.buttonColor3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor4
            this.buttonColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor4.ForeColor = System.Drawing.Color.Black;
            this.buttonColor4.Location = new System.Drawing.Point(11, 50);
            this.buttonColor4.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor4.Name = "buttonColor4";
            this.buttonColor4.Size = new System.Drawing.Size(36, 22);
            this.buttonColor4.TabIndex = 108;
            this.buttonColor4.TabStop = false;
            this.buttonColor4.Text = "4";
            this.buttonColor4.UseVisualStyleBackColor = true;
            this.buttonColor4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor8
            this.buttonColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor8.ForeColor = System.Drawing.Color.Black;
            this.buttonColor8.Location = new System.Drawing.Point(11, 85);
            this.buttonColor8.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor8.Name = "buttonColor8";
            this.buttonColor8.Size = new System.Drawing.Size(36, 22);
            this.buttonColor8.TabIndex = 112;
            this.buttonColor8.TabStop = false;
            this.buttonColor8.Text = "8";
            this.buttonColor8.UseVisualStyleBackColor = true;
            this.buttonColor8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor7
            this.buttonColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor7.ForeColor = System.Drawing.Color.Black;
            this.buttonColor7.Location = new System.Drawing.Point(116, 50);
            this.buttonColor7.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor7.Name = "buttonColor7";
            this.buttonColor7.Size = new System.Drawing.Size(36, 22);
            this.buttonColor7.TabIndex = 111;
            this.buttonColor7.TabStop = false;
            this.buttonColor7.Text = "7";
            this.buttonColor7.UseVisualStyleBackColor = true;
            this.buttonColor7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor6
            this.buttonColor6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor6.ForeColor = System.Drawing.Color.White;
            this.buttonColor6.Location = new System.Drawing.Point(81, 50);
            this.buttonColor6.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor6.Name = "buttonColor6";
            this.buttonColor6.Size = new System.Drawing.Size(36, 22);
            this.buttonColor6.TabIndex = 110;
            this.buttonColor6.TabStop = false;
            this.buttonColor6.Text = "6";
            this.buttonColor6.UseVisualStyleBackColor = true;
            this.buttonColor6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor5
            this.buttonColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor5.ForeColor = System.Drawing.Color.Black;
            this.buttonColor5.Location = new System.Drawing.Point(46, 50);
            this.buttonColor5.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor5.Name = "buttonColor5";
            this.buttonColor5.Size = new System.Drawing.Size(36, 22);
            this.buttonColor5.TabIndex = 109;
            this.buttonColor5.TabStop = false;
            this.buttonColor5.Text = "5";
            this.buttonColor5.UseVisualStyleBackColor = true;
            this.buttonColor5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor12
            this.buttonColor12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor12.ForeColor = System.Drawing.Color.Black;
            this.buttonColor12.Location = new System.Drawing.Point(11, 120);
            this.buttonColor12.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor12.Name = "buttonColor12";
            this.buttonColor12.Size = new System.Drawing.Size(36, 22);
            this.buttonColor12.TabIndex = 116;
            this.buttonColor12.TabStop = false;
            this.buttonColor12.Text = "12";
            this.buttonColor12.UseVisualStyleBackColor = true;
            this.buttonColor12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor12.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor11
            this.buttonColor11.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor11.ForeColor = System.Drawing.Color.White;
            this.buttonColor11.Location = new System.Drawing.Point(116, 85);
            this.buttonColor11.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor11.Name = "buttonColor11";
            this.buttonColor11.Size = new System.Drawing.Size(36, 22);
            this.buttonColor11.TabIndex = 115;
            this.buttonColor11.TabStop = false;
            this.buttonColor11.Text = "11";
            this.buttonColor11.UseVisualStyleBackColor = true;
            this.buttonColor11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor11.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor10
            this.buttonColor10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor10.ForeColor = System.Drawing.Color.Black;
            this.buttonColor10.Location = new System.Drawing.Point(81, 85);
            this.buttonColor10.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor10.Name = "buttonColor10";
            this.buttonColor10.Size = new System.Drawing.Size(36, 22);
            this.buttonColor10.TabIndex = 114;
            this.buttonColor10.TabStop = false;
            this.buttonColor10.Text = "10";
            this.buttonColor10.UseVisualStyleBackColor = true;
            this.buttonColor10.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor10.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor9
            this.buttonColor9.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor9.ForeColor = System.Drawing.Color.White;
            this.buttonColor9.Location = new System.Drawing.Point(46, 85);
            this.buttonColor9.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor9.Name = "buttonColor9";
            this.buttonColor9.Size = new System.Drawing.Size(36, 22);
            this.buttonColor9.TabIndex = 113;
            this.buttonColor9.TabStop = false;
            this.buttonColor9.Text = "9";
            this.buttonColor9.UseVisualStyleBackColor = true;
            this.buttonColor9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor15
            this.buttonColor15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor15.ForeColor = System.Drawing.Color.Black;
            this.buttonColor15.Location = new System.Drawing.Point(115, 120);
            this.buttonColor15.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor15.Name = "buttonColor15";
            this.buttonColor15.Size = new System.Drawing.Size(37, 22);
            this.buttonColor15.TabIndex = 119;
            this.buttonColor15.TabStop = false;
            this.buttonColor15.Text = "15";
            this.buttonColor15.UseVisualStyleBackColor = true;
            this.buttonColor15.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor15.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor14
            this.buttonColor14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor14.ForeColor = System.Drawing.Color.Black;
            this.buttonColor14.Location = new System.Drawing.Point(81, 120);
            this.buttonColor14.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor14.Name = "buttonColor14";
            this.buttonColor14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonColor14.Size = new System.Drawing.Size(36, 22);
            this.buttonColor14.TabIndex = 118;
            this.buttonColor14.TabStop = false;
            this.buttonColor14.Text = "14";
            this.buttonColor14.UseVisualStyleBackColor = true;
            this.buttonColor14.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor14.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonColor13
            this.buttonColor13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonColor13.ForeColor = System.Drawing.Color.Black;
            this.buttonColor13.Location = new System.Drawing.Point(46, 120);
            this.buttonColor13.Margin = new System.Windows.Forms.Padding(2);
            this.buttonColor13.Name = "buttonColor13";
            this.buttonColor13.Size = new System.Drawing.Size(36, 22);
            this.buttonColor13.TabIndex = 117;
            this.buttonColor13.TabStop = false;
            this.buttonColor13.Text = "13";
            this.buttonColor13.UseVisualStyleBackColor = true;
            this.buttonColor13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour);
            this.buttonColor13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectC64Colour_CheckForDisable);
            this.buttonColor13.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor15
            this.buttonCheckColor15.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor15.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor15.Location = new System.Drawing.Point(115, 141);
            this.buttonCheckColor15.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor15.Name = "buttonCheckColor15";
            this.buttonCheckColor15.Size = new System.Drawing.Size(37, 10);
            this.buttonCheckColor15.TabIndex = 136;
            this.buttonCheckColor15.TabStop = false;
            this.buttonCheckColor15.UseVisualStyleBackColor = true;
            this.buttonCheckColor15.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor15.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor14
            this.buttonCheckColor14.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor14.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor14.Location = new System.Drawing.Point(81, 141);
            this.buttonCheckColor14.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor14.Name = "buttonCheckColor14";
            this.buttonCheckColor14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.buttonCheckColor14.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor14.TabIndex = 135;
            this.buttonCheckColor14.TabStop = false;
            this.buttonCheckColor14.UseVisualStyleBackColor = true;
            this.buttonCheckColor14.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor14.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor13
            this.buttonCheckColor13.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor13.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor13.Location = new System.Drawing.Point(46, 141);
            this.buttonCheckColor13.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor13.Name = "buttonCheckColor13";
            this.buttonCheckColor13.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor13.TabIndex = 134;
            this.buttonCheckColor13.TabStop = false;
            this.buttonCheckColor13.UseVisualStyleBackColor = true;
            this.buttonCheckColor13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor13.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor12
            this.buttonCheckColor12.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor12.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor12.Location = new System.Drawing.Point(11, 141);
            this.buttonCheckColor12.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor12.Name = "buttonCheckColor12";
            this.buttonCheckColor12.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor12.TabIndex = 133;
            this.buttonCheckColor12.TabStop = false;
            this.buttonCheckColor12.UseVisualStyleBackColor = true;
            this.buttonCheckColor12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor12.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor11
            this.buttonCheckColor11.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor11.ForeColor = System.Drawing.Color.White;
            this.buttonCheckColor11.Location = new System.Drawing.Point(116, 106);
            this.buttonCheckColor11.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor11.Name = "buttonCheckColor11";
            this.buttonCheckColor11.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor11.TabIndex = 132;
            this.buttonCheckColor11.TabStop = false;
            this.buttonCheckColor11.UseVisualStyleBackColor = true;
            this.buttonCheckColor11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor11.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor10
            this.buttonCheckColor10.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor10.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor10.Location = new System.Drawing.Point(81, 106);
            this.buttonCheckColor10.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor10.Name = "buttonCheckColor10";
            this.buttonCheckColor10.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor10.TabIndex = 131;
            this.buttonCheckColor10.TabStop = false;
            this.buttonCheckColor10.UseVisualStyleBackColor = true;
            this.buttonCheckColor10.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor10.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor9
            this.buttonCheckColor9.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor9.ForeColor = System.Drawing.Color.White;
            this.buttonCheckColor9.Location = new System.Drawing.Point(46, 106);
            this.buttonCheckColor9.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor9.Name = "buttonCheckColor9";
            this.buttonCheckColor9.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor9.TabIndex = 130;
            this.buttonCheckColor9.TabStop = false;
            this.buttonCheckColor9.UseVisualStyleBackColor = true;
            this.buttonCheckColor9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor9.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor8
            this.buttonCheckColor8.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor8.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor8.Location = new System.Drawing.Point(11, 106);
            this.buttonCheckColor8.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor8.Name = "buttonCheckColor8";
            this.buttonCheckColor8.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor8.TabIndex = 129;
            this.buttonCheckColor8.TabStop = false;
            this.buttonCheckColor8.UseVisualStyleBackColor = true;
            this.buttonCheckColor8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor7
            this.buttonCheckColor7.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor7.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor7.Location = new System.Drawing.Point(116, 71);
            this.buttonCheckColor7.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor7.Name = "buttonCheckColor7";
            this.buttonCheckColor7.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor7.TabIndex = 128;
            this.buttonCheckColor7.TabStop = false;
            this.buttonCheckColor7.UseVisualStyleBackColor = true;
            this.buttonCheckColor7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor7.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor6
            this.buttonCheckColor6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor6.ForeColor = System.Drawing.Color.White;
            this.buttonCheckColor6.Location = new System.Drawing.Point(81, 71);
            this.buttonCheckColor6.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor6.Name = "buttonCheckColor6";
            this.buttonCheckColor6.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor6.TabIndex = 127;
            this.buttonCheckColor6.TabStop = false;
            this.buttonCheckColor6.UseVisualStyleBackColor = true;
            this.buttonCheckColor6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor5
            this.buttonCheckColor5.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor5.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor5.Location = new System.Drawing.Point(46, 71);
            this.buttonCheckColor5.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor5.Name = "buttonCheckColor5";
            this.buttonCheckColor5.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor5.TabIndex = 126;
            this.buttonCheckColor5.TabStop = false;
            this.buttonCheckColor5.UseVisualStyleBackColor = true;
            this.buttonCheckColor5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor4
            this.buttonCheckColor4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor4.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor4.Location = new System.Drawing.Point(11, 71);
            this.buttonCheckColor4.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor4.Name = "buttonCheckColor4";
            this.buttonCheckColor4.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor4.TabIndex = 125;
            this.buttonCheckColor4.TabStop = false;
            this.buttonCheckColor4.UseVisualStyleBackColor = true;
            this.buttonCheckColor4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor3
            this.buttonCheckColor3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor3.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor3.Location = new System.Drawing.Point(116, 36);
            this.buttonCheckColor3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor3.Name = "buttonCheckColor3";
            this.buttonCheckColor3.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor3.TabIndex = 124;
            this.buttonCheckColor3.TabStop = false;
            this.buttonCheckColor3.UseVisualStyleBackColor = true;
            this.buttonCheckColor3.Click += new System.EventHandler(this.buttonCheckColor3_Click);
            this.buttonCheckColor3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor2
            this.buttonCheckColor2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor2.ForeColor = System.Drawing.Color.White;
            this.buttonCheckColor2.Location = new System.Drawing.Point(81, 36);
            this.buttonCheckColor2.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor2.Name = "buttonCheckColor2";
            this.buttonCheckColor2.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor2.TabIndex = 123;
            this.buttonCheckColor2.TabStop = false;
            this.buttonCheckColor2.UseVisualStyleBackColor = true;
            this.buttonCheckColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor1
            this.buttonCheckColor1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor1.ForeColor = System.Drawing.Color.Black;
            this.buttonCheckColor1.Location = new System.Drawing.Point(46, 36);
            this.buttonCheckColor1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor1.Name = "buttonCheckColor1";
            this.buttonCheckColor1.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor1.TabIndex = 122;
            this.buttonCheckColor1.TabStop = false;
            this.buttonCheckColor1.UseVisualStyleBackColor = true;
            this.buttonCheckColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonCheckColor0
            this.buttonCheckColor0.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCheckColor0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCheckColor0.ForeColor = System.Drawing.Color.White;
            this.buttonCheckColor0.Location = new System.Drawing.Point(11, 36);
            this.buttonCheckColor0.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCheckColor0.Name = "buttonCheckColor0";
            this.buttonCheckColor0.Size = new System.Drawing.Size(36, 10);
            this.buttonCheckColor0.TabIndex = 121;
            this.buttonCheckColor0.TabStop = false;
            this.buttonCheckColor0.UseVisualStyleBackColor = true;
            this.buttonCheckColor0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRGB);
            this.buttonCheckColor0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectRGB_CheckForDisableColour);
            this.buttonCheckColor0.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonBackgroundColour
            this.buttonBackgroundColour.BackColor = System.Drawing.Color.Black;
            this.buttonBackgroundColour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBackgroundColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBackgroundColour.ForeColor = System.Drawing.Color.White;
            this.buttonBackgroundColour.Location = new System.Drawing.Point(11, 161);
            this.buttonBackgroundColour.Margin = new System.Windows.Forms.Padding(2);
            this.buttonBackgroundColour.Name = "buttonBackgroundColour";
            this.buttonBackgroundColour.Size = new System.Drawing.Size(71, 31);
            this.buttonBackgroundColour.TabIndex = 137;
            this.buttonBackgroundColour.TabStop = false;
            this.buttonBackgroundColour.Tag = "0";
            this.buttonBackgroundColour.Text = "Background";
            this.buttonBackgroundColour.UseVisualStyleBackColor = false;
            this.buttonBackgroundColour.Click += new System.EventHandler(this.buttonBackgroundColour_Click);
            this.buttonBackgroundColour.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // frameSelectScrollBar
            this.frameSelectScrollBar.LargeChange = 1;
            this.frameSelectScrollBar.Location = new System.Drawing.Point(5, 221);
            this.frameSelectScrollBar.Maximum = 0;
            this.frameSelectScrollBar.Name = "frameSelectScrollBar";
            this.frameSelectScrollBar.Size = new System.Drawing.Size(320, 12);
            this.frameSelectScrollBar.TabIndex = 138;
            this.frameSelectScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.frameSelect_Scroll);

            // buttonAddFrame
            this.buttonAddFrame.Location = new System.Drawing.Point(417, 3);
            this.buttonAddFrame.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddFrame.Name = "buttonAddFrame";
            this.buttonAddFrame.Size = new System.Drawing.Size(69, 30);
            this.buttonAddFrame.TabIndex = 139;
            this.buttonAddFrame.TabStop = false;
            this.buttonAddFrame.Text = "Add Frame";
            this.buttonAddFrame.UseVisualStyleBackColor = true;
            this.buttonAddFrame.Visible = false;
            this.buttonAddFrame.Click += new System.EventHandler(this.buttonAddFrame_Click);
            this.buttonAddFrame.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // buttonDeleteFrame
            this.buttonDeleteFrame.Location = new System.Drawing.Point(523, 3);
            this.buttonDeleteFrame.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDeleteFrame.Name = "buttonDeleteFrame";
            this.buttonDeleteFrame.Size = new System.Drawing.Size(69, 30);
            this.buttonDeleteFrame.TabIndex = 140;
            this.buttonDeleteFrame.TabStop = false;
            this.buttonDeleteFrame.Text = "Del Frame";
            this.buttonDeleteFrame.UseVisualStyleBackColor = true;
            this.buttonDeleteFrame.Visible = false;
            this.buttonDeleteFrame.Click += new System.EventHandler(this.buttonDeleteFrame_Click);
            this.buttonDeleteFrame.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // frameInfo
            this.frameInfo.AutoSize = true;
            this.frameInfo.ForeColor = System.Drawing.Color.White;
            this.frameInfo.Location = new System.Drawing.Point(133, 233);
            this.frameInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.frameInfo.Name = "frameInfo";
            this.frameInfo.Size = new System.Drawing.Size(56, 13);
            this.frameInfo.TabIndex = 141;
            this.frameInfo.Text = "Frame 0/0";

            // pictureBoxC64CharSet
            this.pictureBoxC64CharSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxC64CharSet.Location = new System.Drawing.Point(7, 57);
            this.pictureBoxC64CharSet.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxC64CharSet.Name = "pictureBoxC64CharSet";
            this.pictureBoxC64CharSet.Size = new System.Drawing.Size(300, 300);
            this.pictureBoxC64CharSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxC64CharSet.TabIndex = 150;
            this.pictureBoxC64CharSet.TabStop = false;
            this.pictureBoxC64CharSet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c64Charset_MouseDown);
            this.pictureBoxC64CharSet.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c64Charset_MouseMove);

            // charGridGroupBox
            this.charGridGroupBox.Controls.Add(this.button2);
            this.charGridGroupBox.Controls.Add(this.button1);
            this.charGridGroupBox.Controls.Add(this.radioButtonEnableChar);
            this.charGridGroupBox.Controls.Add(this.radioButtonSelectChar);
            this.charGridGroupBox.Controls.Add(this.pictureBoxC64CharSet);
            this.charGridGroupBox.Controls.Add(this.charsetCheckbox);
            this.charGridGroupBox.ForeColor = System.Drawing.Color.White;
            this.charGridGroupBox.Location = new System.Drawing.Point(359, 345);
            this.charGridGroupBox.Name = "charGridGroupBox";
            this.charGridGroupBox.Size = new System.Drawing.Size(314, 367);
            this.charGridGroupBox.TabIndex = 151;
            this.charGridGroupBox.TabStop = false;
            this.charGridGroupBox.Text = "Char Grid";

            // button2
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(237, 16);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(69, 25);
            this.button2.TabIndex = 167;
            this.button2.TabStop = false;
            this.button2.Text = "Enable All";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);

            // button1
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(164, 16);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 25);
            this.button1.TabIndex = 166;
            this.button1.TabStop = false;
            this.button1.Text = "Disable All";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);

            // radioButtonEnableChar
            this.radioButtonEnableChar.AutoSize = true;
            this.radioButtonEnableChar.ForeColor = System.Drawing.Color.White;
            this.radioButtonEnableChar.Location = new System.Drawing.Point(61, 20);
            this.radioButtonEnableChar.Name = "radioButtonEnableChar";
            this.radioButtonEnableChar.Size = new System.Drawing.Size(98, 17);
            this.radioButtonEnableChar.TabIndex = 1;
            this.radioButtonEnableChar.Text = "Enable/Disable";
            this.radioButtonEnableChar.UseVisualStyleBackColor = true;
            this.radioButtonEnableChar.CheckedChanged += new System.EventHandler(this.radioButtonEnableChar_CheckedChanged);
            this.radioButtonEnableChar.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // radioButtonSelectChar
            this.radioButtonSelectChar.AutoSize = true;
            this.radioButtonSelectChar.Checked = true;
            this.radioButtonSelectChar.ForeColor = System.Drawing.Color.White;
            this.radioButtonSelectChar.Location = new System.Drawing.Point(9, 20);
            this.radioButtonSelectChar.Name = "radioButtonSelectChar";
            this.radioButtonSelectChar.Size = new System.Drawing.Size(55, 17);
            this.radioButtonSelectChar.TabIndex = 0;
            this.radioButtonSelectChar.TabStop = true;
            this.radioButtonSelectChar.Text = "Select";
            this.radioButtonSelectChar.UseVisualStyleBackColor = true;
            this.radioButtonSelectChar.CheckedChanged += new System.EventHandler(this.radioButtonSelectChar_CheckedChanged);
            this.radioButtonSelectChar.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // groupBox1
            this.groupBox1.Controls.Add(this.typeButton);
            this.groupBox1.Controls.Add(this.charButton);
            this.groupBox1.Controls.Add(this.traceButton);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(680, 344);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 38);
            this.groupBox1.TabIndex = 152;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Edit Mode";

            // typeButton
            this.typeButton.AutoSize = true;
            this.typeButton.ForeColor = System.Drawing.Color.White;
            this.typeButton.Location = new System.Drawing.Point(116, 19);
            this.typeButton.Name = "typeButton";
            this.typeButton.Size = new System.Drawing.Size(49, 17);
            this.typeButton.TabIndex = 4;
            this.typeButton.Text = "Type";
            this.typeButton.UseVisualStyleBackColor = true;
            this.typeButton.CheckedChanged += new System.EventHandler(this.typeButton_CheckedChanged);
            this.typeButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // charButton
            this.charButton.AutoSize = true;
            this.charButton.ForeColor = System.Drawing.Color.White;
            this.charButton.Location = new System.Drawing.Point(63, 19);
            this.charButton.Name = "charButton";
            this.charButton.Size = new System.Drawing.Size(50, 17);
            this.charButton.TabIndex = 3;
            this.charButton.Text = "Draw";
            this.charButton.UseVisualStyleBackColor = true;
            this.charButton.CheckedChanged += new System.EventHandler(this.charButton_CheckedChanged);
            this.charButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // traceButton
            this.traceButton.AutoSize = true;
            this.traceButton.Checked = true;
            this.traceButton.ForeColor = System.Drawing.Color.White;
            this.traceButton.Location = new System.Drawing.Point(4, 19);
            this.traceButton.Name = "traceButton";
            this.traceButton.Size = new System.Drawing.Size(53, 17);
            this.traceButton.TabIndex = 2;
            this.traceButton.TabStop = true;
            this.traceButton.Text = "Trace";
            this.traceButton.UseVisualStyleBackColor = true;
            this.traceButton.CheckedChanged += new System.EventHandler(this.traceButton_CheckedChanged);
            this.traceButton.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // copyFrameToFinalButton
            this.copyFrameToFinalButton.Location = new System.Drawing.Point(854, 347);
            this.copyFrameToFinalButton.Margin = new System.Windows.Forms.Padding(2);
            this.copyFrameToFinalButton.Name = "copyFrameToFinalButton";
            this.copyFrameToFinalButton.Size = new System.Drawing.Size(99, 36);
            this.copyFrameToFinalButton.TabIndex = 153;
            this.copyFrameToFinalButton.TabStop = false;
            this.copyFrameToFinalButton.Text = "Copy To Final";
            this.copyFrameToFinalButton.UseVisualStyleBackColor = true;
            this.copyFrameToFinalButton.Click += new System.EventHandler(this.copyFrameToFinalButton_Click);

            // drawFilter
            this.drawFilter.Controls.Add(this.radioButtonCharAndColour);
            this.drawFilter.Controls.Add(this.radioButtonColorOnly);
            this.drawFilter.Controls.Add(this.radioButtonCharOnly);
            this.drawFilter.ForeColor = System.Drawing.Color.White;
            this.drawFilter.Location = new System.Drawing.Point(958, 344);
            this.drawFilter.Name = "drawFilter";
            this.drawFilter.Size = new System.Drawing.Size(210, 38);
            this.drawFilter.TabIndex = 153;
            this.drawFilter.TabStop = false;
            this.drawFilter.Text = "Draw Mode";

            // radioButtonCharAndColour
            this.radioButtonCharAndColour.AutoSize = true;
            this.radioButtonCharAndColour.Checked = true;
            this.radioButtonCharAndColour.Location = new System.Drawing.Point(126, 19);
            this.radioButtonCharAndColour.Name = "radioButtonCharAndColour";
            this.radioButtonCharAndColour.Size = new System.Drawing.Size(83, 17);
            this.radioButtonCharAndColour.TabIndex = 4;
            this.radioButtonCharAndColour.TabStop = true;
            this.radioButtonCharAndColour.Text = "Char+Colour";
            this.radioButtonCharAndColour.UseVisualStyleBackColor = true;
            this.radioButtonCharAndColour.CheckedChanged += new System.EventHandler(this.radioButtonCharAndColour_CheckedChanged);
            this.radioButtonCharAndColour.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // radioButtonColorOnly
            this.radioButtonColorOnly.AutoSize = true;
            this.radioButtonColorOnly.ForeColor = System.Drawing.Color.White;
            this.radioButtonColorOnly.Location = new System.Drawing.Point(62, 19);
            this.radioButtonColorOnly.Name = "radioButtonColorOnly";
            this.radioButtonColorOnly.Size = new System.Drawing.Size(55, 17);
            this.radioButtonColorOnly.TabIndex = 3;
            this.radioButtonColorOnly.Text = "Colour";
            this.radioButtonColorOnly.UseVisualStyleBackColor = true;
            this.radioButtonColorOnly.CheckedChanged += new System.EventHandler(this.radioButtonColorOnly_CheckedChanged);
            this.radioButtonColorOnly.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // radioButtonCharOnly
            this.radioButtonCharOnly.AutoSize = true;
            this.radioButtonCharOnly.ForeColor = System.Drawing.Color.White;
            this.radioButtonCharOnly.Location = new System.Drawing.Point(4, 19);
            this.radioButtonCharOnly.Name = "radioButtonCharOnly";
            this.radioButtonCharOnly.Size = new System.Drawing.Size(47, 17);
            this.radioButtonCharOnly.TabIndex = 2;
            this.radioButtonCharOnly.Text = "Char";
            this.radioButtonCharOnly.UseVisualStyleBackColor = true;
            this.radioButtonCharOnly.CheckedChanged += new System.EventHandler(this.radioButtonCharOnly_CheckedChanged);
            this.radioButtonCharOnly.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonPreviewKeyDown);

            // checkBoxRGBToHSV
            this.checkBoxRGBToHSV.AutoSize = true;
            this.checkBoxRGBToHSV.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxRGBToHSV.Checked = true;
            this.checkBoxRGBToHSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRGBToHSV.ForeColor = System.Drawing.Color.White;
            this.checkBoxRGBToHSV.Location = new System.Drawing.Point(125, 347);
            this.checkBoxRGBToHSV.Name = "checkBoxRGBToHSV";
            this.checkBoxRGBToHSV.Size = new System.Drawing.Size(77, 17);
            this.checkBoxRGBToHSV.TabIndex = 154;
            this.checkBoxRGBToHSV.Text = "RGB>HSV";
            this.checkBoxRGBToHSV.UseVisualStyleBackColor = true;
            this.checkBoxRGBToHSV.CheckedChanged += new System.EventHandler(this.checkBoxRGBToHSV_CheckedChanged);

            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem1,
                this.editToolStripMenuItem,
                this.frameToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1255, 24);
            this.menuStrip1.TabIndex = 155;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuStrip1_KeyDown);

            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.openToolStripMenuItem,
                this.saveToolStripMenuItem,
                this.exportFinalImageToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";

            // openToolStripMenuItem
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menu_openProject,
                this.menu_openImageFile});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.openToolStripMenuItem.Text = "Open";

            // menu_openProject
            this.menu_openProject.Name = "menu_openProject";
            this.menu_openProject.Size = new System.Drawing.Size(143, 22);
            this.menu_openProject.Text = "Open Project";
            this.menu_openProject.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);

            // menu_openImageFile
            this.menu_openImageFile.Name = "menu_openImageFile";
            this.menu_openImageFile.Size = new System.Drawing.Size(143, 22);
            this.menu_openImageFile.Text = "Open Image";
            this.menu_openImageFile.Click += new System.EventHandler(this.menu_openImageFile_Click);

            // saveToolStripMenuItem
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.projectToolStripMenuItem});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.saveToolStripMenuItem.Text = "Save";

            // projectToolStripMenuItem
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.projectToolStripMenuItem.Text = "Save Project";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);

            // exportFinalImageToolStripMenuItem
            this.exportFinalImageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.exportAsPETSCIIColaToolStripMenuItem,
                this.exportAsC64PRGToolStripMenuItem,
                this.exportAsPETSCIICToolStripMenuItem,
                this.exportAsBitmapToolStripMenuItem,
                this.exportAsPETToolStripMenuItem});
            this.exportFinalImageToolStripMenuItem.Name = "exportFinalImageToolStripMenuItem";
            this.exportFinalImageToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.exportFinalImageToolStripMenuItem.Text = "Export PETSCII";

            // exportAsPETSCIIColaToolStripMenuItem
            this.exportAsPETSCIIColaToolStripMenuItem.Name = "exportAsPETSCIIColaToolStripMenuItem";
            this.exportAsPETSCIIColaToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportAsPETSCIIColaToolStripMenuItem.Text = "Export as PETSCII Cola";
            this.exportAsPETSCIIColaToolStripMenuItem.Click += new System.EventHandler(this.exportAsPETSCIIColaToolStripMenuItem_Click);

            // exportAsC64PRGToolStripMenuItem
            this.exportAsC64PRGToolStripMenuItem.Name = "exportAsC64PRGToolStripMenuItem";
            this.exportAsC64PRGToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportAsC64PRGToolStripMenuItem.Text = "Export as C64 .PRG";
            this.exportAsC64PRGToolStripMenuItem.Click += new System.EventHandler(this.exportAsC64PRGToolStripMenuItem_Click);

            // exportAsPETSCIICToolStripMenuItem
            this.exportAsPETSCIICToolStripMenuItem.Name = "exportAsPETSCIICToolStripMenuItem";
            this.exportAsPETSCIICToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportAsPETSCIICToolStripMenuItem.Text = "Export as PETSCII .C";
            this.exportAsPETSCIICToolStripMenuItem.Click += new System.EventHandler(this.exportAsPETSCIICToolStripMenuItem_Click);

            // exportAsBitmapToolStripMenuItem
            this.exportAsBitmapToolStripMenuItem.Name = "exportAsBitmapToolStripMenuItem";
            this.exportAsBitmapToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportAsBitmapToolStripMenuItem.Text = "Export as Bitmap";
            this.exportAsBitmapToolStripMenuItem.Click += new System.EventHandler(this.exportAsBitmapToolStripMenuItem_Click);

            // exportAsPETToolStripMenuItem
            this.exportAsPETToolStripMenuItem.Name = "exportAsPETToolStripMenuItem";
            this.exportAsPETToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportAsPETToolStripMenuItem.Text = "Export as PET";
            this.exportAsPETToolStripMenuItem.Click += new System.EventHandler(this.exportAsPETToolStripMenuItem_Click);

            // editToolStripMenuItem1
            this.editToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.copyFinalImageToClipboardToolStripMenuItem,
                this.experimentalPLUS4PaletteToggleToolStripMenuItem});
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem1.Text = "Edit";

            // copyFinalImageToClipboardToolStripMenuItem
            this.copyFinalImageToClipboardToolStripMenuItem.Name = "copyFinalImageToClipboardToolStripMenuItem";
            this.copyFinalImageToClipboardToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.copyFinalImageToClipboardToolStripMenuItem.Text = "Copy Final Image To Clipboard";
            this.copyFinalImageToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyFinalImageToClipboardToolStripMenuItem_Click);

            // experimentalPLUS4PaletteToggleToolStripMenuItem
            this.experimentalPLUS4PaletteToggleToolStripMenuItem.Name = "experimentalPLUS4PaletteToggleToolStripMenuItem";
            this.experimentalPLUS4PaletteToggleToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
            this.experimentalPLUS4PaletteToggleToolStripMenuItem.Text = "Experimental - PLUS4 Palette Toggle";
            this.experimentalPLUS4PaletteToggleToolStripMenuItem.Click += new System.EventHandler(this.experimentalPLUS4PaletteToggleToolStripMenuItem_Click);

            // editToolStripMenuItem
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addImageToolStripMenuItem,
                this.deleteCurrentImageToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.editToolStripMenuItem.Text = "Image";

            // addImageToolStripMenuItem
            this.addImageToolStripMenuItem.Name = "addImageToolStripMenuItem";
            this.addImageToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.addImageToolStripMenuItem.Text = "Add Image";
            this.addImageToolStripMenuItem.Click += new System.EventHandler(this.addImageToolStripMenuItem_Click_1);

            // deleteCurrentImageToolStripMenuItem
            this.deleteCurrentImageToolStripMenuItem.Name = "deleteCurrentImageToolStripMenuItem";
            this.deleteCurrentImageToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.deleteCurrentImageToolStripMenuItem.Text = "Delete Current Image";
            this.deleteCurrentImageToolStripMenuItem.Click += new System.EventHandler(this.deleteCurrentImageToolStripMenuItem_Click);

            // frameToolStripMenuItem
            this.frameToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addFrameToolStripMenuItem,
                this.deleteCurrentFrameToolStripMenuItem});
            this.frameToolStripMenuItem.Name = "frameToolStripMenuItem";
            this.frameToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.frameToolStripMenuItem.Text = "Frame";

            // addFrameToolStripMenuItem
            this.addFrameToolStripMenuItem.Name = "addFrameToolStripMenuItem";
            this.addFrameToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.addFrameToolStripMenuItem.Text = "Add Frame";
            this.addFrameToolStripMenuItem.Click += new System.EventHandler(this.addFrameToolStripMenuItem_Click);

            // deleteCurrentFrameToolStripMenuItem
            this.deleteCurrentFrameToolStripMenuItem.Name = "deleteCurrentFrameToolStripMenuItem";
            this.deleteCurrentFrameToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.deleteCurrentFrameToolStripMenuItem.Text = "Delete Current Frame";
            this.deleteCurrentFrameToolStripMenuItem.Click += new System.EventHandler(this.deleteCurrentFrameToolStripMenuItem_Click);

            // helpToolStripMenuItem
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.manualToolStripMenuItem,
                this.aboutToolStripMenuItem2});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";

            // manualToolStripMenuItem
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.manualToolStripMenuItem.Text = "View Help";
            this.manualToolStripMenuItem.Visible = false;
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);

            // aboutToolStripMenuItem2
            this.aboutToolStripMenuItem2.Name = "aboutToolStripMenuItem2";
            this.aboutToolStripMenuItem2.Size = new System.Drawing.Size(127, 22);
            this.aboutToolStripMenuItem2.Text = "About";
            this.aboutToolStripMenuItem2.Click += new System.EventHandler(this.aboutToolStripMenuItem2_Click);

            // buttonBorder
            this.buttonBorder.BackColor = System.Drawing.Color.Black;
            this.buttonBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBorder.ForeColor = System.Drawing.Color.White;
            this.buttonBorder.Location = new System.Drawing.Point(81, 161);
            this.buttonBorder.Margin = new System.Windows.Forms.Padding(2);
            this.buttonBorder.Name = "buttonBorder";
            this.buttonBorder.Size = new System.Drawing.Size(71, 31);
            this.buttonBorder.TabIndex = 156;
            this.buttonBorder.TabStop = false;
            this.buttonBorder.Tag = "0";
            this.buttonBorder.Text = "Border";
            this.buttonBorder.UseVisualStyleBackColor = false;
            this.buttonBorder.Click += new System.EventHandler(this.buttonBorder_Click);

            // imageNumber
            this.imageNumber.AutoSize = true;
            this.imageNumber.ForeColor = System.Drawing.Color.White;
            this.imageNumber.Location = new System.Drawing.Point(133, 232);
            this.imageNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.imageNumber.Name = "imageNumber";
            this.imageNumber.Size = new System.Drawing.Size(56, 13);
            this.imageNumber.TabIndex = 157;
            this.imageNumber.Text = "Image 0/0";

            // trackBarBright2
            this.trackBarBright2.AutoSize = false;
            this.trackBarBright2.Location = new System.Drawing.Point(54, 48);
            this.trackBarBright2.Margin = new System.Windows.Forms.Padding(2);
            this.trackBarBright2.Maximum = 10000;
            this.trackBarBright2.Name = "trackBarBright2";
            this.trackBarBright2.Size = new System.Drawing.Size(214, 20);
            this.trackBarBright2.TabIndex = 158;
            this.trackBarBright2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBright2.Value = 5000;
            this.trackBarBright2.Scroll += new System.EventHandler(this.trackBarBright2_Scroll);

            // Brightness
            this.Brightness.Controls.Add(this.textBox3);
            this.Brightness.Controls.Add(this.textBoxRedChannel);
            this.Brightness.Controls.Add(this.trackBarBright2);
            this.Brightness.Controls.Add(this.textBoxGreenChannel);
            this.Brightness.Controls.Add(this.textBoxBlueChannel);
            this.Brightness.Controls.Add(this.label2);
            this.Brightness.Controls.Add(this.label5);
            this.Brightness.Controls.Add(this.label12);
            this.Brightness.ForeColor = System.Drawing.Color.White;
            this.Brightness.Location = new System.Drawing.Point(9, 370);
            this.Brightness.Name = "Brightness";
            this.Brightness.Size = new System.Drawing.Size(270, 70);
            this.Brightness.TabIndex = 159;
            this.Brightness.TabStop = false;
            this.Brightness.Text = "Brightness";

            // textBox3
            this.textBox3.Location = new System.Drawing.Point(6, 44);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(43, 20);
            this.textBox3.TabIndex = 159;
            this.textBox3.Text = "1";
            this.textBox3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox3_KeyUp);

            // groupBox2
            this.groupBox2.Controls.Add(this.selectImagePictureBox);
            this.groupBox2.Controls.Add(this.imageNumber);
            this.groupBox2.Controls.Add(this.imageSelectScrollBar);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(9, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(331, 248);
            this.groupBox2.TabIndex = 160;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Original Image";

            // groupBox3
            this.groupBox3.Controls.Add(this.pictureBoxSelected);
            this.groupBox3.Controls.Add(this.frameSelectScrollBar);
            this.groupBox3.Controls.Add(this.frameInfo);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(346, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(331, 248);
            this.groupBox3.TabIndex = 161;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selected Area";

            // groupBox4
            this.groupBox4.Controls.Add(this.CharScreenPicture);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(679, 26);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(490, 316);
            this.groupBox4.TabIndex = 162;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "PETSCII ";

            // groupBox5
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.finalPictureBox);
            this.groupBox5.ForeColor = System.Drawing.Color.White;
            this.groupBox5.Location = new System.Drawing.Point(679, 388);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(490, 324);
            this.groupBox5.TabIndex = 163;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Final Image";

            // groupBox6
            this.groupBox6.Controls.Add(this.button3);
            this.groupBox6.Controls.Add(this.buttonBorder);
            this.groupBox6.Controls.Add(this.buttonBackgroundColour);
            this.groupBox6.Controls.Add(this.buttonCheckColor15);
            this.groupBox6.Controls.Add(this.buttonCheckColor14);
            this.groupBox6.Controls.Add(this.buttonCheckColor13);
            this.groupBox6.Controls.Add(this.buttonCheckColor12);
            this.groupBox6.Controls.Add(this.buttonCheckColor11);
            this.groupBox6.Controls.Add(this.buttonCheckColor10);
            this.groupBox6.Controls.Add(this.buttonCheckColor9);
            this.groupBox6.Controls.Add(this.buttonCheckColor8);
            this.groupBox6.Controls.Add(this.buttonCheckColor7);
            this.groupBox6.Controls.Add(this.buttonCheckColor6);
            this.groupBox6.Controls.Add(this.buttonCheckColor5);
            this.groupBox6.Controls.Add(this.buttonCheckColor4);
            this.groupBox6.Controls.Add(this.buttonCheckColor3);
            this.groupBox6.Controls.Add(this.buttonCheckColor2);
            this.groupBox6.Controls.Add(this.buttonCheckColor1);
            this.groupBox6.Controls.Add(this.buttonCheckColor0);
            this.groupBox6.Controls.Add(this.buttonColor15);
            this.groupBox6.Controls.Add(this.buttonColor14);
            this.groupBox6.Controls.Add(this.buttonColor13);
            this.groupBox6.Controls.Add(this.buttonColor12);
            this.groupBox6.Controls.Add(this.buttonColor11);
            this.groupBox6.Controls.Add(this.buttonColor10);
            this.groupBox6.Controls.Add(this.buttonColor9);
            this.groupBox6.Controls.Add(this.buttonColor8);
            this.groupBox6.Controls.Add(this.buttonColor7);
            this.groupBox6.Controls.Add(this.buttonColor6);
            this.groupBox6.Controls.Add(this.buttonColor5);
            this.groupBox6.Controls.Add(this.buttonColor4);
            this.groupBox6.Controls.Add(this.buttonColor3);
            this.groupBox6.Controls.Add(this.buttonColor2);
            this.groupBox6.Controls.Add(this.buttonColor1);
            this.groupBox6.Controls.Add(this.buttonColor0);
            this.groupBox6.ForeColor = System.Drawing.Color.White;
            this.groupBox6.Location = new System.Drawing.Point(179, 462);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(168, 250);
            this.groupBox6.TabIndex = 164;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Palette";

            // button3
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(11, 196);
            this.button3.Margin = new System.Windows.Forms.Padding(2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(71, 25);
            this.button3.TabIndex = 168;
            this.button3.TabStop = false;
            this.button3.Text = "Reset";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);

            // textBox1
            this.textBox1.Location = new System.Drawing.Point(77, 279);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(48, 20);
            this.textBox1.TabIndex = 159;
            this.textBox1.Text = "1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);

            // textBox2
            this.textBox2.Location = new System.Drawing.Point(77, 302);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(48, 20);
            this.textBox2.TabIndex = 165;
            this.textBox2.Text = "1";
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyUp);

            // remapButton0
            this.remapButton0.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton0.ForeColor = System.Drawing.Color.White;
            this.remapButton0.Location = new System.Drawing.Point(1180, 105);
            this.remapButton0.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton0.Name = "remapButton0";
            this.remapButton0.Size = new System.Drawing.Size(36, 22);
            this.remapButton0.TabIndex = 169;
            this.remapButton0.TabStop = false;
            this.remapButton0.Text = "0";
            this.remapButton0.UseVisualStyleBackColor = true;
            this.remapButton0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton1
            this.remapButton1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton1.ForeColor = System.Drawing.Color.Black;
            this.remapButton1.Location = new System.Drawing.Point(1180, 126);
            this.remapButton1.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton1.Name = "remapButton1";
            this.remapButton1.Size = new System.Drawing.Size(36, 22);
            this.remapButton1.TabIndex = 169;
            this.remapButton1.TabStop = false;
            this.remapButton1.Text = "1";
            this.remapButton1.UseVisualStyleBackColor = true;
            this.remapButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton2
            this.remapButton2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton2.ForeColor = System.Drawing.Color.Black;
            this.remapButton2.Location = new System.Drawing.Point(1180, 147);
            this.remapButton2.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton2.Name = "remapButton2";
            this.remapButton2.Size = new System.Drawing.Size(36, 22);
            this.remapButton2.TabIndex = 169;
            this.remapButton2.TabStop = false;
            this.remapButton2.Text = "2";
            this.remapButton2.UseVisualStyleBackColor = true;
            this.remapButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton4
            this.remapButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton4.ForeColor = System.Drawing.Color.Black;
            this.remapButton4.Location = new System.Drawing.Point(1180, 189);
            this.remapButton4.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton4.Name = "remapButton4";
            this.remapButton4.Size = new System.Drawing.Size(36, 22);
            this.remapButton4.TabIndex = 169;
            this.remapButton4.TabStop = false;
            this.remapButton4.Text = "4";
            this.remapButton4.UseVisualStyleBackColor = true;
            this.remapButton4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton5
            this.remapButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton5.ForeColor = System.Drawing.Color.Black;
            this.remapButton5.Location = new System.Drawing.Point(1180, 210);
            this.remapButton5.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton5.Name = "remapButton5";
            this.remapButton5.Size = new System.Drawing.Size(36, 22);
            this.remapButton5.TabIndex = 169;
            this.remapButton5.TabStop = false;
            this.remapButton5.Text = "5";
            this.remapButton5.UseVisualStyleBackColor = true;
            this.remapButton5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton6
            this.remapButton6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton6.ForeColor = System.Drawing.Color.White;
            this.remapButton6.Location = new System.Drawing.Point(1180, 231);
            this.remapButton6.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton6.Name = "remapButton6";
            this.remapButton6.Size = new System.Drawing.Size(36, 22);
            this.remapButton6.TabIndex = 169;
            this.remapButton6.TabStop = false;
            this.remapButton6.Text = "6";
            this.remapButton6.UseVisualStyleBackColor = true;
            this.remapButton6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton7
            this.remapButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton7.ForeColor = System.Drawing.Color.Black;
            this.remapButton7.Location = new System.Drawing.Point(1180, 252);
            this.remapButton7.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton7.Name = "remapButton7";
            this.remapButton7.Size = new System.Drawing.Size(36, 22);
            this.remapButton7.TabIndex = 169;
            this.remapButton7.TabStop = false;
            this.remapButton7.Text = "7";
            this.remapButton7.UseVisualStyleBackColor = true;
            this.remapButton7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton8
            this.remapButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton8.ForeColor = System.Drawing.Color.Black;
            this.remapButton8.Location = new System.Drawing.Point(1180, 273);
            this.remapButton8.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton8.Name = "remapButton8";
            this.remapButton8.Size = new System.Drawing.Size(36, 22);
            this.remapButton8.TabIndex = 169;
            this.remapButton8.TabStop = false;
            this.remapButton8.Text = "8";
            this.remapButton8.UseVisualStyleBackColor = true;
            this.remapButton8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton9
            this.remapButton9.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton9.ForeColor = System.Drawing.Color.White;
            this.remapButton9.Location = new System.Drawing.Point(1180, 294);
            this.remapButton9.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton9.Name = "remapButton9";
            this.remapButton9.Size = new System.Drawing.Size(36, 22);
            this.remapButton9.TabIndex = 169;
            this.remapButton9.TabStop = false;
            this.remapButton9.Text = "9";
            this.remapButton9.UseVisualStyleBackColor = true;
            this.remapButton9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton10
            this.remapButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton10.ForeColor = System.Drawing.Color.Black;
            this.remapButton10.Location = new System.Drawing.Point(1180, 315);
            this.remapButton10.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton10.Name = "remapButton10";
            this.remapButton10.Size = new System.Drawing.Size(36, 22);
            this.remapButton10.TabIndex = 169;
            this.remapButton10.TabStop = false;
            this.remapButton10.Text = "10";
            this.remapButton10.UseVisualStyleBackColor = true;
            this.remapButton10.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton11
            this.remapButton11.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton11.ForeColor = System.Drawing.Color.White;
            this.remapButton11.Location = new System.Drawing.Point(1180, 336);
            this.remapButton11.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton11.Name = "remapButton11";
            this.remapButton11.Size = new System.Drawing.Size(36, 22);
            this.remapButton11.TabIndex = 169;
            this.remapButton11.TabStop = false;
            this.remapButton11.Text = "11";
            this.remapButton11.UseVisualStyleBackColor = true;
            this.remapButton11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton12
            this.remapButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton12.ForeColor = System.Drawing.Color.Black;
            this.remapButton12.Location = new System.Drawing.Point(1180, 357);
            this.remapButton12.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton12.Name = "remapButton12";
            this.remapButton12.Size = new System.Drawing.Size(36, 22);
            this.remapButton12.TabIndex = 169;
            this.remapButton12.TabStop = false;
            this.remapButton12.Text = "12";
            this.remapButton12.UseVisualStyleBackColor = true;
            this.remapButton12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton13
            this.remapButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton13.ForeColor = System.Drawing.Color.Black;
            this.remapButton13.Location = new System.Drawing.Point(1180, 378);
            this.remapButton13.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton13.Name = "remapButton13";
            this.remapButton13.Size = new System.Drawing.Size(36, 22);
            this.remapButton13.TabIndex = 169;
            this.remapButton13.TabStop = false;
            this.remapButton13.Text = "13";
            this.remapButton13.UseVisualStyleBackColor = true;
            this.remapButton13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton14
            this.remapButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton14.ForeColor = System.Drawing.Color.Black;
            this.remapButton14.Location = new System.Drawing.Point(1180, 399);
            this.remapButton14.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton14.Name = "remapButton14";
            this.remapButton14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.remapButton14.Size = new System.Drawing.Size(36, 22);
            this.remapButton14.TabIndex = 169;
            this.remapButton14.TabStop = false;
            this.remapButton14.Text = "14";
            this.remapButton14.UseVisualStyleBackColor = true;
            this.remapButton14.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton15
            this.remapButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton15.ForeColor = System.Drawing.Color.Black;
            this.remapButton15.Location = new System.Drawing.Point(1180, 420);
            this.remapButton15.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton15.Name = "remapButton15";
            this.remapButton15.Size = new System.Drawing.Size(36, 22);
            this.remapButton15.TabIndex = 169;
            this.remapButton15.TabStop = false;
            this.remapButton15.Text = "15";
            this.remapButton15.UseVisualStyleBackColor = true;
            this.remapButton15.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapButton3
            this.remapButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapButton3.ForeColor = System.Drawing.Color.Black;
            this.remapButton3.Location = new System.Drawing.Point(1180, 168);
            this.remapButton3.Margin = new System.Windows.Forms.Padding(2);
            this.remapButton3.Name = "remapButton3";
            this.remapButton3.Size = new System.Drawing.Size(36, 22);
            this.remapButton3.TabIndex = 169;
            this.remapButton3.TabStop = false;
            this.remapButton3.Text = "3";
            this.remapButton3.UseVisualStyleBackColor = true;
            this.remapButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.selectRemapColour);

            // remapDestButton15
            this.remapDestButton15.Enabled = false;
            this.remapDestButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton15.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton15.Location = new System.Drawing.Point(1220, 420);
            this.remapDestButton15.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton15.Name = "remapDestButton15";
            this.remapDestButton15.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton15.TabIndex = 170;
            this.remapDestButton15.TabStop = false;
            this.remapDestButton15.UseVisualStyleBackColor = true;

            // remapDestButton14
            this.remapDestButton14.Enabled = false;
            this.remapDestButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton14.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton14.Location = new System.Drawing.Point(1220, 399);
            this.remapDestButton14.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton14.Name = "remapDestButton14";
            this.remapDestButton14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.remapDestButton14.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton14.TabIndex = 171;
            this.remapDestButton14.TabStop = false;
            this.remapDestButton14.UseVisualStyleBackColor = true;

            // remapDestButton13
            this.remapDestButton13.Enabled = false;
            this.remapDestButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton13.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton13.Location = new System.Drawing.Point(1220, 378);
            this.remapDestButton13.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton13.Name = "remapDestButton13";
            this.remapDestButton13.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton13.TabIndex = 172;
            this.remapDestButton13.TabStop = false;
            this.remapDestButton13.UseVisualStyleBackColor = true;

            // remapDestButton12
            this.remapDestButton12.Enabled = false;
            this.remapDestButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton12.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton12.Location = new System.Drawing.Point(1220, 357);
            this.remapDestButton12.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton12.Name = "remapDestButton12";
            this.remapDestButton12.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton12.TabIndex = 173;
            this.remapDestButton12.TabStop = false;
            this.remapDestButton12.UseVisualStyleBackColor = true;

            // remapDestButton11
            this.remapDestButton11.Enabled = false;
            this.remapDestButton11.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton11.ForeColor = System.Drawing.Color.White;
            this.remapDestButton11.Location = new System.Drawing.Point(1220, 336);
            this.remapDestButton11.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton11.Name = "remapDestButton11";
            this.remapDestButton11.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton11.TabIndex = 174;
            this.remapDestButton11.TabStop = false;
            this.remapDestButton11.UseVisualStyleBackColor = true;

            // remapDestButton10
            this.remapDestButton10.Enabled = false;
            this.remapDestButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton10.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton10.Location = new System.Drawing.Point(1220, 315);
            this.remapDestButton10.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton10.Name = "remapDestButton10";
            this.remapDestButton10.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton10.TabIndex = 175;
            this.remapDestButton10.TabStop = false;
            this.remapDestButton10.UseVisualStyleBackColor = true;

            // remapDestButton9
            this.remapDestButton9.Enabled = false;
            this.remapDestButton9.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton9.ForeColor = System.Drawing.Color.White;
            this.remapDestButton9.Location = new System.Drawing.Point(1220, 294);
            this.remapDestButton9.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton9.Name = "remapDestButton9";
            this.remapDestButton9.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton9.TabIndex = 176;
            this.remapDestButton9.TabStop = false;
            this.remapDestButton9.UseVisualStyleBackColor = true;

            // remapDestButton8
            this.remapDestButton8.Enabled = false;
            this.remapDestButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton8.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton8.Location = new System.Drawing.Point(1220, 273);
            this.remapDestButton8.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton8.Name = "remapDestButton8";
            this.remapDestButton8.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton8.TabIndex = 177;
            this.remapDestButton8.TabStop = false;
            this.remapDestButton8.UseVisualStyleBackColor = true;

            // remapDestButton7
            this.remapDestButton7.Enabled = false;
            this.remapDestButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton7.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton7.Location = new System.Drawing.Point(1220, 252);
            this.remapDestButton7.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton7.Name = "remapDestButton7";
            this.remapDestButton7.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton7.TabIndex = 178;
            this.remapDestButton7.TabStop = false;
            this.remapDestButton7.UseVisualStyleBackColor = true;

            // remapDestButton6
            this.remapDestButton6.Enabled = false;
            this.remapDestButton6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton6.ForeColor = System.Drawing.Color.White;
            this.remapDestButton6.Location = new System.Drawing.Point(1220, 231);
            this.remapDestButton6.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton6.Name = "remapDestButton6";
            this.remapDestButton6.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton6.TabIndex = 179;
            this.remapDestButton6.TabStop = false;
            this.remapDestButton6.UseVisualStyleBackColor = true;

            // remapDestButton5
            this.remapDestButton5.Enabled = false;
            this.remapDestButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton5.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton5.Location = new System.Drawing.Point(1220, 210);
            this.remapDestButton5.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton5.Name = "remapDestButton5";
            this.remapDestButton5.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton5.TabIndex = 180;
            this.remapDestButton5.TabStop = false;
            this.remapDestButton5.UseVisualStyleBackColor = true;

            // remapDestButton4
            this.remapDestButton4.Enabled = false;
            this.remapDestButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton4.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton4.Location = new System.Drawing.Point(1220, 189);
            this.remapDestButton4.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton4.Name = "remapDestButton4";
            this.remapDestButton4.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton4.TabIndex = 181;
            this.remapDestButton4.TabStop = false;
            this.remapDestButton4.UseVisualStyleBackColor = true;

            // remapDestButton3
            this.remapDestButton3.Enabled = false;
            this.remapDestButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton3.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton3.Location = new System.Drawing.Point(1220, 168);
            this.remapDestButton3.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton3.Name = "remapDestButton3";
            this.remapDestButton3.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton3.TabIndex = 182;
            this.remapDestButton3.TabStop = false;
            this.remapDestButton3.UseVisualStyleBackColor = true;

            // remapDestButton2
            this.remapDestButton2.Enabled = false;
            this.remapDestButton2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton2.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton2.Location = new System.Drawing.Point(1220, 147);
            this.remapDestButton2.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton2.Name = "remapDestButton2";
            this.remapDestButton2.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton2.TabIndex = 183;
            this.remapDestButton2.TabStop = false;
            this.remapDestButton2.UseVisualStyleBackColor = true;

            // remapDestButton1
            this.remapDestButton1.Enabled = false;
            this.remapDestButton1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton1.ForeColor = System.Drawing.Color.Black;
            this.remapDestButton1.Location = new System.Drawing.Point(1220, 126);
            this.remapDestButton1.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton1.Name = "remapDestButton1";
            this.remapDestButton1.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton1.TabIndex = 184;
            this.remapDestButton1.TabStop = false;
            this.remapDestButton1.UseVisualStyleBackColor = true;

            // remapDestButton0
            this.remapDestButton0.Enabled = false;
            this.remapDestButton0.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.remapDestButton0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remapDestButton0.ForeColor = System.Drawing.Color.White;
            this.remapDestButton0.Location = new System.Drawing.Point(1220, 105);
            this.remapDestButton0.Margin = new System.Windows.Forms.Padding(2);
            this.remapDestButton0.Name = "remapDestButton0";
            this.remapDestButton0.Size = new System.Drawing.Size(22, 22);
            this.remapDestButton0.TabIndex = 185;
            this.remapDestButton0.TabStop = false;
            this.remapDestButton0.UseVisualStyleBackColor = true;

            // button4
            this.button4.ForeColor = System.Drawing.Color.Black;
            this.button4.Location = new System.Drawing.Point(1180, 446);
            this.button4.Margin = new System.Windows.Forms.Padding(2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(62, 25);
            this.button4.TabIndex = 169;
            this.button4.TabStop = false;
            this.button4.Text = "Reset";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);

            // groupBox7
            this.groupBox7.ForeColor = System.Drawing.Color.White;
            this.groupBox7.Location = new System.Drawing.Point(1175, 84);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(74, 395);
            this.groupBox7.TabIndex = 163;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Remap ";

            // maskedTextBox1
            this.maskedTextBox1.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedTextBox1.Location = new System.Drawing.Point(1220, 36);
            this.maskedTextBox1.Mask = "00";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(18, 20);
            this.maskedTextBox1.TabIndex = 186;
            this.maskedTextBox1.Text = "00";
            this.maskedTextBox1.ValidatingType = typeof(int);
            this.maskedTextBox1.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);

            // label1
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(1174, 39);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 160;
            this.label1.Text = "XOffset";

            // label3
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(1174, 61);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 187;
            this.label3.Text = "YOffset";

            // maskedTextBox2
            this.maskedTextBox2.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedTextBox2.Location = new System.Drawing.Point(1220, 58);
            this.maskedTextBox2.Mask = "00";
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.Size = new System.Drawing.Size(18, 20);
            this.maskedTextBox2.TabIndex = 188;
            this.maskedTextBox2.Text = "00";
            this.maskedTextBox2.ValidatingType = typeof(int);
            this.maskedTextBox2.TextChanged += new System.EventHandler(this.maskedTextBox2_TextChanged);

            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.ForeColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(219, 347);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(96, 17);
            this.checkBox1.TabIndex = 189;
            this.checkBox1.Text = "PLUS4 Palette";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);

            // plus4Label
            this.plus4Label.AutoSize = true;
            this.plus4Label.ForeColor = System.Drawing.Color.Yellow;
            this.plus4Label.Location = new System.Drawing.Point(216, 326);
            this.plus4Label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.plus4Label.Name = "plus4Label";
            this.plus4Label.Size = new System.Drawing.Size(237, 13);
            this.plus4Label.TabIndex = 158;
            this.plus4Label.Text = "EXPERIMENTAL - PLUS4 PALETTE ENABLED";
            this.plus4Label.Visible = false;

            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(1255, 735);
            this.Controls.Add(this.plus4Label);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.maskedTextBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.remapDestButton15);
            this.Controls.Add(this.remapDestButton14);
            this.Controls.Add(this.remapDestButton13);
            this.Controls.Add(this.remapDestButton12);
            this.Controls.Add(this.remapDestButton11);
            this.Controls.Add(this.remapDestButton10);
            this.Controls.Add(this.remapDestButton9);
            this.Controls.Add(this.remapDestButton8);
            this.Controls.Add(this.remapDestButton7);
            this.Controls.Add(this.remapDestButton6);
            this.Controls.Add(this.remapDestButton5);
            this.Controls.Add(this.remapDestButton4);
            this.Controls.Add(this.remapDestButton3);
            this.Controls.Add(this.remapDestButton2);
            this.Controls.Add(this.remapDestButton1);
            this.Controls.Add(this.remapDestButton0);
            this.Controls.Add(this.remapButton15);
            this.Controls.Add(this.remapButton14);
            this.Controls.Add(this.remapButton13);
            this.Controls.Add(this.remapButton12);
            this.Controls.Add(this.remapButton11);
            this.Controls.Add(this.remapButton10);
            this.Controls.Add(this.remapButton9);
            this.Controls.Add(this.remapButton8);
            this.Controls.Add(this.remapButton7);
            this.Controls.Add(this.remapButton6);
            this.Controls.Add(this.remapButton5);
            this.Controls.Add(this.remapButton4);
            this.Controls.Add(this.remapButton3);
            this.Controls.Add(this.remapButton2);
            this.Controls.Add(this.remapButton1);
            this.Controls.Add(this.remapButton0);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Brightness);
            this.Controls.Add(this.checkBoxRGBToHSV);
            this.Controls.Add(this.drawFilter);
            this.Controls.Add(this.copyFrameToFinalButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.charGridGroupBox);
            this.Controls.Add(this.buttonDeleteFrame);
            this.Controls.Add(this.buttonAddFrame);
            this.Controls.Add(this.checkBoxSingleColour);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.trackBarBrightness);
            this.Controls.Add(this.pictureBoxColors);
            this.Controls.Add(this.trackBar2);
            this.Controls.Add(this.buttonDither);
            this.Controls.Add(this.pictureBoxGreyScale);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox7);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.finalPicture_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.finalPicture_TypeText);

            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGreyScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CharScreenPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectImagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.finalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxC64CharSet)).EndInit();
            this.charGridGroupBox.ResumeLayout(false);
            this.charGridGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.drawFilter.ResumeLayout(false);
            this.drawFilter.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBright2)).EndInit();
            this.Brightness.ResumeLayout(false);
            this.Brightness.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
