/*
 * Starts the editor by running Form1 on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace C64VideoEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
