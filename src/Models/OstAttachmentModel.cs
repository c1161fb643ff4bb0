/*
 * Describes one message attachment, deriving a readable size, a lower-cased extension and a
 * labelled icon category from the file name and byte count.
 */
using System.IO;

namespace OstRecoveryTool.Models;

public class OstAttachmentModel
{
    public string FileName { get; set; } = "attachment.dat";
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string SizeFormatted => OstHeaderInfo.FormatBytes(SizeBytes);
    /// <summary>
    /// Path.GetExtension keeps the leading dot and returns an empty string for names without one;
    /// such names fall through to the generic file label.
    /// </summary>
    public string Extension => Path.GetExtension(FileName).ToLowerInvariant();

    /// <summary>
    /// Optional binary payload representing the raw file contents.
    /// </summary>
    public byte[]? RawData { get; set; }

    public string IconKind
    {
        get
        {
            // Matches on the lower-cased extension, so "REPORT.PDF" gets the PDF label; .csv is
            // grouped with the spreadsheet types.
            return Extension switch
            {
                ".pdf" => "📄 PDF",
                ".doc" or ".docx" => "📝 Word",
                ".xls" or ".xlsx" or ".csv" => "📊 Excel",
                ".ppt" or ".pptx" => "📽️ PowerPoint",
                ".png" or ".jpg" or ".jpeg" or ".gif" or ".bmp" => "🖼️ Image",
                ".zip" or ".rar" or ".7z" or ".tar" or ".gz" => "📦 Archive",
                ".txt" or ".log" => "📜 Text",
                ".eml" or ".msg" => "✉️ Mail",
                _ => "📎 File"
            };
        }
    }
}
