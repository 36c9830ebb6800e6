/*
 * Starts the message loop on the Loading form, which runs until that form closes.
 */
using System;
using System.Windows.Forms;

namespace TalnoNia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Loading());
        }
    }
}
