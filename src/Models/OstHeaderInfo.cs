/*
 * Holds what is read and assessed from an OST/PST file header: file identity and size, magic and
 * format checks, encoding flavour, encryption type, a 0 to 100 health score with a derived badge
 * color, and root B-tree addresses. Other models reuse FormatBytes to display sizes.
 */
namespace OstRecoveryTool.Models;

public class OstHeaderInfo
{
    public string FilePath { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public long FileSizeBytes { get; set; }
    public string FileSizeFormatted => FormatBytes(FileSizeBytes);

    public string Magic { get; set; } = string.Empty;
    public bool IsMagicValid { get; set; }

    public bool IsUnicode { get; set; }
    public ushort Version { get; set; }
    public string FormatDescription => IsUnicode 
        ? "Unicode (64-bit OST/PST - Outlook 2003+)" 
        : "ANSI (32-bit OST/PST - Legacy Outlook)";

    public string EncryptionType { get; set; } = "Unknown";

    public string HealthStatus { get; set; } = "Not Analyzed";
    public bool IsValidHeader { get; set; }

    /// <summary>
    /// Database health score from 0 to 100.
    /// </summary>
    public int HealthScore { get; set; }
    
    /// <summary>
    /// The thresholds are inclusive: 80 and above, 50 to 79, and below 50 each map to one color.
    /// </summary>
    public string HealthBadgeColor
    {
        get
        {
            if (HealthScore >= 80) return "#10B981"; // Emerald-500
            if (HealthScore >= 50) return "#F59E0B"; // Amber-500
            return "#EF4444"; // Red-500
        }
    }

    public string DiagnosticsDetails { get; set; } = string.Empty;

    public ulong RootNodeBTreeAddress { get; set; }
    public ulong RootBlockBTreeAddress { get; set; }

    /// <summary>
    /// Divides by 1024 until the value drops below 1024 or the largest suffix is reached, then
    /// prints up to two decimals. Example: 1536 becomes 1.5 after one division and shows as "1.5
    /// KB". Values beyond the TB range stay in TB, and negative input never enters the loop, so it
    /// prints in bytes.
    /// </summary>
    public static string FormatBytes(long bytes)
    {
        string[] Suffix = { "B", "KB", "MB", "GB", "TB" };
        int i = 0;
        double dblBytes = bytes;
        while (dblBytes >= 1024 && i < Suffix.Length - 1)
        {
            dblBytes /= 1024;
            i++;
        }
        return $"{dblBytes:0.##} {Suffix[i]}";
    }
}
