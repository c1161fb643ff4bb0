/*
 * Reports an export's outcome: success flag, item and folder totals, produced files, an optional
 * error and summary text.
 */
namespace OstRecoveryTool.Models;

public class ExportSummaryResult
{
    public bool Success { get; set; }
    public int TotalExportedItems { get; set; }
    public int TotalFoldersExported { get; set; }
    public List<string> GeneratedFiles { get; } = new();
    public string? ErrorMessage { get; set; }
    public string OutputSummary { get; set; } = string.Empty;
}
