/*
 * Event data that carries a settings dataset and four flags derived from it in the constructor.
 * The flags say whether any non-proxy setting exists and whether WebDrive, the transcription
 * service and voice recognition are switched on. A null dataset gives all four false. The flags
 * are computed once, so later edits to the dataset do not update them unless internal code sets
 * them again.
 */
namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
  using Zentevik.GALNENIA.SpeechExec;
  using System;
  using System.CodeDom.Compiler;
  using System.Linq;

  public class SELiveClientSettingsChangedEventArgs : EventArgs
  {
    public bool IsSELiveConfigured { get; internal set; }
    public bool IsSELiveAccountEnabled { get; internal set; }
    public bool IsTSEnabled { get; internal set; }
    public bool IsSREnabled { get; internal set; }

    public DSAPPSETTINGS AppSettingsDS { get; private set; }

    public SELiveClientSettingsChangedEventArgs(DSAPPSETTINGS appSettingsDS)
    {
      Trace.LogEnter(nameof(SELiveClientSettingsChangedEventArgs), nameof(SELiveClientSettingsChangedEventArgs));

      this.AppSettingsDS = appSettingsDS;
      if (appSettingsDS != null)
      {
        // if there is at least one non-proxy setting defined, consider this account configured
        IsSELiveConfigured = false;
        // A dataset holding only ProxyType and ProxyServerPort rows stays unconfigured. Adding one
        // UseWebDrive row makes it configured.
        foreach (var setting in appSettingsDS.APPSETTINGS)
        {
          if (!WebDriveSettingIds.ProxySettings.Any(proxySettingId => proxySettingId == setting.ID))
          {
            IsSELiveConfigured = true;
            break;
          }
        }

        // Missing settings read as false, so an empty APPSETTINGS table disables all three
        // features.
        IsSELiveAccountEnabled = appSettingsDS.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseWebDrive, false);
        IsTSEnabled = appSettingsDS.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseTranscriptionService, false);
        IsSREnabled = appSettingsDS.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseVoiceRecognition, false);
      }
      else
      {
        IsSELiveConfigured = false;
        IsSELiveAccountEnabled = false;
        IsTSEnabled = false;
        IsSREnabled = false;
      }
    }
  }
}
