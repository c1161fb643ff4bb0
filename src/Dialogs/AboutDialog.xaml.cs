/*
 * Code-behind for an informational window whose only behavior is closing itself when its close
 * button is clicked.
 */
using System.Windows;

namespace OstRecoveryTool.Dialogs
{
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
