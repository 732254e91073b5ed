/*
 * Test base that runs the real Form1 window and works it as a user would, through reflection: get
 * reads any field by name, and call invokes any handler by name. callWithDialog answers the modal
 * windows a handler opens. Every call goes through pump, which processes window messages until
 * currentPETSCIIInfo is null, so assertions see finished conversions. openPicture builds a test
 * picture and opens it through the menu. current and final expose the editing frame's parameters
 * and the final screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace C64VideoEditor.Tests
{
    /// <summary>
    /// Starts the real Form1 as the program does, shown on the display, and reaches its
    /// non-public members by name.
    /// </summary>
    public abstract class FormFixture : IDisposable
    {
        protected readonly Form1 form;
        /// <summary>
        /// A GUID in the name keeps folders apart, since xUnit makes a new instance, and so a new
        /// form and folder, for every test.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "c64test" + Guid.NewGuid().ToString("N"));

        protected FormFixture()
        {
            Directory.CreateDirectory(folder);
            form = new Form1();
            // The form is shown, not just created, and pump lets its startup messages run before
            // the first test step.
            form.Show();
            pump();
        }

        public void Dispose()
        {
            // Pumping first lets any running conversion finish before the form is closed.
            pump();
            // Closing disposes the form, which stops its flashing threads.
            form.Close();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Processes window messages until the conversion thread is idle.
        /// </summary>
        protected void pump()
        {
            // The do-while pumps at least once, so messages a handler just posted run even if no
            // conversion started; the 60 second check fails the test instead of hanging it.
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Assert.True(watch.ElapsedMilliseconds < 60000, "conversion did not finish");
            }
            while (get<object>("currentPETSCIIInfo") != null);
            // One more round handles messages posted as the conversion finished.
            Application.DoEvents();
        }

        protected T get<T>(string name)
        {
            // Instance and static, public and non-public fields are all found, and GetValue
            // ignores the form for static ones; an unknown name fails with a
            // NullReferenceException, since GetField returns null.
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        protected object call(string name, params object[] args)
        {
            // Methods are matched by name and parameter count only, so the first such overload in
            // reflection order is invoked, and argument types are checked only by Invoke.
            foreach (MethodInfo m in typeof(Form1).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    object result;
                    try
                    {
                        result = m.Invoke(form, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        // Rethrowing the inner exception lets tests see the handler's own
                        // exception instead of the reflection wrapper.
                        throw e.InnerException;
                    }
                    // Each call waits for any conversion it started, so the next line sees its
                    // result.
                    pump();
                    return result;
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// The entry of a file dialog's type list that callWithDialog picks, 1-based; 0 keeps the
        /// dialog's own.
        /// </summary>
        protected int fileType;

        /// <summary>
        /// Calls a handler that opens a file dialog, answering the dialog with the path and any
        /// message box that follows with OK.
        /// </summary>
        protected void callWithDialog(string path, string name, params object[] args)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while the handler
            // waits in the modal dialog's message loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            // Dialogs already answered are skipped so none is clicked twice while it closes, and a
            // message box opened after the file dialog is answered on a later tick.
            List<Form> answered = new List<Form>();
            timer.Tick += (s, e) =>
            {
                // The last open modal form is taken as the newest dialog.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null || answered.Contains(dialog))
                    return;
                answered.Add(dialog);
                foreach (Control c in dialog.Controls)
                {
                    // Only the editable combo box takes the path; the drop-down list is the type
                    // list.
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList && fileType > 0)
                        ((ComboBox)c).SelectedIndex = fileType - 1;
                }
                Button button = dialog.Controls.OfType<Button>().First(c => c.Text == "Save" || c.Text == "Open" || c.Text == "OK");
                // The click is posted with BeginInvoke, so it runs after this tick returns and the
                // dialog closes from its own message loop.
                dialog.BeginInvoke((Action)button.PerformClick);
            };
            timer.Start();
            try
            {
                call(name, args);
            }
            finally
            {
                // Stopping in finally keeps the timer from answering dialogs of later calls when
                // the handler throws.
                timer.Stop();
            }
        }

        protected Form1.ImageInfoParameters_JSON current
        {
            // editingParamIndex is static on Form1 while editingImageIndex belongs to the form;
            // both are read on each access, so current follows whichever image and frame are being
            // edited.
            get { return form.imageInfo[form.editingImageIndex].frameList[Form1.editingParamIndex].parameters; }
        }

        protected Form1.ImageInfo_JSON final
        {
            get { return get<Form1.FinalImageInfo>("finalImageInfo").json; }
        }

        /// <summary>
        /// A black picture of the given size with the given rectangles filled, opened through
        /// File > Open > Open Image.
        /// </summary>
        protected string openPicture(int width, int height, params object[] rectanglesAndColours)
        {
            // Naming the file by the current image count gives each opened picture its own file.
            string path = Path.Combine(folder, "picture" + form.imageInfo.Count + ".png");
            using (Bitmap bm = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bm))
                {
                    g.Clear(Color.Black);
                    // The arguments come as Rectangle, Color pairs filled on black in the order
                    // given, so later pairs paint over earlier ones.
                    for (int i = 0; i < rectanglesAndColours.Length; i += 2)
                    {
                        g.FillRectangle(new SolidBrush((Color)rectanglesAndColours[i + 1]), (Rectangle)rectanglesAndColours[i]);
                    }
                }
                bm.Save(path, ImageFormat.Png);
            }
            callWithDialog(path, "menu_openImageFile_Click", form, EventArgs.Empty);
            return path;
        }

        protected static MouseEventArgs mouse(MouseButtons button, int x, int y)
        {
            // One click and no wheel delta.
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        protected void key(Keys keys)
        {
            // Keys go straight to the final picture's KeyDown handler, which handles typing,
            // cursor moves and Ctrl+C.
            call("finalPicture_KeyDown", form, new KeyEventArgs(keys));
        }

        protected static readonly Color white = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// In these tests this red converts to colour 2.
        /// </summary>
        protected static readonly Color red = Color.FromArgb(0x81, 0x33, 0x38);
    }
}
