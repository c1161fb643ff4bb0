/*
 * Holds one recovered message for display: callers set the raw fields, and read-only properties
 * derive dates, sizes, a status badge, a preview and a hex dump from them. EnsureDefaultProperties
 * and EnsureDefaultHeaders build a MAPI-style property list and internet-style headers from the
 * current fields, each doing nothing when its target already has content, so repeat calls don't
 * duplicate. Both take snapshots, so later field changes don't reach what they built; HexView
 * likewise is built on first read and then cached.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace OstRecoveryTool.Models
{
    public class OstMessageModel
    {
        /// <summary>
        /// Each instance gets a fresh GUID written as 32 hex digits without hyphens, which also
        /// forms the Message-ID's local part.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString("N");
        public string Subject { get; set; } = "(No Subject)";
        public string From { get; set; } = string.Empty;
        public string To { get; set; } = string.Empty;
        public string Cc { get; set; } = string.Empty;
        public string Bcc { get; set; } = string.Empty;
        public DateTime? Date { get; set; }
        /// <summary>
        /// Without a date this shows Unknown, while the two dd-MM-yyyy forms below give an empty
        /// string.
        /// </summary>
        public string DateFormatted => Date?.ToString("yyyy-MM-dd HH:mm") ?? "Unknown";
        
        public string SentDateFormatted => Date?.ToString("dd-MM-yyyy HH:mm:ss") ?? string.Empty;
        public string ReceivedDateFormatted => Date?.ToString("dd-MM-yyyy HH:mm:ss") ?? string.Empty;

        public string BodyText { get; set; } = string.Empty;
        public string BodyHtml { get; set; } = string.Empty;
        public string RtfContent { get; set; } = string.Empty;
        public string MessageHeaders { get; set; } = string.Empty;
        public string MimeContent { get; set; } = string.Empty;
        public string FolderPath { get; set; } = string.Empty;
        public bool HasAttachments => Attachments.Count > 0;
        public int AttachmentCount => Attachments.Count;
        public ObservableCollection<OstAttachmentModel> Attachments { get; set; } = new();
        
        public long SizeBytes { get; set; }
        /// <summary>
        /// Integer division with a floor of 1: 500 bytes gives 1 and 2,560 bytes gives 2.
        /// </summary>
        public long SizeKb => Math.Max(1, SizeBytes / 1024);
        public string SizeFormatted => OstHeaderInfo.FormatBytes(SizeBytes);

        public bool IsCorruptOrSalvaged { get; set; } = false;
        public string StatusBadge => IsCorruptOrSalvaged ? "Salvaged" : "Recovered";
        public string StatusBadgeColor => IsCorruptOrSalvaged ? "#F59E0B" : "#10B981"; // Amber : Emerald
        
        public string OriginalFolder { get; set; } = "Inbox";
        public bool IsChecked { get; set; }
        
        public ObservableCollection<MapiPropertyModel> Properties { get; } = new();
        
        private string? _hexDump;
        public string HexView
        {
            get
            {
                if (_hexDump != null) return _hexDump;
                
                // Dumps the UTF-8 bytes of the body, or of the subject when the body is empty,
                // capped at 2,048 bytes, so at most 128 lines of 16 bytes.
                var sampleData = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(BodyText) ? Subject : BodyText);
                var sb = new StringBuilder();
                int length = Math.Min(sampleData.Length, 2048);
                for (int offset = 0; offset < length; offset += 16)
                {
                    // Each line holds an 8-digit hex offset, the bytes as two hex digits each with
                    // an extra gap after the eighth, then the character column between bars.
                    sb.AppendFormat("{0:X8}  ", offset);
                    for (int i = 0; i < 16; i++)
                    {
                        if (offset + i < length)
                        {
                            sb.AppendFormat("{0:X2} ", sampleData[offset + i]);
                        }
                        else
                        {
                            // Missing bytes on the last line are padded with three spaces so the
                            // bar lines up; 20 bytes give one full line and a line at 00000010
                            // with 4 bytes and 12 pads.
                            sb.Append("   ");
                        }
                        if (i == 7) sb.Append(" ");
                    }
                    sb.Append(" |");
                    for (int i = 0; i < 16; i++)
                    {
                        if (offset + i < length)
                        {
                            byte b = sampleData[offset + i];
                            // Only bytes 32 to 126 show as characters; everything else, including
                            // each byte of a multi-byte UTF-8 character, becomes a dot.
                            sb.Append((b >= 32 && b <= 126) ? (char)b : '.');
                        }
                    }
                    sb.AppendLine("|");
                }
                _hexDump = sb.ToString();
                return _hexDump;
            }
        }

        // Preview pane text representation
        public string BodyPreview
        {
            get
            {
                // Line breaks become spaces and the text is cut to 150 characters plus an
                // ellipsis, so at most 153.
                if (string.IsNullOrWhiteSpace(BodyText)) return "(No text preview available)";
                var clean = BodyText.Replace("\r\n", " ").Replace("\n", " ").Trim();
                return clean.Length > 150 ? clean.Substring(0, 150) + "..." : clean;
            }
        }

        public void EnsureDefaultProperties()
        {
            if (Properties.Count > 0) return;
            // Sender name and sender address both take From, and every value is stored as a
            // display string rather than typed data.
            Properties.Add(new MapiPropertyModel { Tag = "0x0037001F", PropertyName = "PR_SUBJECT_W", PropertyType = "PT_UNICODE", Value = Subject });
            Properties.Add(new MapiPropertyModel { Tag = "0x0C1A001F", PropertyName = "PR_SENDER_NAME_W", PropertyType = "PT_UNICODE", Value = From });
            Properties.Add(new MapiPropertyModel { Tag = "0x0C1F001F", PropertyName = "PR_SENDER_EMAIL_ADDRESS_W", PropertyType = "PT_UNICODE", Value = From });
            Properties.Add(new MapiPropertyModel { Tag = "0x0E04001F", PropertyName = "PR_DISPLAY_TO_W", PropertyType = "PT_UNICODE", Value = To });
            Properties.Add(new MapiPropertyModel { Tag = "0x0E03001F", PropertyName = "PR_DISPLAY_CC_W", PropertyType = "PT_UNICODE", Value = Cc });
            Properties.Add(new MapiPropertyModel { Tag = "0x0E060040", PropertyName = "PR_MESSAGE_DELIVERY_TIME", PropertyType = "PT_SYSTIME", Value = DateFormatted });
            // MSGFLAG_READ is 0x01 and MSGFLAG_HASATTACH is 0x10, so attachments give 0x00000011.
            Properties.Add(new MapiPropertyModel { Tag = "0x0E070003", PropertyName = "PR_MESSAGE_FLAGS", PropertyType = "PT_LONG", Value = HasAttachments ? "0x00000011 (MSGFLAG_READ | MSGFLAG_HASATTACH)" : "0x00000001 (MSGFLAG_READ)" });
            Properties.Add(new MapiPropertyModel { Tag = "0x0E080003", PropertyName = "PR_MESSAGE_SIZE", PropertyType = "PT_LONG", Value = $"{SizeBytes} bytes ({SizeKb} KB)" });
            Properties.Add(new MapiPropertyModel { Tag = "0x1000001F", PropertyName = "PR_BODY_W", PropertyType = "PT_UNICODE", Value = BodyPreview });
            Properties.Add(new MapiPropertyModel { Tag = "0x3FF10003", PropertyName = "PR_MESSAGE_LOCALE_ID", PropertyType = "PT_LONG", Value = "0x00000409 (English US)" });
        }

        public void EnsureDefaultHeaders()
        {
            // Non-blank headers leave both MessageHeaders and MimeContent as they are.
            if (!string.IsNullOrWhiteSpace(MessageHeaders)) return;
            var sb = new StringBuilder();
            // To is always written even when empty, Cc only when non-blank, and Bcc never.
            sb.AppendLine($"From: {From}");
            sb.AppendLine($"To: {To}");
            if (!string.IsNullOrWhiteSpace(Cc)) sb.AppendLine($"Cc: {Cc}");
            // A null Date leaves this field blank after "Date:"; else English day and month names
            // and the date's own zone offset as +hhmm.
            sb.AppendLine($"Date: {Date?.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture)}{Date?.ToString("zzz", CultureInfo.InvariantCulture).Replace(":", "")}");
            sb.AppendLine($"Subject: {Subject}");
            sb.AppendLine($"Message-ID: <{Id}@exchange.corp.local>");
            sb.AppendLine("MIME-Version: 1.0");
            sb.AppendLine("Content-Type: text/plain; charset=\"utf-8\"");
            sb.AppendLine("Content-Transfer-Encoding: 8bit");
            sb.AppendLine("X-Mailer: Microsoft Outlook 14.0");
            sb.AppendLine("X-MimeOLE: Produced By Microsoft MimeOLE V14.0");
            MessageHeaders = sb.ToString();
            // The headers already end with a line break, so one added break leaves one blank line
            // and then the body.
            MimeContent = MessageHeaders + "\r\n" + BodyText;
        }
    }
}
