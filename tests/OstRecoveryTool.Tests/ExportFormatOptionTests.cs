using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class ExportFormatOptionTests
{
    [Fact]
    public void TwelveFormatsWithOnlyTheDefaultExportFormatSelected()
    {
        var formats = ExportFormatOption.GetStandardFormats();

        Assert.Equal(12, formats.Count);
        // The single preselected format has to equal the ExportOptions default, so changing one
        // without the other fails here.
        Assert.Equal(new ExportOptions().SelectedFormat, Assert.Single(formats, f => f.IsSelected).Id);
    }
}
