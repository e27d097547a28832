using System;
using System.IO;

namespace oblavia.PipeMarking
{
    /// <summary>
    /// Appends error messages, with the time, to error.log in the program's data folder. A failure
    /// to write the log is ignored.
    /// </summary>
    public static class ErrorLog
    {
        public static void WriteToLog(string message)
        {
            try
            {
                File.AppendAllText(Path.Combine(PathSupport.DraleZoDataPath, "error.log"),
                    DateTime.Now.ToString("u") + " " + message + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
