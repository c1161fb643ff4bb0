/*
 * Describes one toast message for binding: the creator sets title, text and type, and the type
 * alone selects the icon glyph and three brushes. Any type other than Success, Warning or Error
 * gets the info glyph and palette.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;

namespace OstRecoveryTool.Models
{
    public class ToastNotificationItem
    {
        /// <summary>
        /// Id and CreatedAt are fixed at construction, CreatedAt in local time.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public ToastType Type { get; set; } = ToastType.Info;
        public DateTime CreatedAt { get; } = DateTime.Now;
        /// <summary>
        /// Nothing here acts on the duration; it is only a value for whatever shows the toast.
        /// </summary>
        public int DurationSeconds { get; set; } = 8;

        public string IconText
        {
            get
            {
                return Type switch
                {
                    ToastType.Success => "✔",
                    ToastType.Warning => "⚠",
                    ToastType.Error => "✖",
                    _ => "ℹ"
                };
            }
        }

        public Brush BackgroundBrush
        {
            get
            {
                // Every read parses the color string and builds a new brush, so each binding
                // update gets a separate object.
                return Type switch
                {
                    ToastType.Success => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F0FDF4")),
                    ToastType.Warning => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFBEB")),
                    ToastType.Error => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FEF2F2")),
                    _ => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F0F9FF"))
                };
            }
        }

        public Brush BorderBrush
        {
            get
            {
                return Type switch
                {
                    ToastType.Success => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#86EFAC")),
                    ToastType.Warning => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FCD34D")),
                    ToastType.Error => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FCA5A5")),
                    _ => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7DD3FC"))
                };
            }
        }

        public Brush AccentBrush
        {
            get
            {
                return Type switch
                {
                    ToastType.Success => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#16A34A")),
                    ToastType.Warning => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#D97706")),
                    ToastType.Error => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DC2626")),
                    _ => new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0284C7"))
                };
            }
        }

        /// <summary>
        /// Null unless the owner assigns it, so a dismiss binding has nothing to run until then.
        /// </summary>
        public ICommand? DismissCommand { get; set; }
    }
}
