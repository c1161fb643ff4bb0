using System.Globalization;
using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class OstMessageModelTests
{
    private static OstMessageModel Message() => new()
    {
        Subject = "Report",
        From = "ann@example.com",
        To = "bob@example.com",
        BodyText = "Line one\nLine two",
        SizeBytes = 2048,
        Date = new DateTime(2026, 12, 14, 9, 30, 0, DateTimeKind.Utc),
        Attachments = { new OstAttachmentModel { FileName = "report.PDF" } }
    };

    [Fact]
    public void MessageDetailsAreFilledFromTheMessage()
    {
        var message = Message();
        var culture = CultureInfo.CurrentCulture;
        // A German culture checks that the Date header ignores the current culture and keeps
        // English day and month names.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            message.EnsureDefaultHeaders();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        // Properties are built after the culture is restored, so only the headers are tested under
        // de-DE.
        message.EnsureDefaultProperties();

        // The UTC kind of the date gives the +0000 offset.
        Assert.Contains("Date: Mon, 14 Dec 2026 09:30:00 +0000", message.MessageHeaders);
        Assert.Contains("Subject: Report", message.MessageHeaders);
        // The body ends the MIME content unchanged, bare \n included.
        Assert.EndsWith("Line one\nLine two", message.MimeContent);
        Assert.Equal("Report", message.Properties[0].Value);
        // 2048 / 1024 = 2, shown both as raw bytes and in KB.
        Assert.Equal("2048 bytes (2 KB)", message.Properties.Single(p => p.PropertyName == "PR_MESSAGE_SIZE").Value);
        Assert.Equal("2 KB", message.SizeFormatted);
        Assert.Equal("Recovered", message.StatusBadge);
        // The extension is matched regardless of case: "report.PDF" gives PDF.
        Assert.Equal("📄 PDF", message.Attachments[0].IconKind);
    }

    [Fact]
    public void MimeContentHasExactlyOneBlankLineAndRecoveredHeadersStay()
    {
        var message = Message();
        message.EnsureDefaultHeaders();
        // CRLF is normalised so that one split works whichever line ending the headers use.
        var lines = message.MimeContent.Replace("\r\n", "\n").Split('\n');
        int blank = Array.IndexOf(lines, string.Empty);
        Assert.Equal("Line one", lines[blank + 1]);
        // Exactly one empty line separates the headers from the body, and the body itself has
        // none.
        Assert.Equal(1, lines.Count(l => l.Length == 0));

        // Headers and MIME content that already exist are kept as they are and not generated.
        var recovered = new OstMessageModel { MessageHeaders = "From: x\r\n", MimeContent = "raw" };
        recovered.EnsureDefaultHeaders();
        Assert.Equal("From: x\r\n", recovered.MessageHeaders);
        Assert.Equal("raw", recovered.MimeContent);
    }

    [Fact]
    public void DefaultPropertiesAreAddedOnceWithFlagsByAttachments()
    {
        var message = Message();
        message.EnsureDefaultProperties();
        // The second call adds nothing; 10 is the complete default set.
        message.EnsureDefaultProperties();
        Assert.Equal(10, message.Properties.Count);
        // 0x11 = MSGFLAG_READ (0x1) | MSGFLAG_HASATTACH (0x10); HASATTACH is set only when
        // attachments exist.
        Assert.Equal("0x00000011 (MSGFLAG_READ | MSGFLAG_HASATTACH)", message.Properties.Single(p => p.PropertyName == "PR_MESSAGE_FLAGS").Value);

        var plain = new OstMessageModel();
        plain.EnsureDefaultProperties();
        Assert.Equal("0x00000001 (MSGFLAG_READ)", plain.Properties.Single(p => p.PropertyName == "PR_MESSAGE_FLAGS").Value);
    }

    [Fact]
    public void HexViewRowHasOffsetTwoGroupsOfEightAndDottedAscii()
    {
        // The hex view dumps the body text at 16 bytes per row; 0A is the \n and is shown as a
        // dot.
        var firstRow = Message().HexView.Split(Environment.NewLine)[0];

        Assert.Equal("00000000  4C 69 6E 65 20 6F 6E 65  0A 4C 69 6E 65 20 74 77  |Line one.Line tw|", firstRow);
    }

    [Fact]
    public void BodyPreviewFlattensLineBreaksAndCutsAt150Characters()
    {
        // "a\r\nb" plus 148 x is 152 characters. CRLF becomes one space, giving 151, so the first
        // 150 ("a b" + 147 x) are kept and "..." is added.
        var message = new OstMessageModel { BodyText = "a\r\nb" + new string('x', 148) };

        Assert.Equal("a b" + new string('x', 147) + "...", message.BodyPreview);
    }
}
