/*
 * Converts an M4A audio file to WAV by running an external decoder as a hidden process and waiting
 * for it to finish. ConvertM4AToWav checks the source and asks GetCmdLine for the tool path and
 * arguments, which Convert then runs. GetCmdLine prefers a decoder configured under a current-user
 * registry key and falls back to a decoder expected in the user's local application data folder.
 * Any failure on the way reaches the caller as a ConvertM4AException, whose message ShowHelp can
 * display with a help link. IsM4aFile tests a file name by its extension.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Microsoft.Win32;

using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Resources;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary> 
    /// Helps to convert a single M4A file to a WAV file.
    /// </summary>
    internal class M4AConvertHelper
    {
        #region * Constant(s)

        // For this tool we make use of the available NeroAACDec.exe
        private const string AACDecoder = "AACDecoder";
        /// <summary>
        /// Registry value names under HKCU\SOFTWARE\Zentevik Speech\SpeechExec\AACDecoder that,
        /// when the key exists, replace the bundled decoder.
        /// </summary>
        private const string RegValueNameAACDecFileSpec = "AACDecoderFileSpec";
        private const string RegValueNameAACDecCmdLineArgs = "AACDecoderCommandLineArguments";
        /// <summary>
        /// Placeholders that are searched for case-insensitively in the registry argument string
        /// and replaced by the quoted input and output paths.
        /// </summary>
        private const string PlaceholderNameM4AInputFileSpec = "%SE_M4A_INFILE%";
        private const string PlaceholderNameWavOutputFileSpec = "%SE_WAV_OUTFILE%";
        /// <summary>
        /// File name of the fallback decoder, looked for in the AACDecoder subfolder under the
        /// local application data path.
        /// </summary>
        private const string NeroAACDecExeFileName = "NeroAACDec.exe";

        #endregion

        #region * Constructor(s)

        public M4AConvertHelper() { }

        #endregion

        #region * M4AConvertHelper main public methods

        /// <summary>
        /// Throws ConvertM4AException for a missing source, a missing or misconfigured decoder, a
        /// start failure or a non-zero exit code. The inner exception's message becomes both
        /// messages of the wrapper. The destination path is not checked here and is passed to the
        /// tool as given.
        /// </summary>
        internal void ConvertM4AToWav(string sourceM4aFileSpec, string destWavFileSpec)
        {
            Trace.LogEnter("M4AConvertHelper", "ConvertM4AToWav");

            try
            {
                if (!DirectoryHelper.CommonFastFileExists(sourceM4aFileSpec))
                {
                    throw new FileNotFoundException(string.Format(CommonStrings.MESSAGE_ERROR_FILE_CANNOT_BE_FOUND, sourceM4aFileSpec));
                }

                CommandLine cmdLine = GetCmdLine(sourceM4aFileSpec, destWavFileSpec);

                Convert(cmdLine);
            }
            catch (Exception e)
            {
                throw new ConvertM4AException(e.Message, e.Message, e);
            }
        }

        /// <summary>
        /// Shows the message modally over the top-most form with an OK button and a help link; the
        /// link opens the help with the id 139 as given.
        /// </summary>
        internal void ShowHelp(string message)
        {
            Trace.LogEnter("M4AConvertHelper", "ShowHelp");

            using (FrmMessageWithLink frmMsgBox = new FrmMessageWithLink())
            {
                frmMsgBox.Text = SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE;
                frmMsgBox.Icon = SystemIcons.Error;
                frmMsgBox.Message = message;
                frmMsgBox.MessageBoxButtons = MessageBoxButtons.OK;
                frmMsgBox.LinkText = CommonStrings.TEXT_HELP;
                frmMsgBox.LinkCallback += delegate() { frmMsgBox.ShowHelp(139); };
                frmMsgBox.ShowDialog(FormManager.I.TopMostForm);
            }
        }

        #endregion

        #region * M4AConvertHelper main non-public methods

        /// <summary>
        /// Runs the tool directly, without the shell and without a window, then blocks the calling
        /// thread until it exits. A start failure is rethrown with the conversion error message and
        /// the original as inner exception. Exit code 0 counts as success, and any other code
        /// throws the same message.
        /// </summary>
        private void Convert(CommandLine cmdLine)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo(cmdLine.ToolFileSpec, cmdLine.CmdLineArgs);
            // UseShellExecute must be false for CreateNoWindow to take effect and for the
            // executable to be started directly.
            processInfo.UseShellExecute = false;
            processInfo.ErrorDialog = false;
            processInfo.CreateNoWindow = true;

            Process process = new Process() { StartInfo = processInfo };
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE, e);
            }

            process.WaitForExit();
            int exitCode = process.ExitCode;

            if (exitCode != 0)
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }
        }

        /// <summary>
        /// The registry configuration wins whenever its key exists, because
        /// TryToCreateCmdLineFromRegistry returns null only when the key is missing. Only then is
        /// the fallback decoder path used, with fixed "-if" and "-of" arguments, each path quoted.
        /// </summary>
        private CommandLine GetCmdLine(string sourceM4aFileSpec, string destWavFileSpec)
        {
            Trace.LogEnter("M4AConvertHelper", "GetCmdLine");

            CommandLine cmdLine = TryToCreateCmdLineFromRegistry(sourceM4aFileSpec, destWavFileSpec);

            if (cmdLine != null)
            {
                return cmdLine;
            }

            // Fallback: NeroAACDec.exe under the user's LocalApplicationData, for example
            // "%LOCALAPPDATA%\Zentevik Speech\SpeechExec\AACDecoder\NeroAACDec.exe".
            string toolFileSpec = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik Speech\\SpeechExec", AACDecoder, NeroAACDecExeFileName);
            // A missing fallback decoder throws the generic conversion error.
            if (!DirectoryHelper.CommonFastFileExists(toolFileSpec))
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }

            cmdLine = new CommandLine();
            cmdLine.ToolFileSpec = toolFileSpec;
            cmdLine.CmdLineArgs = string.Format("-if \"{0}\" -of \"{1}\"", sourceM4aFileSpec, destWavFileSpec);

            return cmdLine;
        }

        /// <summary>
        /// Once the key exists there is no fallback to the bundled decoder. A tool path that the
        /// existence check rejects throws, and so does an argument value without both placeholders.
        /// </summary>
        private CommandLine TryToCreateCmdLineFromRegistry(string sourceM4aFileSpec, string destWavFileSpec)
        {
            Trace.LogEnter("M4AConvertHelper", "TryToCreateCmdLineFromRegistry");

            RegistryKey baseKey = GetBaseKey();
            if (baseKey == null) 
            {
                return null; 
            }

            string toolFileSpec = GetRegValue(baseKey, RegValueNameAACDecFileSpec) as string;
            if (!DirectoryHelper.CommonFastFileExists(toolFileSpec))
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }
    
            string unresolvedCmdLineArgs = GetRegValue(baseKey, RegValueNameAACDecCmdLineArgs) as string;
            string resolvedCmdLineArgs = ResolveCmdLineArgs(unresolvedCmdLineArgs, sourceM4aFileSpec, destWavFileSpec);
            
            CommandLine cmdLine = new CommandLine();
            cmdLine.ToolFileSpec = toolFileSpec;
            cmdLine.CmdLineArgs = resolvedCmdLineArgs;

            return cmdLine;
        }

        /// <summary>
        /// Returns null when the key is absent, since OpenSubKey then returns null, or when opening
        /// it throws. Both cases lead GetCmdLine to the fallback decoder.
        /// </summary>
        private RegistryKey GetBaseKey()
        {
            Trace.LogEnter("M4AConvertHelper", "GetBaseKey");

            RegistryKey baseKey = null;

            try
            {
                 string path = @"SOFTWARE\Zentevik Speech\SpeechExec\" + AACDecoder;
                 baseKey = Registry.CurrentUser.OpenSubKey(path);
            }
            catch
            {
                ;
            }

            return baseKey;
        }
        
        /// <summary>
        /// Returns the raw value, or null when the key is null or reading the value throws. Callers
        /// cast with "as string", so a non-string value also ends up as null.
        /// </summary>
        private object GetRegValue(RegistryKey baseKey, string regValueName)
        {
            Trace.LogEnter("M4AConvertHelper", "GetRegValue");

            if (baseKey != null)
            {
                try
                {
                    return baseKey.GetValue(regValueName);
                }
                catch
                {
                    ;
                }
            }
            return null;
        }

        /// <summary>
        /// Both placeholders are required, and only the first occurrence of each is replaced. The
        /// match is found case-insensitively on an upper-cased copy, and its index is applied to
        /// the original string. Example: -i %se_m4a_infile% -o %SE_WAV_OUTFILE% with C:\a.m4a and
        /// C:\a.wav becomes -i "C:\a.m4a" -o "C:\a.wav".
        /// </summary>
        private string ResolveCmdLineArgs(string cmdLineArgs, string sourceM4aFileSpec, string destWavFileSpec)
        {
            Trace.LogEnter("M4AConvertHelper", "ResolveCmdLineArgs");

            // An empty or whitespace-only value throws the conversion error instead of running the
            // tool without arguments.
            if (string.IsNullOrWhiteSpace(cmdLineArgs))
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }

            int idx = cmdLineArgs.ToUpperInvariant().IndexOf(PlaceholderNameM4AInputFileSpec.ToUpperInvariant());
            if (idx < 0)
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }

            cmdLineArgs = cmdLineArgs.Remove(idx, PlaceholderNameM4AInputFileSpec.Length).Insert(idx, string.Format("\"{0}\"", sourceM4aFileSpec));

            // The input placeholder is replaced first, so the output placeholder is searched for
            // in the already modified string.
            idx = cmdLineArgs.ToUpperInvariant().IndexOf(PlaceholderNameWavOutputFileSpec.ToUpperInvariant());
            if (idx < 0)
            {
                throw new Exception(WLStrings.MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE);
            }

            cmdLineArgs = cmdLineArgs.Remove(idx, PlaceholderNameWavOutputFileSpec.Length).Insert(idx, string.Format("\"{0}\"", destWavFileSpec));

            return cmdLineArgs;
        }

        #endregion

        #region * M4AConvertHelper helper non-main public methods 

        /// <summary>
        /// Compares the extension ignoring case, so "a.M4A" yields true. A name without an
        /// extension has an empty extension and yields false.
        /// </summary>
        internal static bool IsM4aFile(string fileSpec)
        {
            Trace.LogEnter("M4AConvertHelper", "IsM4aFile");

            return (string.Compare(Path.GetExtension(fileSpec), ".m4a", true) == 0);
        }

        #endregion

        #region * M4AConvertHelper - local class 

        /// <summary>
        /// Holds the tool path and its fully resolved argument string, both passed unchanged to
        /// ProcessStartInfo.
        /// </summary>
        private class CommandLine
        {
            internal string ToolFileSpec { get; set; }
            internal string CmdLineArgs { get; set; }
        }

        #endregion
    }


    /// <summary>
    /// Carries a plain and a localized message; M4AConvertHelper passes the same text for both.
    /// </summary>
    class ConvertM4AException : Core.Exceptions.SpeechExecLocalizedException
    {
        internal ConvertM4AException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            Trace.LogEnter("ConvertM4AException", "ConvertM4AException");
        }
    }
}
