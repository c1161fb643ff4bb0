using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class FolderNodeItemTests
{
    private static FolderNodeItem Child(FolderNodeItem parent, string name)
    {
        // Paths end with a backslash, like the drive root "C:\\", so a child path is the parent
        // path plus the name.
        var child = new FolderNodeItem { Name = name, FullPath = parent.FullPath + name + "\\", Parent = parent };
        parent.Children.Add(child);
        return child;
    }

    [Fact]
    public void CheckingCascadesDownToLoadedChildrenAndUpToParents()
    {
        var root = new FolderNodeItem { NodeType = FolderNodeType.Drive, FullPath = "C:\\" };
        var docs = Child(root, "Docs");
        var mail = Child(docs, "Mail");
        var archive = Child(docs, "Archive");
        var music = Child(root, "Music");
        // Music holds only the placeholder that stands for children not yet loaded.
        music.AddDummyChild();

        root.IsChecked = true;
        Assert.True(docs.IsChecked);
        Assert.True(mail.IsChecked);
        Assert.True(music.IsChecked);
        // Checking cascades to real children but never to the placeholder.
        Assert.False(music.Children[0].IsChecked);

        // One unchecked child among checked siblings makes the parent and the grandparent
        // indeterminate (null).
        mail.IsChecked = false;
        Assert.Null(docs.IsChecked);
        Assert.Null(root.IsChecked);

        // Docs becomes false once all its children are unchecked, but the root stays null because
        // Music is still checked.
        archive.IsChecked = false;
        Assert.False(docs.IsChecked);
        Assert.Null(root.IsChecked);
    }

    [Fact]
    public void NodeWhoseOnlyChildIsThePlaceholderKeepsItsOwnState()
    {
        var node = new FolderNodeItem { FullPath = "C:\\Docs\\" };
        node.AddDummyChild();

        // A placeholder's state must not propagate upward, or an unloaded folder would look
        // checked.
        node.Children[0].IsChecked = true;

        Assert.False(node.IsChecked);
    }

    [Fact]
    public void ExpandingAsksForLoadingAndOpensOnlyAFolderIcon()
    {
        var folder = new FolderNodeItem { FullPath = "C:\\Docs\\" };
        FolderNodeItem? requested = null;
        folder.RequestExpand += n => requested = n;

        // Expanding passes the node itself, so the handler knows which folder's children to load.
        folder.IsExpanded = true;
        Assert.Same(folder, requested);
        Assert.Equal("IconFolderOpenYellow", folder.IconResourceKey);
        folder.IsExpanded = false;
        Assert.Equal("IconFolderYellow", folder.IconResourceKey);

        // A drive keeps the icon it was given; only folder icons switch between open and closed.
        var drive = new FolderNodeItem { NodeType = FolderNodeType.Drive, IconResourceKey = "IconDrive", IsExpanded = true };
        Assert.Equal("IconDrive", drive.IconResourceKey);
    }
}
