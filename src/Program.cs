using System;
using System.Windows.Forms;

namespace talvoZo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
        }
    }
}
