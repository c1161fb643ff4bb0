using OstRecoveryTool.Models;
using Xunit;

namespace OstRecoveryTool.Tests;

public class FolderNodeTests
{
    [Fact]
    public void ToOstFolderModelCarriesTheTreeMessagesAndCounts()
    {
        var inboxMessage = new OstMessageModel { Subject = "Hello" };
        var root = new FolderNode { Name = "Root", FolderType = "Root" };
        var inbox = new FolderNode { Name = "Inbox", FolderType = "Inbox" };
        var projects = new FolderNode { Name = "Projects" };
        inbox.Messages.Add(inboxMessage);
        projects.Messages.Add(new OstMessageModel());
        projects.Messages.Add(new OstMessageModel());
        inbox.SubFolders.Add(projects);
        root.SubFolders.Add(inbox);

        var model = root.ToOstFolderModel();

        // The root's subfolders map to model.SubFolders, one level per level, with no extra
        // wrapper node.
        var inboxModel = Assert.Single(model.SubFolders);
        Assert.Equal("Inbox", inboxModel.Name);
        // Messages are carried by reference, not copied.
        Assert.Same(inboxMessage, Assert.Single(inboxModel.Messages));
        Assert.Equal("Projects", Assert.Single(inboxModel.SubFolders).Name);
        // ItemCount counts every descendant: Inbox 1 + Projects 2 = 3. The root has no messages of
        // its own, so its DirectItemCount is 0.
        Assert.Equal(3, model.ItemCount);
        Assert.Equal(0, model.DirectItemCount);
        Assert.Equal(3, inboxModel.ItemCount);
        Assert.Equal(1, inboxModel.DirectItemCount);
        Assert.Equal("📥", inboxModel.Icon);
        Assert.Equal("🗄️", root.Icon);
    }

    [Fact]
    public void SetCheckedRecursiveReachesEveryLevel()
    {
        var root = new OstFolderModel { Name = "Root" };
        var inbox = new OstFolderModel { Name = "Inbox" };
        var projects = new OstFolderModel { Name = "Projects" };
        inbox.SubFolders.Add(projects);
        root.SubFolders.Add(inbox);

        // The flag must reach grandchildren as well as direct subfolders.
        root.SetCheckedRecursive(false);

        Assert.False(root.IsChecked);
        Assert.False(inbox.IsChecked);
        Assert.False(projects.IsChecked);
    }
}
