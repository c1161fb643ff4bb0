/*
 * Request body for license activation. System.Text.Json writes it under camelCase names; product
 * and app version have fixed defaults, while the key and MAC address must be filled in.
 */
using System.Text.Json.Serialization;

namespace OstRecoveryTool.Models;

public class LicenseActivationRequest
{
    [JsonPropertyName("licenseKey")]
    public string LicenseKey { get; set; } = string.Empty;

    [JsonPropertyName("product")]
    public string Product { get; set; } = "ost-to-pst-converter";

    [JsonPropertyName("macAddress")]
    public string MacAddress { get; set; } = string.Empty;

    [JsonPropertyName("appVersion")]
    public string AppVersion { get; set; } = "2.1.0";
}
