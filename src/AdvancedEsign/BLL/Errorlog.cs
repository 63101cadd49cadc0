/*
 * Appends one line per error to ErrorLog.txt in the program's base folder, with the time, form,
 * method, message and stack trace split by " | ". Any failure while writing is swallowed, so
 * callers can log from inside their own catch blocks.
 */
using System;
using System.IO;

namespace AdvancedEsign.BLL
{
    /// <summary>Appends errors to ErrorLog.txt beside the program.</summary>
    public static class Errorlog
    {
        #region Methods
        public static void WriteError(string form, string method, string message, Exception ex)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + form + " | " + method + " | " + message
                    + " | " + (ex == null ? "" : ex.StackTrace);
                // Carriage returns and line feeds become spaces, so a multi-line stack trace stays
                // one entry on one line; AppendAllText creates the file if it is missing.
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"), line.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
            }
            catch
            {
                // Logging must never raise a second error.
            }
        }
        #endregion
    }
}
