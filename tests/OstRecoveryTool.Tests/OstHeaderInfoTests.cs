using System.Globalization;
using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class OstHeaderInfoTests
{
    [Fact]
    public void SizeHealthAndFormatAreShownAsText()
    {
        var culture = CultureInfo.CurrentCulture;
        // Invariant culture fixes the decimal separator, so "1.5 KB" cannot turn into "1,5 KB".
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            Assert.Equal("0 B", OstHeaderInfo.FormatBytes(0));
            // 1536 / 1024 = 1.5.
            Assert.Equal("1.5 KB", new OstHeaderInfo { FileSizeBytes = 1536 }.FileSizeFormatted);
        }
        finally
        {
            // Restoring the culture in finally keeps other tests unaffected even when an assertion
            // fails.
            CultureInfo.CurrentCulture = culture;
        }
        Assert.StartsWith("Unicode", new OstHeaderInfo { IsUnicode = true }.FormatDescription);
    }

    [Fact]
    public void HealthBadgeColourBandsMeetAtTheirEdges()
    {
        // Each band includes its lower edge: 80 and up, 50 to 79, below 50.
        Assert.Equal("#10B981", new OstHeaderInfo { HealthScore = 80 }.HealthBadgeColor);
        Assert.Equal("#F59E0B", new OstHeaderInfo { HealthScore = 79 }.HealthBadgeColor);
        Assert.Equal("#F59E0B", new OstHeaderInfo { HealthScore = 50 }.HealthBadgeColor);
        Assert.Equal("#EF4444", new OstHeaderInfo { HealthScore = 49 }.HealthBadgeColor);
    }
}
