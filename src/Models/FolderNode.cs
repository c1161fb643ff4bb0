using System.Collections.Generic;
using System.Linq;

namespace OstRecoveryTool.Models;

/// <summary>
/// Plain folder tree node without change notification. ToOstFolderModel turns it into the bindable
/// model.
/// </summary>
public class FolderNode
{
    public string Name { get; set; } = string.Empty;
    public string FullPath { get; set; } = string.Empty;
    public string FolderType { get; set; } = "Mail";
    public List<FolderNode> SubFolders { get; } = new();
    
    /// <summary>
    /// Messages mapped directly to this folder node.
    /// </summary>
    public List<OstMessageModel> Messages { get; } = new();
    
    /// <summary>
    /// Cumulative item count including nested subfolder contents.
    /// </summary>
    public int ItemCount => DirectItemCount + SubFolders.Sum(f => f.ItemCount);
    
    /// <summary>
    /// Count of messages directly within this folder node (excludes subfolders).
    /// </summary>
    public int DirectItemCount => Messages.Count;
    
    public bool HasDirectItems => DirectItemCount > 0;
    public bool IsExpanded { get; set; } = true;
    public bool IsSelected { get; set; }
    
    /// <summary>
    /// Checkbox state of this folder for selective export. Default is checked (true).
    /// </summary>
    public bool IsChecked { get; set; } = true;

    /// <summary>
    /// Retrieves the icon matching standard Outlook folder types.
    /// </summary>
    public string Icon => FolderType.ToLowerInvariant() switch
    {
        "inbox" => "📥",
        "sent" or "outbox" => "📤",
        "drafts" => "📝",
        "trash" or "deleted items" => "🗑️",
        "contacts" => "👥",
        "calendar" => "📅",
        "tasks" => "✅",
        "notes" => "🗒️",
        "store" => "💾",
        "root" => "🗄️",
        _ => "📁"
    };

    /// <summary>
    /// Converts this folder node back into an OstFolderModel structure.
    /// </summary>
    public OstFolderModel ToOstFolderModel()
    {
        // Messages are added by reference, so the node and the new model share the same message
        // objects.
        var model = new OstFolderModel
        {
            Name = Name,
            FullPath = FullPath,
            FolderType = FolderType,
            IsExpanded = IsExpanded,
            IsSelected = IsSelected,
            IsChecked = IsChecked
        };
        
        foreach (var msg in Messages)
        {
            model.Messages.Add(msg);
        }
        
        foreach (var subNode in SubFolders)
        {
            model.SubFolders.Add(subNode.ToOstFolderModel());
        }
        
        return model;
    }
}
