/*
 * Lets the user pick one .ost file, either by browsing or by searching one or all ready drives,
 * and set scan options and a storage folder. The search walks drives on a worker thread and hands
 * each hit to the UI thread, which adds it to FoundFiles for the grid; picking a row copies its
 * path into the path box. The public properties read the controls live, so callers read them after
 * ShowDialog returns true, which only happens once the path names an existing file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace OstRecoveryTool.Dialogs
{
    public partial class AddFileDialog : Window
    {
        /// <summary>
        /// One grid row per search hit; plain properties with no change notification.
        /// </summary>
        public class FoundOstFile
        {
            public bool IsChecked { get; set; }
            public string FileName { get; set; } = string.Empty;
            public string FilePath { get; set; } = string.Empty;
            public double FileSizeMb { get; set; }
        }

        /// <summary>
        /// These read the controls at each access, with the text trimmed, rather than storing
        /// values.
        /// </summary>
        public string SelectedFilePath => TxtFilePath.Text.Trim();
        public bool IsAdvanceScan => ChkAdvanceScan.IsChecked == true;
        public bool IsRecoverDeleted => ChkRecoverDeleted.IsChecked == true;
        public bool IsRemoveEncryption => ChkRemoveEncryption.IsChecked == true;
        public string StorageFolderPath => TxtStorageFolder.Text.Trim();

        public ObservableCollection<FoundOstFile> FoundFiles { get; } = new();

        public AddFileDialog(string? initialPath = null)
        {
            InitializeComponent();
            DgFoundFiles.ItemsSource = FoundFiles;

            // A path that doesn't exist on disk is ignored, leaving the box empty.
            if (!string.IsNullOrWhiteSpace(initialPath) && File.Exists(initialPath))
            {
                TxtFilePath.Text = initialPath;
            }

            // Populate drives
            try
            {
                // Drives that aren't ready are left out; any failure is swallowed so the dialog
                // still opens without a drive list.
                var drives = DriveInfo.GetDrives()
                    .Where(d => d.IsReady)
                    .Select(d => d.Name)
                    .ToList();
                CmbDrives.ItemsSource = drives;
                if (drives.Count > 0) CmbDrives.SelectedIndex = 0;
            }
            catch { }

            // Default storage folder in LocalApplicationData
            var defaultStorage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OstRecoveryTool", "Storage");
            // The folder is only proposed here, not created.
            TxtStorageFolder.Text = defaultStorage;
        }

        private void Mode_Changed(object sender, RoutedEventArgs e)
        {
            // This handler can run while InitializeComponent is still building the window, before
            // the group boxes are assigned.
            if (GbSelectFile == null || GbSearchFile == null) return;
            bool selectFile = RbSelectFile.IsChecked == true;
            GbSelectFile.IsEnabled = selectFile;
            GbSearchFile.IsEnabled = !selectFile;
        }

        private void BrowseFile_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog
            {
                Title = "Select Outlook Offline Storage (.ost) File",
                Filter = "Outlook Offline Data Files (*.ost)|*.ost|All Files (*.*)|*.*",
                DefaultExt = ".ost",
                CheckFileExists = true
            };

            if (dlg.ShowDialog(this) == true)
            {
                TxtFilePath.Text = dlg.FileName;
            }
        }

        private async void SearchDrive_Click(object sender, RoutedEventArgs e)
        {
            FoundFiles.Clear();
            // With no drive selected, the search falls back to the C: root.
            var root = CmbDrives.SelectedItem?.ToString() ?? "C:\\";
            bool searchAll = RbAllDrives.IsChecked == true;

            var searchRoots = searchAll 
                ? DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.RootDirectory.FullName).ToList()
                : new List<string> { root };

            try
            {
                // The recursive walk runs off the UI thread, and each hit goes through
                // Dispatcher.Invoke because FoundFiles is bound to the grid and must change on the
                // UI thread.
                await Task.Run(() =>
                {
                    foreach (var drive in searchRoots)
                    {
                        // A failure on one drive ends that drive's search and moves on to the
                        // next; GetFiles returns only after a whole drive is walked, so that
                        // drive's rows appear together.
                        try
                        {
                            // Search every folder of each drive, hidden profile folders included, skipping
                            // the ones that cannot be read
                            foreach (var file in Directory.GetFiles(drive, "*.ost", new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = 0 }))
                            {
                                var fi = new FileInfo(file);
                                Dispatcher.Invoke(() =>
                                {
                                    // Only the first hit overall starts checked; the size divides
                                    // bytes by 1,048,576, so 3,145,728 bytes shows as 3.0.
                                    FoundFiles.Add(new FoundOstFile
                                    {
                                        IsChecked = FoundFiles.Count == 0,
                                        FileName = fi.Name,
                                        FilePath = fi.FullName,
                                        FileSizeMb = fi.Length / (1024.0 * 1024.0)
                                    });
                                });
                            }
                        }
                        catch { }
                    }
                });

                // After the await the code is back on the UI thread, so the first hit's path can
                // go straight into the path box.
                if (FoundFiles.Count > 0)
                {
                    TxtFilePath.Text = FoundFiles[0].FilePath;
                }
            }
            catch { }
        }

        private void DgFoundFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected row becomes the only checked file and supplies the chosen path.
            if (DgFoundFiles.SelectedItem is FoundOstFile f)
            {
                TxtFilePath.Text = f.FilePath;
                foreach (var file in FoundFiles)
                {
                    file.IsChecked = file == f;
                }
                // Refresh is needed because the rows don't notify the grid when IsChecked changes.
                DgFoundFiles.Items.Refresh();
            }
        }

        private void BrowseStorage_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFolderDialog
            {
                Title = "Select Storage Folder"
            };
            if (dlg.ShowDialog(this) == true)
            {
                TxtStorageFolder.Text = dlg.FolderName;
            }
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Only the file path is checked; the storage folder and options pass through as
            // entered.
            if (string.IsNullOrWhiteSpace(SelectedFilePath) || !File.Exists(SelectedFilePath))
            {
                MessageBox.Show(this, "Please select a valid Outlook .ost file first.", "File Required", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // A true DialogResult is what makes ShowDialog return true to the caller.
            DialogResult = true;
            Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
