/*
 * Reports alarms and events from across the application. Report first raises AlarmOccurred so
 * listeners can react, then stores the entry as a row in the EventLog table through a fresh
 * BemsEntities context. When a listener throws or the database write fails, the entry is written
 * to a tab-separated text file in a logs folder beside the executable, one file per day. Every
 * failure path is caught, so Report never throws back to its caller.
 */
using System;

namespace MelroLix
{
    public class AlarmOccurredEventArgs : EventArgs
    {
        public AlarmSource Source { get; }
        public AlarmLevel AlarmLevel { get; }
        public string Message { get; }

        public AlarmOccurredEventArgs(AlarmSource source, AlarmLevel alarmLevel, string message)
        {
            Source = source;
            AlarmLevel = alarmLevel;
            Message = message;
        }
    }

    public class AlarmManager
    {
        public event AlarmOccurredEventHandler AlarmOccurred;

        public AlarmManager()
        {
            
        }

        public void Report(object sender, AlarmSource source, AlarmLevel alarmLevel, string message)
        {
            try
            {
                // The null-conditional call lets reporting work with no subscribers. Handlers run
                // synchronously, so a handler that throws stops the remaining handlers for this
                // call, and its exception is recorded in the fallback file.
                AlarmOccurred?.Invoke(sender, new AlarmOccurredEventArgs(source, alarmLevel, message));
            }
            catch (Exception exception)
            {
                SaveFallbackLog(source, alarmLevel, message, exception);
            }

            // Runs whether or not a handler threw, so a handler failure gives both a fallback line
            // and a database row for the same alarm.
            SaveLog(source, alarmLevel, message);
        }

        /// <summary>
        /// Only Error and Warning have their own text. Every other level, such as Information,
        /// maps to the third text.
        /// </summary>
        public static string GetLevelText(AlarmLevel alarmLevel)
        {
            switch (alarmLevel)
            {
                case AlarmLevel.Error: return Translation.AlarmLevel1;
                case AlarmLevel.Warning: return Translation.AlarmLevel2;
                default: return Translation.AlarmLevel3;
            }
        }

        /// <summary>
        /// Unlisted sources fall back to the application name from settings rather than throwing.
        /// </summary>
        public static string SourceToString(AlarmSource source)
        {
            switch (source)
            {
                case AlarmSource.DatabaseCreate: return Translation.LogSource1;
                case AlarmSource.DatabaseBackup: return Translation.LogSource2;
                case AlarmSource.DatabaseClear: return Translation.LogSource3;
                case AlarmSource.DatabaseReset: return Translation.LogSource4;
                case AlarmSource.DatabaseError: return Translation.LogSource5;
                case AlarmSource.CanvasError: return Translation.LogSource6;
                case AlarmSource.CanvasSave: return Translation.LogSource7;
                case AlarmSource.CanvasLoad: return Translation.LogSource8;
                case AlarmSource.InputDataModify: return Translation.LogSource9;
                case AlarmSource.InputDataWarning: return Translation.LogSource10;
                case AlarmSource.DataExport: return Translation.LogSource11;
                case AlarmSource.SettingsSave: return Translation.LogSource12;
                case AlarmSource.SettingsLoad: return Translation.LogSource13;
                case AlarmSource.SettingsReset: return Translation.LogSource14;
                case AlarmSource.SettingsError: return Translation.LogSource15;
                case AlarmSource.DriverStart: return Translation.LogSource16;
                case AlarmSource.DriverStop: return Translation.LogSource17;
                case AlarmSource.DriverError: return Translation.LogSource18;
                case AlarmSource.MonitoringStart: return Translation.LogSource19;
                case AlarmSource.MonitoringStop: return Translation.LogSource20;
                case AlarmSource.MonitoringError: return Translation.LogSource21;
                case AlarmSource.RecordingStart: return Translation.LogSource22;
                case AlarmSource.RecordingStop: return Translation.LogSource23;
                case AlarmSource.RecordingError: return Translation.LogSource24;
                case AlarmSource.Application: return Translation.LogSource25;
                default: return Properties.Settings.Default.AppName;
            }
        }

        /// <summary>
        /// Opens and disposes its own context on each call, so it shares no tracked entities with
        /// other contexts. Any failure, from connecting to saving, sends the entry to the fallback
        /// file.
        /// </summary>
        private void SaveLog(AlarmSource source, AlarmLevel alarmLevel, string message)
        {
            try
            {
                using (var context = new BemsEntities(Helper.ConnectionString))
                {
                    context.EventLog.Add(new EventLog
                    {
                        Source = (int)source,
                        EventLevel = (int)alarmLevel,
                        Message = message,
                        EventTime = DateTime.Now,
                        CreateTime = DateTime.Now
                    });
                    context.SaveChanges();
                }
            }
            catch (Exception exception)
            {
                SaveFallbackLog(source, alarmLevel, message, exception);
            }
        }

        private void SaveFallbackLog(AlarmSource source, AlarmLevel alarmLevel, string message, Exception exception)
        {
            try
            {
                // Any IO failure here, such as missing write access to the application folder, is
                // dropped by the empty catch below, and the entry is lost.
                var logDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
                if (!System.IO.Directory.Exists(logDirectory))
                {
                    System.IO.Directory.CreateDirectory(logDirectory);
                }

                // The file name carries the local day in yyyyMMdd form, so entries on the same day
                // append to one file and a new file starts after midnight.
                var logPath = System.IO.Path.Combine(logDirectory, $"system-log-fallback-{DateTime.Now:yyyyMMdd}.log");
                // One line per entry, with these tab-separated fields: timestamp, source text,
                // level text, message, and the reason the normal path failed.
                var logMessage =
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{SafeSourceToString(source)}\t{SafeGetLevelText(alarmLevel)}\t{message}\tLog failed: {exception.Message}";
                System.IO.File.AppendAllText(logPath, logMessage + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used only by the fallback path, so a failing translation lookup still produces a line,
        /// with the enum name such as DatabaseError instead of translated text.
        /// </summary>
        private static string SafeSourceToString(AlarmSource source)
        {
            try
            {
                return SourceToString(source);
            }
            catch
            {
                return source.ToString();
            }
        }

        /// <summary>
        /// The same guard for the level text: if the lookup fails, the line carries the enum name,
        /// for example Warning.
        /// </summary>
        private static string SafeGetLevelText(AlarmLevel alarmLevel)
        {
            try
            {
                return GetLevelText(alarmLevel);
            }
            catch
            {
                return alarmLevel.ToString();
            }
        }
    }
}
