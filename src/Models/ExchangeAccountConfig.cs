/*
 * Holds mail server connection settings, defaulting to an Office 365 host on port 993 with SSL and
 * a fixed target folder name.
 */
namespace OstRecoveryTool.Models;

public class ExchangeAccountConfig
{
    public bool IsOffice365 { get; set; } = true;
    public string ServerHost { get; set; } = "outlook.office365.com";
    public int Port { get; set; } = 993;
    public bool UseSsl { get; set; } = true;
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string TargetFolderName { get; set; } = "Migrated_OST_Data";
}
