namespace OstRecoveryTool.Models;

/// <summary>
/// The kind of a toast, which picks its icon and brushes.
/// </summary>
public enum ToastType
{
    Info,
    Success,
    Warning,
    Error
}
