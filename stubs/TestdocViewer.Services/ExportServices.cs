// Stand-in for the viewer's export services (ExportHelper, TestXMLDeserializer, DataHelper in
// TestdocViewer.Services), which can't be had here. A test is exported as <name>/<name>.XML, the
// test and its images written by XmlSerializer. The complete view, fault diagram, fault table and
// user info files are renderings of the full viewer and are not written.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using IntactDataService.Common;
using TestdocViewer.Contracts;

namespace TestdocViewer.Services
{
  public static class ExportHelper
  {
    /// <summary>
    /// Writes the test into the folder of its eval class. The name is ExportFilePattern with {0}
    /// the test id, {1} the test date in the ExportFileDateFormat order and {2} the machine label,
    /// or the test id where there is no pattern. Images the configuration leaves out are taken off
    /// the test. An existing file is overwritten only where overwrite is true.
    /// </summary>
    public static void ExportTest(Test test, IConfiguration config, string machineLabel, bool overwrite)
    {
      string folder =
        test.EvalClass == eEvalClass.Good ? config.FolderGood :
        test.EvalClass == eEvalClass.Bad ? config.FolderBad :
        test.EvalClass == eEvalClass.Doubt ? config.FolderDoubt : config.FolderNoEval;
      // The letters of the format's name give the order, e.g. DMY writes ddMMyyyy.
      string dateFormat = string.Concat(config.ExportFileDateFormat.ToString().Select(c => c == 'Y' ? "yyyy" : c == 'M' ? "MM" : "dd"));
      string name = config.ExportFilePattern == null ? test.Id.ToString() :
        string.Format(config.ExportFilePattern, test.Id, test.TestDate.ToString(dateFormat, CultureInfo.InvariantCulture), machineLabel);
      DirectoryInfo directory = Directory.CreateDirectory(Path.Combine(folder, name));

      test.Images = test.Images.Where(image => image.IsVideoImage ? config.ExportVideoImages : config.ExportPhaseImages).ToList();
      using (FileStream stream = new FileStream(Path.Combine(directory.FullName, name + ".XML"), overwrite ? FileMode.Create : FileMode.CreateNew))
        new XmlSerializer(typeof(Test)).Serialize(stream, test);
    }
  }

  public class TestXMLDeserializer
  {
    /// <summary>
    /// Reads back a test that ExportHelper wrote.
    /// </summary>
    public Test Load(string path)
    {
      using (FileStream stream = File.OpenRead(path))
        return (Test)new XmlSerializer(typeof(Test)).Deserialize(stream);
    }
  }

  public static class DataHelper
  {
    /// <summary>
    /// Takes the images off the test and returns them.
    /// </summary>
    public static IEnumerable<Image> ClearImageData(Test test)
    {
      List<Image> images = test.Images;
      test.Images = new List<Image>();
      return images;
    }
  }
}
