using System;
using System.IO;
using System.Windows.Forms;

namespace pp
{
    public static class Log
    {
        /// <summary>
        /// Dopisuje datowany wpis do pliku log.txt obok programu
        /// </summary>
        public static void AddLog(String tekst)
        {
            File.AppendAllText(Path.Combine(Application.StartupPath, "log.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + tekst + Environment.NewLine);
        }
    }
}
