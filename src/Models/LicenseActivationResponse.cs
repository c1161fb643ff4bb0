/*
 * Shapes the JSON reply to a license activation request: a success flag and message, plus optional
 * license and activation records. The JsonPropertyName attributes fix the wire names, which mix
 * snake_case (license_key, max_devices) and camelCase (productSlug, lastSeenAt). Each name must
 * match the reply's spelling exactly, or that member keeps its default.
 */
using System;
using System.Text.Json.Serialization;

namespace OstRecoveryTool.Models;

public class LicenseActivationResponse
{
    [JsonPropertyName("success")]
    public bool Success { get; set; }

    [JsonPropertyName("message")]
    public string Message { get; set; } = string.Empty;

    [JsonPropertyName("license")]
    public LicenseDetail? License { get; set; }

    [JsonPropertyName("activation")]
    public ActivationDetail? Activation { get; set; }
}

/// <summary>
/// Members declared nullable stay null when the reply omits them; the non-nullable strings fall
/// back to empty.
/// </summary>
public class LicenseDetail
{
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    [JsonPropertyName("license_key")]
    public string LicenseKey { get; set; } = string.Empty;

    [JsonPropertyName("license_name")]
    public string LicenseName { get; set; } = string.Empty;

    [JsonPropertyName("license_type")]
    public string LicenseType { get; set; } = string.Empty;

    [JsonPropertyName("productSlug")]
    public string? ProductSlug { get; set; }

    [JsonPropertyName("productTitle")]
    public string? ProductTitle { get; set; }

    [JsonPropertyName("product_id")]
    public string ProductId { get; set; } = string.Empty;

    [JsonPropertyName("customerEmail")]
    public string? CustomerEmail { get; set; }

    [JsonPropertyName("userId")]
    public int? UserId { get; set; }

    /// <summary>
    /// When max_devices or activation_count is absent, the default of 1 remains, because the
    /// deserializer only overwrites members present in the JSON.
    /// </summary>
    [JsonPropertyName("max_devices")]
    public int DeviceLimit { get; set; } = 1;

    [JsonPropertyName("activation_count")]
    public int ActivationCount { get; set; } = 1;

    [JsonPropertyName("status")]
    public string Status { get; set; } = string.Empty;

    [JsonPropertyName("validityDays")]
    public int? ValidityDays { get; set; }

    /// <summary>
    /// System.Text.Json expects ISO 8601 text for DateTime; any other format makes deserialization
    /// throw.
    /// </summary>
    [JsonPropertyName("issued_at")]
    public DateTime? IssuedAt { get; set; }

    [JsonPropertyName("expires_at")]
    public DateTime? ExpiresAt { get; set; }

    [JsonPropertyName("notes")]
    public string? Notes { get; set; }
}

/// <summary>
/// Only MacAddress defaults to empty rather than null among these device activation fields.
/// </summary>
public class ActivationDetail
{
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    [JsonPropertyName("licenseId")]
    public int? LicenseId { get; set; }

    [JsonPropertyName("deviceName")]
    public string? DeviceName { get; set; }

    [JsonPropertyName("macAddress")]
    public string MacAddress { get; set; } = string.Empty;

    [JsonPropertyName("ipAddress")]
    public string? IpAddress { get; set; }

    [JsonPropertyName("lastSeenAt")]
    public DateTime? LastSeenAt { get; set; }

    [JsonPropertyName("activatedAt")]
    public DateTime? ActivatedAt { get; set; }
}
