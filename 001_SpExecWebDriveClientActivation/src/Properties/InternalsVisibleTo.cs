// The worklist's start runs the activation page's steps itself for an account named on its command line (WebDriveStartup).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Zentevik.GALNENIA.SpeechExec.Worklist")]
