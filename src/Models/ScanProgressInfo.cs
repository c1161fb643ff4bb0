/*
 * Plain holder for a scan's progress: counts, current action and folder, and a percent;
 * IsIndeterminate starts true, so no percent is implied until set.
 */
namespace OstRecoveryTool.Models
{
    public class ScanProgressInfo
    {
        public string CurrentAction { get; set; } = string.Empty;
        public string CurrentFolder { get; set; } = string.Empty;
        public int FoldersDiscovered { get; set; }
        public int MessagesRecovered { get; set; }
        public int SalvagedDamagedBlocks { get; set; }
        public double ProgressPercent { get; set; }
        public bool IsIndeterminate { get; set; } = true;
    }
}
