// Stand-in for the data types of the inspection system's data service (IntactDataService.Common),
// which can't be had here: only the members the maintenance viewer's jobs use.
using System;
using System.Collections.Generic;

namespace IntactDataService.Common
{
  public enum eTestState { Illegal, Created, Pending, Incomplete, Complete, Evaluated }

  public enum eEvalClass { Good, Bad, Doubt, None }

  public class Test
  {
    public long Id { get; set; }

    public TestProgram TestProgram { get; set; }

    public DateTime TestDate { get; set; }

    public eEvalClass EvalClass { get; set; }

    public eTestState State { get; set; }

    public List<Image> Images { get; set; } = new List<Image>();
  }

  public class TestProgram
  {
    public long Id { get; set; }

    public string ScriptFile { get; set; }

    public string Name { get; set; }
  }

  public class Image
  {
    public long TestId { get; set; }

    /// <summary>
    /// True for a video image, false for a phase image.
    /// </summary>
    public bool IsVideoImage { get; set; }

    public byte[] Data { get; set; }
  }

  public class MachineParameter
  {
    public string Label { get; set; }
  }

  /// <summary>
  /// The panel only ever passes null user infos to the search, so the type has no members.
  /// </summary>
  public class UserInfo
  {
  }
}
