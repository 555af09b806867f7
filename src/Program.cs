/*
 * Entry point: turns on visual styles and runs Form1 on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Push2Linux
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
