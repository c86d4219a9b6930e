/*
 * Holds one stored alarm event and derives display text and a severity icon from its integer level
 * and source codes.
 */
namespace MelroLix
{
    using System;

    /// <summary>
    /// 경보 이벤트 로그
    /// </summary>
    public class EventLog
    {
        public long EventLogId { get; set; }
        public int Source { get; set; }
        public int EventLevel { get; set; }
        public string Message { get; set; }
        public DateTime EventTime { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// EventLevel is cast straight to AlarmLevel, so the stored number must match that enum's
        /// values.
        /// </summary>
        public string EventLevelText => AlarmManager.GetLevelText((AlarmLevel)this.EventLevel);
        public System.Drawing.Image EnergyLevelIcon { get => GetEventLevelIcon(); }

        /// <summary>
        /// AlarmSource.NotUse shows as "-" rather than as a name.
        /// </summary>
        public string SourceText => this.Source == (int)AlarmSource.NotUse ? "-" : AlarmManager.SourceToString((AlarmSource)this.Source);

        private System.Drawing.Image GetEventLevelIcon()
        {
            // Levels other than Information, Warning and Error fall back to the information icon.
            switch ((AlarmLevel)this.EventLevel)
            {
                case AlarmLevel.Information: return Properties.Resources.StatusInformation_16x;
                case AlarmLevel.Warning: return Properties.Resources.StatusWarning_16x;
                case AlarmLevel.Error: return Properties.Resources.StatusCriticalError_16x;
                default: return Properties.Resources.StatusInformation_16x;
            }
        }
    }
}
