namespace OstRecoveryTool.Models;

/// <summary>
/// Settings chosen by the user for a single export run.
/// </summary>
public class ExportOptions
{
    /// <summary>
    /// Holds an ExportFormatOption Id, such as "PST" or "MBOX".
    /// </summary>
    public string SelectedFormat { get; set; } = "PST";
    public string DestinationPath { get; set; } = string.Empty;
    
    /// <summary>
    /// Whether to maintain the hierarchical folder structure (subfolders, parent folders) 
    /// or export all messages into a single level.
    /// </summary>
    public bool MaintainFolderHierarchy { get; set; } = true;
    
    /// <summary>
    /// Whether to exclude default Outlook system folders.
    /// </summary>
    public bool IgnoreSystemFolders { get; set; } = true;
    
    /// <summary>
    /// Whether to skip empty Outlook folders during export and avoid creating empty subfolders.
    /// </summary>
    public bool DontExportEmptyFolders { get; set; }
}
