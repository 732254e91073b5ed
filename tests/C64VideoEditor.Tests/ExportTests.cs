/*
 * Exports a fixed final screen through each File menu export, then reads the written file back to
 * check where border, background, screen codes and colours land. The constructor picks border 14
 * and background 6 with the colour buttons. It fills every cell with a code and colour computed
 * from its position, so any byte can be predicted. Each test answers the save dialog with one
 * temporary path. For example, cell 41, column 1 of row 1, holds code 41 in colour 2.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace C64VideoEditor.Tests
{
    public class ExportTests : FormFixture
    {
        private readonly string file;

        /// <summary>
        /// A known final screen: cell x,y holds screen code (y * 40 + x) % 256 in colour (x + y) % 16,
        /// with border 14 and background 6 picked as the user does.
        /// </summary>
        public ExportTests()
        {
            // The file lives in the fixture's temporary folder, so Dispose removes it with the
            // folder.
            file = Path.Combine(folder, "export.out");
            call("buttonBorder_Click", form, EventArgs.Empty);
            call("selectC64Colour", get<Button[]>("colorButtons")[14], mouse(MouseButtons.Left, 1, 1));
            call("buttonBackgroundColour_Click", form, EventArgs.Empty);
            call("selectC64Colour", get<Button[]>("colorButtons")[6], mouse(MouseButtons.Left, 1, 1));
            for (int y = 0; y < 25; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    final.charIndexArray[x][y] = (y * 40 + x) % 256;
                    final.charColorIndexArray[x][y] = (x + y) % 16;
                }
            }
        }

        [Fact]
        public void petsciiColaWritesHeaderCodesAndTwoColoursAByte()
        {
            callWithDialog(file, "exportAsPETSCIIColaToolStripMenuItem_Click", form, EventArgs.Empty);

            byte[] tpe = File.ReadAllBytes(file);
            // 1506 bytes = 6 header bytes + 1000 screen codes + 500 colour bytes, two cells to a
            // byte.
            Assert.Equal(1506, tpe.Length);
            Assert.Equal(new byte[] { (byte)'T', (byte)'P', (byte)'E', 0, 6, 14 }, new ArraySegment<byte>(tpe, 0, 6));
            Assert.Equal(41, tpe[6 + 41]);
            // Colour byte 20 covers cells 40 and 41, columns 0 and 1 of row 1, in colours 1 and 2;
            // the first cell takes the low nibble, so the byte is 1 + (2 << 4) = 33.
            Assert.Equal(1 + (2 << 4), tpe[1006 + 20]);
        }

        [Fact]
        public void petWritesSizeColoursCaseCodesAndColours()
        {
            callWithDialog(file, "exportAsPETToolStripMenuItem_Click", form, EventArgs.Empty);

            byte[] pet = File.ReadAllBytes(file);
            // 2005 = 5 header bytes + 1000 codes + 1000 colours, one byte each; the header's last
            // byte is 1 with the default upper-case set.
            Assert.Equal(2005, pet.Length);
            Assert.Equal(new byte[] { 40, 25, 14, 6, 1 }, new ArraySegment<byte>(pet, 0, 5));
            Assert.Equal(41, pet[5 + 41]);
            Assert.Equal(2, pet[1005 + 41]);
            // The last code, cell 999 (column 39, row 24), holds 999 % 256 = 231, so codes wrap at
            // 256.
            Assert.Equal((999 % 256), pet[5 + 999]);
        }

        [Fact]
        public void prgHoldsTheScreenWhereItsCodeReadsIt()
        {
            callWithDialog(file, "exportAsC64PRGToolStripMenuItem_Click", form, EventArgs.Empty);

            byte[] prg = File.ReadAllBytes(file);
            // The file starts with load address 0x0801 in little-endian order, and 0xA9 at 0x2B is
            // a 6502 load-immediate whose operand, 21, becomes 23 once lower case is checked.
            Assert.Equal(new byte[] { 0x01, 0x08 }, new ArraySegment<byte>(prg, 0, 2));
            Assert.Equal(0xA9, prg[0x2B]);
            Assert.Equal(21, prg[0x2C]);
            // Codes start at offset 0x68 and colours 1000 (0x3E8) bytes later at 0x450, so the
            // file ends at 0x450 + 0x3E8 = 0x838.
            Assert.Equal(41, prg[0x68 + 41]);
            Assert.Equal(2, prg[0x450 + 41]);
            Assert.Equal(0x838, prg.Length);

            get<CheckBox>("charsetCheckbox").Checked = true;
            pump();
            callWithDialog(file, "exportAsC64PRGToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(23, File.ReadAllBytes(file)[0x2C]);
        }

        [Fact]
        public void cSourceListsColoursCodesAndCase()
        {
            callWithDialog(file, "exportAsPETSCIICToolStripMenuItem_Click", form, EventArgs.Empty);

            string[] lines = File.ReadAllText(file).Split('\n');
            // lines[1] holds border and background, lines[2] to lines[26] the 25 code rows, and
            // lines[27] to lines[51] the colour rows; the last colour row ends with (38 + 24) % 16
            // = 14 and (39 + 24) % 16 = 15.
            Assert.Equal("14,6,", lines[1]);
            Assert.StartsWith("40,41,42,", lines[3]);
            Assert.StartsWith("1,2,3,", lines[2 + 25 + 1]);
            Assert.EndsWith(",14,15", lines[51]);
            Assert.Equal("};", lines[52]);
            Assert.Equal("// META: 40 25 C64 upper", lines[53]);

            // The text made from a .PET export is one C array too.
            callWithDialog(file, "exportAsPETToolStripMenuItem_Click", form, EventArgs.Empty);
            // The text made from the .PET bytes uses CRLF line ends, and its code rows end with a
            // comma, as ,79, does for row 1 (cell 40 + 39), while the last colour row does not.
            lines = form.createPetsciiCInfo(File.ReadAllBytes(file)).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal("14,6,", lines[1]);
            Assert.EndsWith(",79,", lines[3]);
            Assert.EndsWith(",14,15", lines[51]);
            Assert.Equal("};", lines[52]);
        }

        [Fact]
        public void bitmapSavesTheFinalImage()
        {
            call("copyFrameToFinalButton_Click", form, EventArgs.Empty);
            callWithDialog(file, "exportAsBitmapToolStripMenuItem_Click", form, EventArgs.Empty);

            using (Image saved = Image.FromFile(file))
            {
                // With fileType 0 the dialog keeps its own type, which saves JPEG at the 320x200
                // screen size.
                Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
                Assert.Equal(new Size(320, 200), saved.Size);
            }

            // All files saves a PNG.
            File.Delete(file);
            // The earlier JPEG is deleted so the PNG check reads a newly written file; fileType is
            // 1-based, so 5 selects index 4 of the dialog's type list.
            fileType = 5;
            callWithDialog(file, "exportAsBitmapToolStripMenuItem_Click", form, EventArgs.Empty);
            using (Image saved = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Png.Guid, saved.RawFormat.Guid);
            }
        }
    }
}
