using System;
using System.IO;

namespace MailMergePlugin.classes
{
    /// <summary>
    /// Appends time-stamped lines to the add-in's log file in the data folder.
    /// </summary>
    public class Logger
    {
        public static void log(string message)
        {
            try
            {
                File.AppendAllText(FileUtil.getMailMergeDataDirectory() + "MailMergePlugin.log",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
