// Stand-in for the viewer's language service (TestdocViewer.Services.LanguageReader), which can't
// be had here. A language file holds the texts of buttons, labels and messages by id:
// <Language><Buttons><Text Id="IDBUTSEARCH" Label="Search" /></Buttons><Labels>..</Labels><Messages>..</Messages></Language>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TestdocViewer.Services
{
  public class LanguageEntry
  {
    public string Label { get; set; }
  }

  public class LanguageReader
  {
    private Dictionary<string, LanguageEntry> buttons;
    private Dictionary<string, LanguageEntry> labels;
    private Dictionary<string, LanguageEntry> messages;

    /// <summary>
    /// Raised each time a language file was loaded.
    /// </summary>
    public event EventHandler LanguageChanged;

    public void Load(string path)
    {
      XElement language = XDocument.Load(path).Root;
      buttons = ReadGroup(language, "Buttons");
      labels = ReadGroup(language, "Labels");
      messages = ReadGroup(language, "Messages");
      LanguageChanged?.Invoke(this, EventArgs.Empty);
    }

    public LanguageEntry ReadButtons(string id)
    {
      return buttons[id];
    }

    public LanguageEntry ReadLabels(string id)
    {
      return labels[id];
    }

    public LanguageEntry ReadMessages(string id)
    {
      return messages[id];
    }

    private static Dictionary<string, LanguageEntry> ReadGroup(XElement language, string group)
    {
      return language.Element(group).Elements().ToDictionary(
        text => (string)text.Attribute("Id"), text => new LanguageEntry { Label = (string)text.Attribute("Label") });
    }
  }
}
