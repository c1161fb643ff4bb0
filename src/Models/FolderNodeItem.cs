/*
 * Models one node of a lazily loaded folder tree with tri-state checkboxes. Expanding or selecting
 * a node raises RequestExpand or RequestSelect, so an owner can load children or react to the
 * selection. AddDummyChild installs a placeholder child with an empty FullPath, so the node looks
 * expandable before its children exist. Checking a node pushes the value down to its real
 * children, then asks the parent to recompute its own state, which becomes null for a mixed
 * selection. Both passes ignore children with an empty FullPath.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OstRecoveryTool.Models;

public class FolderNodeItem : INotifyPropertyChanged
{
    private string _name = string.Empty;
    private string _fullPath = string.Empty;
    private FolderNodeType _nodeType = FolderNodeType.Folder;
    private string _iconResourceKey = "IconFolderYellow";
    private string _iconColorHex = "#F59E0B";
    private bool _isExpanded;
    private bool _isSelected;
    /// <summary>
    /// Nullable so that a parent can show the indeterminate state; every node starts unchecked.
    /// </summary>
    private bool? _isChecked = false;
    private bool _isLoading;
    private bool _childrenLoaded;
    private int _ostCount;

    public event Action<FolderNodeItem>? RequestExpand;
    public event Action<FolderNodeItem>? RequestSelect;
    public event Action<FolderNodeItem>? RequestCheckChanged;

    public FolderNodeItem? Parent { get; set; }
    public ObservableCollection<FolderNodeItem> Children { get; } = new();

    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    public string FullPath
    {
        get => _fullPath;
        set
        {
            _fullPath = value;
            OnPropertyChanged(nameof(FullPath));
        }
    }

    public FolderNodeType NodeType
    {
        get => _nodeType;
        set
        {
            _nodeType = value;
            OnPropertyChanged(nameof(NodeType));
        }
    }

    /// <summary>
    /// Plain folders ignore the stored key and switch between the open and closed icons as
    /// IsExpanded changes, which is why the IsExpanded setter also announces this property. Other
    /// node types return whatever key was set.
    /// </summary>
    public string IconResourceKey
    {
        get
        {
            if (NodeType == FolderNodeType.Folder)
            {
                return IsExpanded ? "IconFolderOpenYellow" : "IconFolderYellow";
            }
            return _iconResourceKey;
        }
        set
        {
            _iconResourceKey = value;
            OnPropertyChanged(nameof(IconResourceKey));
        }
    }

    public string IconColorHex
    {
        get => _iconColorHex;
        set
        {
            _iconColorHex = value;
            OnPropertyChanged(nameof(IconColorHex));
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
                OnPropertyChanged(nameof(IconResourceKey));

                // Only expanding raises the request; collapsing raises nothing.
                if (_isExpanded)
                {
                    RequestExpand?.Invoke(this);
                }
            }
        }
    }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            if (_isSelected != value)
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                if (_isSelected)
                {
                    RequestSelect?.Invoke(this);
                }
            }
        }
    }

    /// <summary>
    /// Setting through the property both cascades to the children and updates the parent. Call
    /// SetIsChecked directly to limit the update to one direction.
    /// </summary>
    public bool? IsChecked
    {
        get => _isChecked;
        set
        {
            SetIsChecked(value, true, true);
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            _isLoading = value;
            OnPropertyChanged(nameof(IsLoading));
        }
    }

    public bool ChildrenLoaded
    {
        get => _childrenLoaded;
        set
        {
            _childrenLoaded = value;
            OnPropertyChanged(nameof(ChildrenLoaded));
        }
    }

    public int OstCount
    {
        get => _ostCount;
        set
        {
            _ostCount = value;
            OnPropertyChanged(nameof(OstCount));
            OnPropertyChanged(nameof(HasOstBadge));
        }
    }

    public bool HasOstBadge => _ostCount > 0;

    /// <summary>
    /// Replaces all children with a single placeholder. Its empty FullPath marks it as a dummy for
    /// the check logic, and the node is flagged as not yet loaded.
    /// </summary>
    public void AddDummyChild()
    {
        Children.Clear();
        Children.Add(new FolderNodeItem { Name = "Loading...", FullPath = string.Empty, Parent = this });
        ChildrenLoaded = false;
    }

    /// <summary>
    /// Returns early when the value is unchanged, which also ends the back-and-forth between child
    /// and parent updates. A null value is not pushed down. Children are updated with updateParent
    /// false, so the parent is not re-verified once per child. Example: checking a node with three
    /// loaded children sets all three to true, then the node's own parent recounts once.
    /// </summary>
    public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
    {
        if (_isChecked == value)
        {
            return;
        }

        _isChecked = value;
        OnPropertyChanged(nameof(IsChecked));

        if (updateChildren && _isChecked.HasValue)
        {
            foreach (var child in Children)
            {
                // Skip dummy placeholders
                if (!string.IsNullOrEmpty(child.FullPath))
                {
                    child.SetIsChecked(_isChecked, true, false);
                }
            }
        }

        if (updateParent && Parent != null)
        {
            Parent.VerifyCheckState();
        }

        // Raised for every node whose value actually changed, including each cascaded child and
        // each ancestor recomputed on the way up.
        RequestCheckChanged?.Invoke(this);
    }

    /// <summary>
    /// Counts only real children: all true gives true, all false gives false, and anything else
    /// gives null. Example: two children true and one false yields null. A child that is already
    /// null counts toward neither tally, so it also forces null. The result goes up through
    /// SetIsChecked with updateChildren false, so it never overwrites the children it was computed
    /// from.
    /// </summary>
    private void VerifyCheckState()
    {
        bool? state = null;
        int totalChildren = 0;
        int checkedCount = 0;
        int uncheckedCount = 0;

        foreach (var child in Children)
        {
            if (string.IsNullOrEmpty(child.FullPath))
            {
                continue; // Skip dummy items
            }

            totalChildren++;
            if (child.IsChecked == true)
            {
                checkedCount++;
            }
            else if (child.IsChecked == false)
            {
                uncheckedCount++;
            }
        }

        // A node whose only child is the loading placeholder also ends here.
        if (totalChildren == 0)
        {
            return; // No children, keep current parent check state unchanged
        }

        if (checkedCount == totalChildren)
        {
            state = true;
        }
        else if (uncheckedCount == totalChildren)
        {
            state = false;
        }
        else
        {
            state = null; // Mixed selection state
        }

        SetIsChecked(state, false, true);
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
