/*
 * Describes one export format the user can pick, and supplies the fixed catalogue of twelve
 * formats with their display names, descriptions and file extensions.
 */
namespace OstRecoveryTool.Models;

public class ExportFormatOption
{
    public string Id { get; set; } = string.Empty;       // e.g. "PST", "PDF", "MBOX"
    public string Name { get; set; } = string.Empty;     // Display name
    public string Description { get; set; } = string.Empty;
    public string Extension { get; set; } = string.Empty; // e.g. ".pst"
    public bool IsSelected { get; set; }

    /// <summary>
    /// Builds a new list on every call, so one caller toggling IsSelected never changes another
    /// caller's copy. PST is the only entry preselected, which makes it the default choice. In
    /// every entry Id equals Name, and each Extension includes the leading dot.
    /// </summary>
    public static List<ExportFormatOption> GetStandardFormats()
    {
        return new List<ExportFormatOption>
        {
            new() { Id = "PST", Name = "PST", Description = "Export as Microsoft Outlook (.pst) file", Extension = ".pst", IsSelected = true },
            new() { Id = "PDF", Name = "PDF", Description = "Export as .pdf file", Extension = ".pdf" },
            new() { Id = "MBOX", Name = "MBOX", Description = "Export as MBOX", Extension = ".mbox" },
            new() { Id = "MSG", Name = "MSG", Description = "Export as Mail Message(.msg) file", Extension = ".msg" },
            new() { Id = "EML", Name = "EML", Description = "RFC822 (.eml) file.(Applicable only for mail)", Extension = ".eml" },
            new() { Id = "EMLX", Name = "EMLX", Description = "RFC822 (.emlx) file.(Applicable only for mail)", Extension = ".emlx" },
            new() { Id = "vCard", Name = "vCard", Description = "Export into vCard(.vcf) format", Extension = ".vcf" },
            new() { Id = "CSV", Name = "CSV", Description = "Export as Microsoft Comma Separated(.csv) files", Extension = ".csv" },
            new() { Id = "Document", Name = "Document", Description = "Export as Document (.doc) file", Extension = ".doc" },
            new() { Id = "HTML", Name = "HTML", Description = "Export as HTML (.html) file", Extension = ".html" },
            new() { Id = "TXT", Name = "TXT", Description = "Export as Plain Text (.txt) file", Extension = ".txt" },
            new() { Id = "JSON", Name = "JSON", Description = "Export as JSON (.json) format", Extension = ".json" }
        };
    }
}
