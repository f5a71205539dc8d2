using System;
using System.Windows.Forms;

namespace SELRIVEX
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs the message loop until the Login form closes. Then Main returns and the
            // application ends.
            Application.Run(new Login());
        }
    }
}
