/*
 * Holds export options as plain values with defaults: junk items excluded, no split, no date
 * filter; split size and naming are free text, and both dates start null.
 */
using System;

namespace OstRecoveryTool.Dialogs
{
    public class AdvancedExportSettings
    {
        public bool SplitPst { get; set; }
        public string SplitSize { get; set; } = "5 GB";
        public string NamingConvention { get; set; } = "Subject + Date";
        public bool ExcludeJunkItems { get; set; } = true;
        public bool ApplyDateFilter { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public bool ExcludeDeletedItems { get; set; }
    }
}
