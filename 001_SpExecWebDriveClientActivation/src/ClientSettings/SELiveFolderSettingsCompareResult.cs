/*
 * Holds one table comparison outcome. Changed mirrors LiveFoldersCountChanged, which the comparer
 * sets for all three tables.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System.CodeDom.Compiler;

  public class SELiveFolderSettingsCompareResult
  {
    public bool LiveFoldersCountChanged { get; set; }
    public bool Changed => LiveFoldersCountChanged;

    public SELiveFolderSettingsCompareResult()
    {
      Trace.LogEnter(nameof(SELiveFolderSettingsCompareResult), nameof(SELiveFolderSettingsCompareResult));
    }
  }
}
