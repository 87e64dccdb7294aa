/*
 * Appends timestamped lines to a per-day log file in the current working directory. The file is
 * opened and closed on every call, so nothing stays open between calls.
 */
using System;
using System.IO;

namespace JalraTro
{
  public static class Logger
  {

    public static string file_name;
    private static StreamWriter sw;
    public static void WriteLog(string logs_message)
    {
      try
      {
        sw = null;
        // Putting the day-month-year date in the name starts a new file each day.
        file_name = "vegito_logs" + DateTime.Now.ToString("dd-MM-yyyy") + ".log";
        if (!File.Exists(file_name))
        {
          sw = new StreamWriter(file_name);
        }
        else
        {
          sw = File.AppendText(file_name);
        }
        sw.WriteLine("Logs -> " + DateTime.Now.ToString("dd-MM-yyyy hh:mm:ss tt") + " -> {0}", logs_message);
      }
      catch (Exception e)
      {
        if (sw != null)
          sw.WriteLine("Error while writing Logs -> {0}", e.ToString());
      }
      if (sw != null)
        sw.Close();
    }
  }
}
