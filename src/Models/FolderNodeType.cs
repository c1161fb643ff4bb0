namespace OstRecoveryTool.Models;

/// <summary>
/// The kind of a folder-browser node: a drive at the tree's root, or a folder beneath it.
/// </summary>
public enum FolderNodeType
{
    Drive,
    Folder
}
