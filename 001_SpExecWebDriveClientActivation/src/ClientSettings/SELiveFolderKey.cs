/*
 * Builds a string key from a subscription ID and a folder GUID, and pulls the GUID back out of
 * such a key.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System;

  public class SELiveFolderKey
  {
    public Guid SELiveFolderID { get; private set; }
    public int SELiveSubscriptionID { get; private set; }
    public string FolderKey { get; private set; }

    public SELiveFolderKey(int seLiveSubscriptionID, Guid seLiveFolderID)
    {
      Trace.LogEnter(nameof(SELiveFolderKey), nameof(SELiveFolderKey), "{0}, {1}", seLiveSubscriptionID, seLiveFolderID);

      this.SELiveFolderID = seLiveFolderID;
      this.SELiveSubscriptionID = seLiveSubscriptionID;
      // For example, subscription 7 gives "S7_F" followed by the GUID in its default hyphenated
      // form.
      this.FolderKey = string.Format("S{0}_F{1}", seLiveSubscriptionID, seLiveFolderID);
    }

    public static Guid GetSELiveFolderIDFromKey(string key)
    {
      try
      {
        // Parses everything after the first "_F". Without "_F", IndexOf gives -1 and parsing
        // starts at index 1. Any exception, including one from a null key, yields Guid.Empty.
        return Guid.Parse(key.Substring(key.IndexOf("_F") + 2));
      }
      catch
      {
        return Guid.Empty;
      }
    }
  }
}
