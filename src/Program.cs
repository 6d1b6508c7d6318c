/*
 * Runs Form_Olt as the application's window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace RosApiUM.Olt
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form_Olt());
        }
    }
}
