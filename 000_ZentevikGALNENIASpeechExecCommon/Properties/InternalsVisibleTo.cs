// The tests reach the settings that only they may point elsewhere (LicensingSettings.SettingsFilePath).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
