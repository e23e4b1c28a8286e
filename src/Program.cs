using System;
using System.Windows.Forms;

namespace TEST_DALI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TEST_DALI());
        }
    }
}
