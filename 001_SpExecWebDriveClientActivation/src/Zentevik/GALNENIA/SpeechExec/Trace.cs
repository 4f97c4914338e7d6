using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using Zentevik.GALNENIA.SpeechExec.Internal;
using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Zentevik.GALNENIA.SpeechExec.Internal.SELogging;

namespace Zentevik.GALNENIA.SpeechExec
{
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        #region static part

        private static ILog ModuleLogger = null;
        private static string m_sStartupInfo = "";

        /// <summary>
        /// Static constructor
        /// </summary>
        static Trace()
        {
            // Calling the logging module
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);

            // version number needs to be written to log file as well

            try
            {
                // Any exception while gathering environment details is swallowed so that a failing
                // helper cannot stop the type initializer and make every later Trace call throw
                // TypeInitializationException.
                Assembly assembly = Assembly.GetEntryAssembly();

                if (assembly != null)
                {
                    AssemblyName assemblyName = assembly.GetName();
                    // Built once in the static constructor and reused; if the entry assembly is
                    // null (for example when hosted without a managed entry point) the banner
                    // stays empty and an empty Fatal entry is still written once.
                    m_sStartupInfo = $"{Environment.NewLine}*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" +
                                     $"{Environment.NewLine}Entry assembly: {assemblyName.Name}" +
                                     $"{Environment.NewLine}File version  : {assemblyName.Version}" +
                                     $"{Environment.NewLine}OS            : {Environment.OSVersion}, " +
                                     $"{OSFriendlyNameHelper.FriendlyName}" +
                                     $"{GetSensitiveInformation()}" +
                                     $"{Environment.NewLine}DPI scaling   : " +
                                     $"{(int) (DpiHelper.GetScaleFactor(false) * 100)}%" +
                                     $"{Environment.NewLine}*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
                // Filter out unexpected exceptions
            }
        }
        
        #pragma warning disable S1144
        private static string GetSensitiveInformation()
        {
            return "";
        }
        #pragma warning restore S1144

        #endregion static part

        #region Static functions

        //
        // Summary:
        //      Log an info level message if info logging is enabled
        // Parameter :
        //      message: indicate the message which need to log
        //
        internal static void Log(string message)
        {
            // Check logger enable or not
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                // Call the logging service
                innerLogInfo(message);
            }
        }

        /// <summary>
        /// The caller's member name is filled in by the compiler, so callers pass only the message.
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            // Check logger enable or not
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                // Call the logging service
                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// The value is formatted through string interpolation, so a null value logs as an empty
        /// string.
        /// </summary>
        internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // Check logger enable or not
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                // Call the logging service
                innerLogInfo($"{functionName} return value: {message}");
            }
        }
        
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            // Check logger enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Call the logging service
                innerLogDebug($"{functionName} return value: {message}");
            }
        }

        private static void innerLogStartupInfo()
        {
            // The flag lives on StartupTimeLogFlag rather than in this class, so the banner is
            // written once per flag state, not once per call; it is set before writing, so a
            // throwing logger is not retried.
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            // Written at Fatal level so the banner reaches the log whatever level filtering is
            // configured; the caller's own level check only decides whether this is reached.
            ModuleLogger?.Fatal(m_sStartupInfo);
        }

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        private static void innerLogDebug(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Debug(message);
            }
        }

        /// <summary>
        /// Usage logging has its own enable flag, independent of the info and debug levels.
        /// </summary>
        internal static void LogUsage(string message)
        {
            // Check if the logger identifies the Usage log as Enable or not
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                // Call the logging service
                innerLogStartupInfo();

                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Checks whether info level logging is enabled
        /// </summary>
        /// <returns>True if info logging is enabled, otherwise false</returns>
        internal static bool IsLogEnabled()
        {
            // Callers can use this to skip building expensive messages when info logging is off.
            if (ModuleLogger == null)
            {
                return false;
            }

            if (ModuleLogger.IsInfoEnabled == false)
            {
                return false;
            }

            return true;
        }
        // Summary:
        //      Invoke Warning level logging
        // Param:
        //      message: indicate the message which need to log
        internal static void LogWarning(string message)
        {
            // Check if the Warning logging is enabled or not
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                // Call the Warning logging handler
                ModuleLogger.Warn(message);
            }
        }
        //
        // Summary:
        //      Invoke Error logging
        // Param:
        //      exception: indicate the exception which need to log
        //
        internal static void LogErrorC(Exception exception, [CallerMemberName] string functionName = "")
        {
            // A null exception still produces an error entry, with a placeholder text instead of a
            // message.
            var errorMessage = exception?.Message ?? "<no error message provided>";

            LogErrorC(errorMessage, exception, functionName);
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            // Check if the Error logging is enabled or not
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                // Call the Error logging handler
                ModuleLogger.Error(functionName + " - " + message);

                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                // When error logging through the module logger is off or unavailable, the message
                // still goes to the shared Logger, but the exception details are dropped.
                Logger.LogError(message);
            }
        }

        internal static void LogError(string message, Exception exception = null)
        {
            // Check if the Error logging is enabled or not
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                // Call the Error logging handler
                ModuleLogger.Error(message);

                if (exception != null)
                {
                    ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
                }
            }
            else
            {
                Logger.LogError(message);
            }
        }

        internal static void LogError(string message)
        {
            // Check if the Error logging is enabled or not
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                // Call the Error logging handler
                ModuleLogger.Error(message);
            }
            else
            {
                Logger.LogError(message);
            }
        }

        /// <summary>
        /// Checks whether error level logging is enabled
        /// </summary>
        /// <returns>True if error logging is enabled, otherwise false</returns>
        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null)
            {
                return false;
            }

            if (ModuleLogger.IsErrorEnabled == false)
            {
                return false;
            }

            return true;
        }

        //
        // Summary:
        //      Invoke Error logging
        // Param:
        //      ex: indicate the exception which need to log
        //
        internal static void LogError(Exception ex)
        {
            // Check if the Error logging is enabled or not
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                // Invoke the Error logging handler
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));

            }
            else
            {
                // Falls back to the shared Logger so errors are not lost when the module logger is
                // missing or has error level disabled.
                Logger.LogError(ex);
            }
        }

        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            // Check debug enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string arguments = "";

                // A format string that does not match the arguments only reaches the console; the
                // entry is still logged with empty arguments.
                try
                {
                    arguments = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }

                try
                {
                    // Logging failures are swallowed so that tracing can never change the
                    // behaviour of the traced method.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch
                {
                }
            }
        }

        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
            // Check debug enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + loggedParameterInfo + ")");
                }
                catch
                {
                }
            }
        }

        internal static void LogEnter(string ClassName, string functionName)
        {
            // Check debug enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Unlike the other LogEnter overloads, a throwing logger here propagates to the
                // caller.
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        //
        // Summary:
        //      Log the exit function 
        // Use case:
        //      Trace.LogReturn(ClassName, functionName, format)
        // Parameter:
        //      className:  the class name which invoke function
        //      functionName: the function name is used to exit
        //      format: log the return value, the format as Abcd....; {0}, {1}...
        //
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            // Check debug enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                try
                {
                    string arguments = "";

                    try
                    {
                        // A null format yields an empty argument list, giving "Class.Method()".
                        arguments = string.Format(argumentFormat ?? "", args);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }

                    // Invoke the function exit logging
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch { }
            }
        }

        //
        // Summary:
        //      Invoke the debug function
        // Parameter:
        //      format: indicate the format key word to connect content which to log, {0}, {1}... 
        //      args: indicate the content which need to log
        // Use case:
        //      Trace.LogDebug("Abcd......; {0}, {1}", PID, ProcessorCount);
        //
        internal static void LogDebug(string format, params object[] args)
        {
            // Check if the debug is enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Without arguments the text is logged as given, so literal braces in a plain
                // message do not throw; with arguments a mismatched format throws FormatException
                // to the caller.
                if (args.Length == 0)
                {
                    ModuleLogger.Debug(format);
                }
                else
                {
                    // Invoke the debug handler function
                    ModuleLogger.Debug(string.Format(format, args));
                }
            }
        }

        internal static void LogDebug(Exception ex)
        {
            // Check if the debug is enable or not
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        /// <summary>
        /// Hands the exception to ExceptionManager instead of the log; no level check is applied.
        /// </summary>
        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
        #endregion
    }
}
