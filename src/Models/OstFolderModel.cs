/*
 * Bindable folder tree node that holds its subfolders and messages in observable collections.
 * IsChecked, IsExpanded and IsSelected raise change notifications only when their value actually
 * changes, while the item counts and the icon are computed on each read. Checking is a plain
 * two-state flag that SetCheckedRecursive pushes down the tree; nothing recomputes a parent from
 * its children.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OstRecoveryTool.Models;

public class OstFolderModel : INotifyPropertyChanged
{
    /// <summary>
    /// Every folder starts checked and expanded.
    /// </summary>
    private bool _isChecked = true;
    private bool _isExpanded = true;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string Name { get; set; } = string.Empty;
    public string FullPath { get; set; } = string.Empty;
    public string FolderType { get; set; } = "Mail"; // Mail, Contacts, Calendar, Tasks, Notes, Journal
    
    /// <summary>
    /// These setters raise no change notification, so views bound to the old collection are not
    /// told when a collection is replaced.
    /// </summary>
    public ObservableCollection<OstFolderModel> SubFolders { get; set; } = new();
    public ObservableCollection<OstMessageModel> Messages { get; set; } = new();

    /// <summary>
    /// Walks every descendant on each read. Example: a folder with 3 messages and one subfolder
    /// holding 5 reports 8. No notification is raised when messages change.
    /// </summary>
    public int ItemCount => Messages.Count + SubFolders.Sum(f => f.ItemCount);

    public int DirectItemCount => Messages.Count;
    public bool HasDirectItems => DirectItemCount > 0;

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (_isChecked != value)
            {
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            if (_isExpanded != value)
            {
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }
    }

    private bool _isSelected;
    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (_isSelected != value)
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }

    /// <summary>
    /// Recursively updates the IsChecked checkbox state for this folder and all its descendants.
    /// </summary>
    public void SetCheckedRecursive(bool checkState)
    {
        // Goes through the property setter, so each folder whose state actually changes raises its
        // own notification.
        IsChecked = checkState;
        foreach (var sub in SubFolders)
        {
            sub.SetCheckedRecursive(checkState);
        }
    }

    /// <summary>
    /// Chosen from the folder's name, not from FolderType, and matched case-insensitively;
    /// unrecognised names get the generic folder icon.
    /// </summary>
    public string Icon => Name.ToLowerInvariant() switch
    {
        "inbox" => "📥",
        "sent items" or "sent" => "📤",
        "drafts" => "📝",
        "trash" or "deleted items" => "🗑️",
        "junk email" or "spam" => "⚠️",
        "outbox" => "📦",
        "archive" => "🗄️",
        "contacts" => "👥",
        "calendar" => "📅",
        "tasks" => "✅",
        "notes" => "🗒️",
        "salvaged items" or "corrupt records" => "🩺",
        _ => "📁"
    };

    /// <summary>
    /// Shows only the direct message count, not the cumulative ItemCount.
    /// </summary>
    public override string ToString()
    {
        return $"{Name} ({Messages.Count})";
    }

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
