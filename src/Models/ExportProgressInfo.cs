/*
 * Carries a snapshot of export progress: items done against the total, a whole-number percentage,
 * the current folder (Inbox by default), the destination and a status message.
 */
namespace OstRecoveryTool.Models;

public class ExportProgressInfo
{
    public int ItemCount { get; set; }
    public int TotalItems { get; set; }
    public int ProgressPercent { get; set; }
    public string CurrentFolder { get; set; } = "Inbox";
    public string DestinationPath { get; set; } = string.Empty;
    public string StatusMessage { get; set; } = string.Empty;
}
