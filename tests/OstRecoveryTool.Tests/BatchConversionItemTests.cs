using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class BatchConversionItemTests
{
    [Fact]
    public void StatusChangeRaisesStatusColourAndActiveOnlyWhenTheTextChanges()
    {
        var item = new BatchConversionItem();
        var raised = new List<string?>();
        item.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

        // StatusColor and IsActive are derived from Status, so one change raises all three in this
        // order.
        item.Status = "Converting...";
        Assert.Equal(new[] { "Status", "StatusColor", "IsActive" }, raised);
        Assert.True(item.IsActive);
        Assert.Equal("#0284C7", item.StatusColor);

        raised.Clear();
        // Setting the same text again must raise nothing; the equality check guards all three
        // notifications.
        item.Status = "Converting...";
        Assert.Empty(raised);
    }
}
