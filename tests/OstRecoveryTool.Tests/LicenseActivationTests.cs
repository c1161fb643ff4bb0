using System.Text.Json;
using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class LicenseActivationTests
{
    [Fact]
    public void MessagesUseTheServersJsonNames()
    {
        // The reply mixes snake_case (license_key, activation_count, expires_at) and camelCase
        // names, so each property needs its own JSON name.
        const string reply = """
            {"success":true,"message":"Activated",
             "license":{"license_key":"K-1","productSlug":"ost","customerEmail":"ann@example.com","activation_count":2,"expires_at":"2027-01-01T00:00:00Z"},
             "activation":{"licenseId":7,"macAddress":"00-11-22-33-44-55"}}
            """;

        var response = JsonSerializer.Deserialize<LicenseActivationResponse>(reply)!;

        Assert.True(response.Success);
        Assert.Equal("K-1", response.License!.LicenseKey);
        Assert.Equal("ost", response.License.ProductSlug);
        Assert.Equal("ann@example.com", response.License.CustomerEmail);
        Assert.Equal(2, response.License.ActivationCount);
        // device_limit is absent from the reply, so the value 1 comes from the property's default.
        Assert.Equal(1, response.License.DeviceLimit);
        // Only the date part is compared, not the time.
        Assert.Equal(new DateTime(2027, 1, 1), response.License.ExpiresAt!.Value.Date);
        Assert.Equal(7, response.Activation!.LicenseId);
        Assert.Equal("00-11-22-33-44-55", response.Activation.MacAddress);

        var request = JsonSerializer.Serialize(new LicenseActivationRequest { LicenseKey = "K-1" });
        // Requests serialize with camelCase names, and appVersion is filled in without being set.
        Assert.Contains("\"licenseKey\":\"K-1\"", request);
        Assert.Contains("\"appVersion\":\"2.1.0\"", request);
    }
}
