/*
 * Holds one MAPI property for display, with its tag, name, type and value all kept as text.
 */
namespace OstRecoveryTool.Models;

public class MapiPropertyModel
{
    public string Tag { get; set; } = string.Empty;
    public string PropertyName { get; set; } = string.Empty;
    public string PropertyType { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}
