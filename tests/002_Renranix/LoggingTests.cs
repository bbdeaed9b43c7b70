/*
 * Sends Unity's logger output into an in-memory list and checks what LoggerFactory loggers let
 * through. Each line is prefixed with a bracketed tag. A threshold drops lower log types, a muted
 * tag drops everything below Error, and a disabled logger drops all. Switching IsPlayMode makes a
 * logger that already exists read the edit-mode settings. The constructor and Dispose both reset
 * the two shared settings objects, so every test starts and ends at level Log with no muted tags.
 * The Player collection keeps xUnit from running these tests in parallel with the other tests that
 * share this static state.
 */
using System;
using System.Collections.Generic;
using Renranix;
using Renranix.Logging;
using UnityEngine;
using Xunit;

namespace Tests.Logging
{
    /// <summary>
    /// Records each call as one string, the log type and then the text, so a test can compare the
    /// whole output with a single Equal.
    /// </summary>
    public class CaptureHandler : ILogHandler
    {
        public readonly List<string> Lines = new List<string>();

        public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
        {
            Lines.Add(logType + " " + string.Format(format, args));
        }

        public void LogException(Exception exception, UnityEngine.Object context)
        {
            // Exceptions become "Exception" followed by their message, with no tag prefix.
            Lines.Add("Exception " + exception.Message);
        }
    }

    [Collection("Player")]
    public class LoggingTests : IDisposable
    {
        private readonly CaptureHandler capture = new CaptureHandler();

        public LoggingTests()
        {
            // The handler is installed after PlayerHost.Reset, and each test instance gets its own
            // empty capture list.
            PlayerHost.Reset();
            UnityEngine.Debug.unityLogger.logHandler = capture;
            // The SDK's start (run by other tests) leaves its own levels and muted tags in the shared settings.
            ResetSettings();
        }

        public void Dispose()
        {
            ResetSettings();
        }

        private static void ResetSettings()
        {
            foreach (var settings in new[] { LoggerFactory.PlayModeSettings, LoggerFactory.EditModeSettings })
            {
                // An empty tag array clears every muted tag.
                settings.ResetTagFilter(new LogTag[0]);
                settings.FilterLogType = LogType.Log;
                settings.LogEnabled = true;
            }
            // Tests that switch IsPlayMode off rely on this to make the play-mode settings active
            // again.
            LoggerFactory.IsPlayMode = true;
        }

        private void LogAll(ILogger logger)
        {
            logger.Log(LogTag.Net, "log");
            logger.LogWarning(LogTag.Net, "warning");
            logger.LogError(LogTag.Net, "error");
            // LogException takes no tag; the tests expect it to pass both the threshold and a
            // muted tag.
            logger.LogException(new Exception("exception"));
        }

        [Fact]
        public void FactoryLoggerPrefixesTag()
        {
            var logger = LoggerFactory.Get(typeof(LoggingTests));
            logger.Log(LogTag.Statistics, "hello");
            logger.Log(LogType.Log, "misc {0}");
            // The overload that takes only a LogType comes out under the Misc tag, and "{0}" stays
            // in the text unformatted.
            Assert.Equal(new[] { "Log [Renranix.Statistics]: hello", "Log [Renranix.Misc]: misc {0}" }, capture.Lines);
        }

        [Fact]
        public void NewLoggerKeepsConfiguredThreshold()
        {
            LoggerFactory.PlayModeSettings.FilterLogType = LogType.Warning;
            LogAll(LoggerFactory.Get());
            // Getting and using a new logger must leave the configured Warning threshold as it
            // was, so the setting is read again afterwards.
            Assert.Equal(LogType.Warning, LoggerFactory.PlayModeSettings.FilterLogType);
            Assert.Equal(new[] { "Warning [Renranix.Net]: warning", "Error [Renranix.Net]: error", "Exception exception" }, capture.Lines);
        }

        [Fact]
        public void MutedTagDropsAllButErrors()
        {
            LoggerFactory.PlayModeSettings.AddTagToFilter(LogTag.Net);
            LogAll(LoggerFactory.Get());
            // For the muted Net tag, the Log and Warning lines are dropped while the Error and the
            // exception still get through.
            Assert.Equal(new[] { "Error [Renranix.Net]: error", "Exception exception" }, capture.Lines);
        }

        [Fact]
        public void DisabledLoggingDropsEverything()
        {
            var logger = LoggerFactory.Get();
            // Disabling the logger instance drops every type, exceptions included.
            logger.logEnabled = false;
            LogAll(logger);
            Assert.Empty(capture.Lines);
        }

        [Fact]
        public void EditModeSwitchesToEditSettings()
        {
            var logger = LoggerFactory.Get();
            LoggerFactory.EditModeSettings.FilterLogType = LogType.Error;
            // The same logger reads whichever settings IsPlayMode selects at each call: the
            // edit-mode Error threshold drops "dropped", and the play-mode Log threshold keeps
            // "kept".
            LoggerFactory.IsPlayMode = false;
            logger.Log(LogTag.Net, "dropped");
            LoggerFactory.IsPlayMode = true;
            logger.Log(LogTag.Net, "kept");
            Assert.Equal(new[] { "Log [Renranix.Net]: kept" }, capture.Lines);
        }
    }
}
