using System;
using System.Windows.Forms;

namespace TestGroupingAndPaging
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new RadForm1());
        }
    }
}
