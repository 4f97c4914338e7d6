using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Zentevik.GALNENIA.SpeechExec.Internal.SELogging;
using Zentevik.GALNENIA.SpeechExec.Internal;
using System.Runtime.CompilerServices;

namespace Zentevik.GALNENIA.SpeechExec
{
    /// <summary>
    ///     Library class that serves as a wrapper around the logging and tracing mechanism, that is used in the library.
    ///     Provides methods to simplify log entries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class Trace
    {
        private static ILog ModuleLogger = null;
        private static string m_sStartupInfo = "";

        /// <summary>
        /// The static constructor builds the startup banner once. Failures while building it are
        /// swallowed so that a logging problem cannot stop the type from loading. If it fails, the
        /// banner stays empty.
        /// </summary>
        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof (Trace).Assembly.GetName().Name);

            try
            {
                // Could return null when call it from unmanaged code.
                Assembly ea = Assembly.GetEntryAssembly();
                // With no entry assembly, the banner stays an empty string.
                if ( ea != null )
                {
                    AssemblyName ean = ea.GetName();
                    m_sStartupInfo = Environment.NewLine +
                                     "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-" + Environment.NewLine +
                                     "Entry assembly: " + ean.Name + Environment.NewLine +
                                     "File version  : " + ean.Version.ToString() +
                                     string.Format("{0}OS            : {1}, {2}", Environment.NewLine, Environment.OSVersion, OSFriendlyNameHelper.FriendlyName) +
                                     GetSensitiveInformation() +
                                     string.Format("{0}DPI scaling   : {1}%", Environment.NewLine, (int)(DpiHelper.GetScaleFactor(false) * 100)) + Environment.NewLine +
                                     "*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Always returns an empty string, so the banner never contains this section.
        /// </summary>
        private static string GetSensitiveInformation()
        {
            return "";
        }


        #region Information level tracing

        internal static void Log(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                // The banner is written once, on the first log call at any enabled level, before
                // that call's own message.
                innerLogStartupInfo();

                innerLogInfo(message);
            }
        }

        /// <summary>
        /// functionName is filled in by the compiler from the calling member, so callers normally
        /// leave it out.
        /// </summary>
        internal static void LogC(string message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                innerLogInfo(functionName + " - " + message);
            }
        }

        /// <summary>
        /// Returns the functionName with "return value: ", together with the given message.
        /// This is to be used in notifying about the ret value of a function.
        /// </summary>
        internal static void LogCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();

                innerLogInfo( string.Format( "{0} return value: {1}", functionName, message ) );
            }
        }
        /// <summary>
        /// Returns the functionName with "return value: ", together with the given message.
        /// This is to be used in notifying about the ret value of a function.
        /// </summary>
        internal static void LogDebugCWithReturnValuePrefix<T>(T message, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                innerLogDebug( string.Format( "{0} return value: {1}", functionName, message ) );
            }
        }

        /// <summary>
        /// The flag is set before writing, so the banner is attempted only once even if the write
        /// fails.
        /// </summary>
        private static void innerLogStartupInfo()
        {
            if ( StartupTimeLogFlag.AssemblyInfoHasBeenLogged )
            {
                return;
            }
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                // The banner is written at Fatal level so that it appears even when the configured
                // level filters out everything lower.
                ModuleLogger.Fatal(m_sStartupInfo);
            }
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
            if ( ModuleLogger != null )
            {
                ModuleLogger.Debug( message );
            }
        }
        #endregion


        #region Usage tracing
        internal static void LogUsage(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.UsageLog(message);
            }
        }
        #endregion

        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null)
            {
                return false;
            }
            else if (!ModuleLogger.IsInfoEnabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Tracing at warn level.
        /// </summary>
        /// <param name="message">The message to be logged.</param>
        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        #region Log Errors

        /// <summary>
        /// A null exception gives a placeholder message instead of throwing.
        /// </summary>
        internal static void LogErrorC( Exception exception, [CallerMemberName] string functionName = "" )
        {
            LogErrorC( exception?.Message ?? "<no error message provided>", exception, functionName );
        }

        internal static void LogErrorC(string message, Exception exception = null, [CallerMemberName] string functionName = "")
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(functionName + " - " + message);

                if ( exception != null )
                {
                    ModuleLogger.Error( ExceptionManager.ExceptionString( exception ) );
                }
            }
            else
            {
                Logger.LogError(message);
            }
        }

        internal static void LogError(string message, Exception exception = null)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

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

        /// <summary>
        ///     Tracing at error level.
        /// </summary>
        /// <param name="message">The message to be logged.</param>
        internal static void LogError(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();

                ModuleLogger.Error(message);
            }
            else
            {
                // warn about errors even if logging is not inited
                Logger.LogError(message);
            }
        }
        #endregion

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null)
            {
                return false;
            }
            else if (!ModuleLogger.IsErrorEnabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Tracing at error level.
        /// </summary>
        /// <param name="ex">The exception which parameters (StackTrace, Message) to be logged.</param>
        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                // warn about errors even if logging is not inited
                Logger.LogError(ex);
            }
        }

        /// <summary>
        ///     Method entry tracing including the values of parameters.
        /// </summary>
        /// <param name="ClassName">Name of class which method performs the tracing.</param>
        /// <param name="functionName">Name of the function that is to be traced.</param>
        /// <param name="argumentFormat">Format string for the parameters list in the debug traces.</param>
        /// <param name="args">List of parameters of the function.</param>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        internal static void LogEnter(string ClassName, string functionName, string argumentFormat, params object[] args)
        {
            // Arguments are formatted only when debug is enabled, so disabled tracing costs only
            // the level check.
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                string arguments = "";

                try
                {
                    // A format string that does not match its arguments is written to the console,
                    // and the entry is logged with empty parentheses.
                    arguments = string.Format(argumentFormat ?? "", args);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }


                // A failing logger call is swallowed so that tracing can never throw into the
                // traced method.
                try
                {
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same as LogEnter, but using the [CallerMemberName] attribute to retrieve the functionName. Not necessary to specify it anymore.
        /// </summary>
        /// <remarks> This method will use a string instead of an array of objects for the parameter information.
        /// This is due to an issue with the LogEnter function which doesn't kept formatting correctly.
        /// </remarks>
        internal static void LogEnterC(string loggedParameterInfo = "", string ClassName = "", [CallerMemberName] string functionName = "")
        {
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

        /// <summary>
        /// Method entry tracing
        /// </summary>
        /// <param name="ClassName">Name of class which method performs the tracing.</param>
        /// <param name="functionName">Name of the function that is to be traced.</param>
        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        /// <summary>
        ///     Method entry tracing of the calling method, whose class and name are taken from the call
        ///     stack, including the values of the given parameters.
        /// </summary>
        /// <param name="args">List of parameters of the function, may be empty.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogEnter(params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // As in the other LogEnter overloads, a failure here must never reach the caller.
                try
                {
                    MethodBase caller = new System.Diagnostics.StackFrame(1).GetMethod();
                    string className = (caller != null && caller.DeclaringType != null) ? caller.DeclaringType.Name : "";
                    ModuleLogger.Debug(className + "." + (caller != null ? caller.Name : "") + "(" + string.Join(", ", args ?? new object[0]) + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        ///     Method entry tracing including the values of parameters.
        /// </summary>
        /// <param name="ClassName">Name of class which method performs the tracing.</param>
        /// <param name="functionName">Name of the function that is to be traced.</param>
        /// <param name="argumentFormat">Format string for the parameters list in the debug traces.</param>
        /// <param name="args">List of parameters of the function.</param>
        internal static void LogReturn(string ClassName, string functionName, string argumentFormat = null, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // Full tracing
                try
                {
                    string arguments = "";

                    try
                    {
                        arguments = string.Format(argumentFormat ?? "", args);
                    }
                    catch ( Exception ex )
                    {
                        Console.WriteLine( ex.ToString() );
                    }

                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + arguments + ")");
                }
                catch // in case of a big exception, logging will not work. We should try continuing anyway.
                {
                }
            }
        }

        internal static void LogDebug(string format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();

                // With no arguments the format string is logged as it stands, so braces in it need
                // no escaping.
                if ((args != null) && (args.Length > 0))
                {
                    ModuleLogger.Debug(string.Format(format, args));
                }
                else
                {
                    ModuleLogger.Debug(format);
                }
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        internal static void PublishException(Exception exception)
        {
            ExceptionManager.Publish(exception);
        }
    }
}
