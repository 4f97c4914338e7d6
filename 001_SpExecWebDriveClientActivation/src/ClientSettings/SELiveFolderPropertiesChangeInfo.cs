/*
 * Describes pending folder display changes, where null means "leave unchanged". HasChanges becomes
 * true once any property is set, including false flags.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System.CodeDom.Compiler;

  public class SELiveFolderPropertiesChangeInfo
  {
    public bool? IsVisible { get; set; }
    public bool? IsSubfoldersVisible { get; set; }
    public bool? IsSubDictationsVisible { get; set; }
    public string FriendlyName { get; set; }
    public bool HasChanges => IsVisible != null || IsSubfoldersVisible != null || IsSubDictationsVisible != null || FriendlyName != null;

    public SELiveFolderPropertiesChangeInfo()
    {
      Trace.LogEnter(nameof(SELiveFolderPropertiesChangeInfo), nameof(SELiveFolderPropertiesChangeInfo));

      // FriendlyName keeps its default of null, so a new instance reports no changes.
      this.IsVisible = null;
      this.IsSubfoldersVisible = null;
      this.IsSubDictationsVisible = null;
    }
  }
}
