using System.Windows;

namespace OstRecoveryTool
{
    public partial class App : Application
    {
    }
}
