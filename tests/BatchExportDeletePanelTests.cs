/*
 * xUnit tests that drive the batch export/delete panel through the main window's controls, looked
 * up by name, against a SQLite results database in a temp folder of their own. Helpers store tests
 * directly through Modules.DatabaseService. Each test seeds its rows first, then presses search,
 * delete, export or import. It then checks the found count, the button states, the confirmation
 * texts, the written XML folders and the database contents. Dispose deletes the folder, and with
 * it the database and every export or import folder made there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using IntactDataService.Common;
using Xunit;

namespace MaintenanceViewer.Tests
{
  public class BatchExportDeletePanelTests : IDisposable
  {
    /// <summary>
    /// A GUID-named folder under the temp path, so that separate runs don't share a database or an
    /// export folder.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public BatchExportDeletePanelTests()
    {
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      // The recursive delete removes the database file and any export or import folders the test
      // created under it.
      Directory.Delete(folder, true);
    }

    [Fact]
    public void Start_shows_english_texts_and_preselects_complete_and_evaluated()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // The expected English texts assume that the language file the program loads at start
          // holds these labels.
          Assert.Equal("Maintenance Viewer", mainWindow.Text);
          // The tab page is found by its Name, which the designer sets from
          // Constants.TABPAGEBATCHEXPDEL.
          Assert.Equal("Batch export / delete", mainWindow.Controls.Find(Constants.TABPAGEBATCHEXPDEL, true).Single().Text);
          // Each control name in the second array pairs by position with the text in the first.
          Assert.Equal(new[] { "Search", "Delete", "Export", "Import", "From date", "To date", "Evaluation", "States", "Search result", "Tests found" },
            new[] { "butSearch", "butBatchDelete", "butBatchExport", "butBatchImport", "cbFromDate", "cbToDate", "cbEvaluation", "cbStates", "gbSearchResult", "laNrSearchResults" }
              .Select(name => Ui.Find<Control>(mainWindow, name).Text));
          Assert.Equal(new[] { "Good", "Bad", "Doubt", "Not evaluated" }, Ui.Find<ListBox>(mainWindow, "lbEvaluation").Items.Cast<string>());
          ListBox states = Ui.Find<ListBox>(mainWindow, "lbState");
          Assert.Equal(new[] { "Illegal", "Created", "Pending", "Incomplete", "Complete", "Evaluated" }, states.Items.Cast<string>());
          // Only Complete and Evaluated, indices 4 and 5, start selected, so a plain search
          // already filters by state.
          Assert.Equal(new[] { "Complete", "Evaluated" }, states.SelectedItems.Cast<string>());
          // Before any search only import is possible; delete and export wait for results.
          Assert.True(Ui.Find<Button>(mainWindow, "butBatchImport").Enabled);
          Assert.False(Ui.Find<Button>(mainWindow, "butBatchDelete").Enabled);
          Assert.False(Ui.Find<Button>(mainWindow, "butBatchExport").Enabled);
        }
      });
    }

    [Fact]
    public void Search_finds_the_tests_within_all_filters_and_lists_the_filters_used()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // The bounds are inclusive. The tests at exactly from and to match, while the ones a
          // second outside, the Doubt one and the Pending one don't, which leaves 2 of the 6.
          DateTime from = new DateTime(2026, 3, 5, 10, 0, 0), to = new DateTime(2026, 3, 6, 12, 0, 0);
          Seed(from, eEvalClass.Good, eTestState.Complete);
          Seed(to, eEvalClass.Bad, eTestState.Evaluated);
          Seed(from.AddSeconds(-1), eEvalClass.Good, eTestState.Complete);
          Seed(to.AddSeconds(1), eEvalClass.Good, eTestState.Complete);
          Seed(from.AddHours(1), eEvalClass.Doubt, eTestState.Complete);
          Seed(from.AddHours(1), eEvalClass.Good, eTestState.Pending);
          // Date and time go into separate pickers, and the expected info text shows them combined
          // into one bound.
          Ui.Find<CheckBox>(mainWindow, "cbFromDate").Checked = true;
          Ui.Find<DateTimePicker>(mainWindow, "dpFromDate").Value = from.Date;
          Ui.Find<DateTimePicker>(mainWindow, "dpFromTime").Value = from;
          Ui.Find<CheckBox>(mainWindow, "cbToDate").Checked = true;
          Ui.Find<DateTimePicker>(mainWindow, "dpToDate").Value = to.Date;
          Ui.Find<DateTimePicker>(mainWindow, "dpToTime").Value = to;
          Ui.Find<CheckBox>(mainWindow, "cbEvaluation").Checked = true;
          // Indices 0 and 1 are Good and Bad, in the order the first test checks.
          Ui.Find<ListBox>(mainWindow, "lbEvaluation").SetSelected(0, true);
          Ui.Find<ListBox>(mainWindow, "lbEvaluation").SetSelected(1, true);

          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();

          Assert.Equal("2", Ui.Find<TextBox>(mainWindow, "tbNrSearchResults").Text);
          // Each filter in use adds one line ending in \n. The dates use DateTime.ToString, the
          // same way the expected string builds them.
          Assert.Equal("From date: " + from + "\nTo date: " + to + "\nEvaluation: Good, Bad\nStates: Complete, Evaluated\n",
            Ui.Find<Label>(mainWindow, "laSearchResultInfo").Text);
          Assert.True(Ui.Find<Button>(mainWindow, "butBatchDelete").Enabled);
          Assert.True(Ui.Find<Button>(mainWindow, "butBatchExport").Enabled);

          // An unchecked filter, or a checked list with nothing selected, takes no part.
          Ui.Find<CheckBox>(mainWindow, "cbFromDate").Checked = false;
          Ui.Find<CheckBox>(mainWindow, "cbToDate").Checked = false;
          Ui.Find<ListBox>(mainWindow, "lbEvaluation").ClearSelected();
          Ui.Find<ListBox>(mainWindow, "lbState").ClearSelected();
          // With every filter off, all six seeded tests are found and the info text is empty.
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();
          Assert.Equal("6", Ui.Find<TextBox>(mainWindow, "tbNrSearchResults").Text);
          Assert.Equal("", Ui.Find<Label>(mainWindow, "laSearchResultInfo").Text);
        }
      });
    }

    [Fact]
    public void Search_finding_nothing_disables_delete_and_export()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          Seed(new DateTime(2026, 3, 5), eEvalClass.Good, eTestState.Complete);
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();
          Assert.True(Ui.Find<Button>(mainWindow, "butBatchExport").Enabled);

          // Deselecting index 4 leaves only Evaluated, so the Complete test no longer matches and
          // the count falls to 0.
          Ui.Find<ListBox>(mainWindow, "lbState").SetSelected(4, false);
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();

          Assert.Equal("0", Ui.Find<TextBox>(mainWindow, "tbNrSearchResults").Text);
          Assert.False(Ui.Find<Button>(mainWindow, "butBatchDelete").Enabled);
          Assert.False(Ui.Find<Button>(mainWindow, "butBatchExport").Enabled);
        }
      });
    }

    [Theory]
    [InlineData(DialogResult.Yes)]
    [InlineData(DialogResult.No)]
    public void Delete_removes_the_found_tests_and_their_images_only_when_confirmed(DialogResult answer)
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // Seeded without a video image, so each test has exactly one image to count.
          long found = Seed(new DateTime(2026, 3, 5), eEvalClass.Good, eTestState.Complete, false);
          long kept = Seed(new DateTime(2026, 3, 5), eEvalClass.Good, eTestState.Pending, false);
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();

          // A single confirmation text is expected whatever the answer.
          Assert.Equal(new[] { "Delete all tests found?" }, Ui.Click(Ui.Find<Button>(mainWindow, "butBatchDelete"), answer));

          bool deleted = answer == DialogResult.Yes;
          // Yes removes only the Complete test that the default state filter found; No leaves
          // both. The Pending test shows that nothing outside the result is touched.
          Assert.Equal(deleted ? new[] { kept } : new[] { found, kept }, AllTestIds());
          // DeleteTests removes the images together with their test, in the same transaction.
          Assert.Equal(deleted ? 0 : 1, ImagesOf(found).Count);
          Assert.Single(ImagesOf(kept));
          // After a confirmed delete the count drops to 0 and delete and export disable, just as
          // after an empty search.
          Assert.Equal(deleted ? "0" : "1", Ui.Find<TextBox>(mainWindow, "tbNrSearchResults").Text);
          Assert.Equal(!deleted, Ui.Find<Button>(mainWindow, "butBatchDelete").Enabled);
          Assert.Equal(!deleted, Ui.Find<Button>(mainWindow, "butBatchExport").Enabled);
        }
      });
    }

    [Fact]
    public void Export_writes_a_folder_with_the_xml_of_each_found_test_and_restores_the_buttons()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // The expected names are id, year-month-day date and machine label joined by
          // underscores. Machine1 is the one label the database schema inserts.
          long good = Seed(new DateTime(2026, 3, 5, 10, 0, 0), eEvalClass.Good, eTestState.Complete);
          long doubt = Seed(new DateTime(2026, 3, 6), eEvalClass.Doubt, eTestState.Evaluated, false);
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();

          string[] names = Export(mainWindow, Path.Combine(folder, "export"));

          Assert.Equal(new[] { good + "_20260305_Machine1", doubt + "_20260306_Machine1" }, names);
          // Counts the Image elements in each XML: 2 for the good test and 1 for the doubt test,
          // so both image kinds get exported.
          Assert.Equal(new[] { 2, 1 }, names.Select(name =>
            XDocument.Load(Path.Combine(folder, "export", name, name + ".XML")).Descendants("Image").Count()));
          // The helper waits until the export button reads Export again; by then all four buttons
          // must be enabled again.
          Assert.Equal(new[] { true, true, true, true }, new[] { "butBatchDelete", "butBatchExport", "butBatchImport", "butSearch" }
            .Select(name => Ui.Find<Button>(mainWindow, name).Enabled));
        }
      });
    }

    [Fact]
    public void Export_clicked_again_and_confirmed_stops_between_two_tests()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // Forty tests, each with a 1 << 20 byte (1,048,576) image, keep the export running while
          // the second click arrives.
          for (int i = 0; i < 40; i++)
          {
            long id = Seed(new DateTime(2026, 3, 5), eEvalClass.Good, eTestState.Complete, false);
            // IsVideoImage is left false, so each image is a phase image.
            Modules.DatabaseService.SetImageData(new[] { new Image { TestId = id, Data = new byte[1 << 20] } });
          }
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();
          Button export = Ui.Find<Button>(mainWindow, "butBatchExport");
          Ui.Click(export, DialogResult.Yes, folder);

          // A second click on the same button asks to cancel, and Yes is expected to stop the
          // export between two tests.
          Assert.Equal(new[] { "Really cancel?" }, Ui.Click(export, DialogResult.Yes));
          Ui.WaitUntil(() => export.Text == "Export");

          // At most 39 of the 40 folders may exist, showing the export stopped early; zero is
          // allowed for a stop before the first test.
          Assert.InRange(Directory.GetDirectories(folder).Length, 0, 39);
          // Every folder that was started also got its XML.
          Assert.All(Directory.GetDirectories(folder), dir => Assert.True(File.Exists(Path.Combine(dir, Path.GetFileName(dir) + ".XML"))));
        }
      });
    }

    [Fact]
    public void Exported_and_deleted_tests_come_back_by_import()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // One Good test with both images and one unevaluated test with a phase image only, so
          // the not-evaluated folder is covered as well.
          long[] seeded = { Seed(new DateTime(2026, 3, 5, 10, 0, 0), eEvalClass.Good, eTestState.Complete),
            Seed(new DateTime(2026, 3, 6), eEvalClass.None, eTestState.Evaluated, false) };
          // Describe records each test's contents before the delete, for comparison after the
          // import.
          string[] tests = seeded.Select(Describe).ToArray();
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();
          Export(mainWindow, Path.Combine(folder, "export"));
          Ui.Click(Ui.Find<Button>(mainWindow, "butBatchDelete"), DialogResult.Yes);
          Assert.Empty(AllTestIds());

          Button import = Ui.Find<Button>(mainWindow, "butBatchImport");
          // The expected confirmation text here is the import prompt.
          Assert.Equal(new[] { "Import all tests in this folder?" }, Ui.Click(import, Path.Combine(folder, "export"), DialogResult.Yes));
          Ui.WaitUntil(() => import.Text == "Import");
          Ui.Find<Button>(mainWindow, "butSearch").PerformClick();

          Assert.Equal("2", Ui.Find<TextBox>(mainWindow, "tbNrSearchResults").Text);
          // Imported tests get new ids, because AUTOINCREMENT doesn't reuse deleted ones, so no
          // seeded id comes back.
          Assert.Empty(AllTestIds().Intersect(seeded));
          // Both sides are sorted, so the comparison doesn't depend on import order; the contents
          // must match one to one.
          Assert.Equal(tests.OrderBy(t => t), AllTestIds().Select(Describe).OrderBy(t => t));
        }
      });
    }

    [Fact]
    public void Import_of_a_test_folder_without_its_xml_ends_with_an_error_and_a_log_line()
    {
      Ui.Run(() =>
      {
        using (MainWindow mainWindow = Ui.Start(Path.Combine(folder, "results.db")))
        {
          // An empty subfolder has no XML for the import to read.
          Directory.CreateDirectory(Path.Combine(folder, "import", "broken"));
          string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaintenanceViewer.log");
          // The log file is appended to across runs, so the lines already there are counted and
          // skipped below.
          int logLines = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
          Button import = Ui.Find<Button>(mainWindow, "butBatchImport");

          // Yes confirms the import and OK closes the error message.
          var messages = Ui.Click(import, Path.Combine(folder, "import"), DialogResult.Yes, DialogResult.OK);
          Ui.WaitUntil(() => import.Text == "Import");

          // The last message must start with ERROR in and end with the broken folder's path.
          Assert.Matches("^ERROR in .*broken$", messages.Last());
          // The first new log line names the failing folder.
          Assert.Contains("broken", File.ReadAllLines(log).Skip(logLines).First());
          // The failed import stored nothing.
          Assert.Empty(AllTestIds());
        }
      });
    }

    /// <summary>
    /// Exports the found tests into the folder, confirmed, and returns the names written there.
    /// </summary>
    private static string[] Export(MainWindow mainWindow, string exportFolder)
    {
      Directory.CreateDirectory(exportFolder);
      Button export = Ui.Find<Button>(mainWindow, "butBatchExport");
      Assert.Equal(new[] { "Export all tests found?" }, Ui.Click(export, DialogResult.Yes, exportFolder));
      Ui.WaitUntil(() => export.Text == "Export");
      // The names are sorted so callers can compare them with an ordered expectation.
      return Directory.GetDirectories(exportFolder).Select(Path.GetFileName).OrderBy(name => name).ToArray();
    }

    private static string Describe(long id)
    {
      Test test = Modules.DatabaseService.LoadTest(id);
      // The id is not part of the description, so a test imported under a new id still compares
      // equal. Images appear as their video flag and Base64 bytes.
      return string.Join(" ", test.TestDate.ToString("o"), test.EvalClass, test.State, test.TestProgram.Name,
        string.Join(",", ImagesOf(id).Select(image => image.IsVideoImage + ":" + Convert.ToBase64String(image.Data))));
    }

    /// <summary>
    /// Stores a test with a phase image, and a video image where asked.
    /// </summary>
    private static long Seed(DateTime date, eEvalClass evalClass, eTestState state, bool withVideoImage = true)
    {
      // After the first call, InitTestprogram returns the same stored program, since the script
      // file and name never change here.
      Test test = new Test
      {
        TestProgram = Modules.DatabaseService.InitTestprogram("tyre.scr", "Tyre", 0),
        TestDate = date,
        EvalClass = evalClass,
        State = state
      };
      // With Id 0, PersistTest inserts the test and sets test.Id, which the images below need.
      Modules.DatabaseService.PersistTest(test);
      // Take(1) keeps only the phase image (false) and Take(2) adds the video image. Each image's
      // bytes are the low byte of the id and the video flag, so the image data differs from test
      // to test.
      Modules.DatabaseService.SetImageData(new[] { false, true }.Take(withVideoImage ? 2 : 1).Select(isVideo =>
        new Image { TestId = test.Id, IsVideoImage = isVideo, Data = new byte[] { (byte)test.Id, isVideo ? (byte)1 : (byte)0 } }).ToList());
      return test.Id;
    }

    private static long[] AllTestIds()
    {
      // A maxCount of -1 with all-null criteria returns every stored test id in id order.
      return Modules.DatabaseService.SearchTestIdsExt2(-1, null, null, null, null, null).ToArray();
    }

    private static List<Image> ImagesOf(long id)
    {
      // LoadImages needs only the Id set on the test whose Images it fills.
      Test test = new Test { Id = id };
      Modules.DatabaseService.LoadImages(test);
      return test.Images;
    }
  }
}
