using System.ComponentModel;
using System.Windows;
using OstRecoveryTool.Dialogs;
using OstRecoveryTool.Services;

namespace OstRecoveryTool
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The saved bounds are applied here, before the window is shown.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // Saved bounds go on after InitializeComponent, so they replace the XAML defaults and
            // are not replaced by them.
            WindowStateService.ApplyWindowState(this);
        }

        private void Window_Closing(object? sender, CancelEventArgs e)
        {
            // Saving in Closing, while the window still exists, records its final size and
            // position; the close is never cancelled here.
            WindowStateService.SaveWindowState(this);
        }

        private void AddFile_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new AddFileDialog { Owner = this };
            // ShowDialog returns bool?, and only an explicit true updates the summary, so a
            // cancelled dialog leaves the previous text.
            if (dlg.ShowDialog() == true)
            {
                TxtSelection.Text = $"File: {dlg.SelectedFilePath}\n"
                    + $"Advance Scan: {dlg.IsAdvanceScan}\n"
                    + $"Recover Deleted Items: {dlg.IsRecoverDeleted}\n"
                    + $"Remove Encryption: {dlg.IsRemoveEncryption}\n"
                    + $"Storage Folder: {dlg.StorageFolderPath}";
            }
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            new AboutDialog { Owner = this }.ShowDialog();
        }
    }
}
