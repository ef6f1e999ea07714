using System;
using System.Windows.Forms;

namespace auto_setup
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。args[0] 为更新包的下载地址
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
