/*
 * Entry point on an STA thread, as Windows Forms need; SubMain.Run does the rest.
 */
using System;

namespace ElmeRen
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            SubMain.Run();
        }
    }
}
