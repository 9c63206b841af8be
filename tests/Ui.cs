using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using IntactDataService;
using TestdocViewer.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MaintenanceViewer.Tests
{
  /// <summary>
  /// Starts the program's parts as Program.Main joins them and answers its dialogs as a user would.
  /// </summary>
  internal static class Ui
  {
    public static MainWindow Start(string databaseFile)
    {
      Modules.LanguageReader = new LanguageReader();
      Modules.DatabaseService = new DataService("Data Source=" + databaseFile);
      MainWindow mainWindow = new MainWindow();
      Modules.LanguageReader.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LanguageFile"]));
      mainWindow.Show();
      return mainWindow;
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
      return (T)root.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Clicks the button and gives each dialog that opens the next answer: a DialogResult for a
    /// message box, a folder's path for a folder browser. Returns the texts of the message boxes.
    /// </summary>
    public static List<string> Click(Button button, params object[] answers)
    {
      Queue<object> queue = new Queue<object>(answers);
      HashSet<Form> answered = new HashSet<Form>();
      List<string> messages = new List<string>();
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainWindow) && f.Visible && answered.Add(f)).ToList())
        {
          object owner = Field(dialog, "owner");
          if (owner is FolderBrowserDialog)
          {
            owner.GetType().GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, (string)queue.Dequeue());
            ((Button)Field(owner, "okButton")).PerformClick();
          }
          else
          {
            messages.Add((string)Field(dialog, "msgbox_text"));
            dialog.DialogResult = (DialogResult)queue.Dequeue();
          }
        }
      };
      timer.Start();
      button.PerformClick();
      WaitUntil(() => queue.Count == 0);
      timer.Dispose();
      return messages;
    }

    /// <summary>
    /// Runs the message loop until the condition holds, for 30 s at the most.
    /// </summary>
    public static void WaitUntil(Func<bool> condition)
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      while (!condition())
      {
        Assert.True(DateTime.Now < end, "timed out");
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    /// <summary>
    /// Runs the test on the one UI thread of the tests, which has the WinForms synchronization
    /// context as the program's UI thread has: under Mono that context posts to the thread that
    /// first made it.
    /// </summary>
    public static void Run(Action test)
    {
      Exception failure = null;
      using (ManualResetEventSlim done = new ManualResetEventSlim())
      {
        uiThread.Add(() =>
        {
          try { test(); }
          catch (Exception ex) { failure = ex; }
          finally { done.Set(); }
        });
        done.Wait();
      }
      if (failure != null)
        throw new Exception("test failed", failure);
    }

    private static readonly BlockingCollection<Action> uiThread = StartUiThread();

    private static BlockingCollection<Action> StartUiThread()
    {
      BlockingCollection<Action> tests = new BlockingCollection<Action>();
      Thread thread = new Thread(() =>
      {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        foreach (Action test in tests.GetConsumingEnumerable())
          test();
      }) { IsBackground = true };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      return tests;
    }

    private static object Field(object target, string name)
    {
      for (Type type = target.GetType(); type != null; type = type.BaseType)
      {
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        if (field != null)
          return field.GetValue(target);
      }
      return null;
    }
  }
}
