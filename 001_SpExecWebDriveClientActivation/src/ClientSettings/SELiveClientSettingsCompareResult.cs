/*
 * Combines the three per-table comparison results with the whole-dataset flag. Changed is true
 * when any of them reports a change.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System.CodeDom.Compiler;

  public class SELiveClientSettingsCompareResult
  {
    public SELiveFolderSettingsCompareResult LiveFoldersCompareResult { get; set; }
    public SELiveFolderSettingsCompareResult FoldersCompareResult { get; set; }
    public SELiveFolderSettingsCompareResult AppSettingsCompareResult { get; set; }

    public bool CompleteDatasetChanged { get; set; }

    public SELiveClientSettingsCompareResult()
    {
      Trace.LogEnter(nameof(SELiveClientSettingsCompareResult), nameof(SELiveClientSettingsCompareResult));

      // The sub-results are created here so Changed can read them without null checks, even when
      // Compare returns early after its dataset null checks.
      this.LiveFoldersCompareResult = new SELiveFolderSettingsCompareResult();
      this.FoldersCompareResult = new SELiveFolderSettingsCompareResult();
      this.AppSettingsCompareResult = new SELiveFolderSettingsCompareResult();
    }

    public bool Changed
    {
      get
      {
        return
          CompleteDatasetChanged ||
          LiveFoldersCompareResult.Changed ||
          FoldersCompareResult.Changed ||
          AppSettingsCompareResult.Changed;
      }
    }
  }
}
