// Stand-in for the viewer's log (TestdocViewer.Services.Logger), which can't be had here: it
// appends time-stamped lines to MaintenanceViewer.log beside the program.
using System;
using System.IO;

namespace TestdocViewer.Services
{
  public class Logger
  {
    public static Logger Log { get; } = new Logger();

    private readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaintenanceViewer.log");

    public void AddError(string text)
    {
      lock (this)
        File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + text + Environment.NewLine);
    }
  }
}
