/*
 * Persists a WPF window's size, position and maximized state as indented JSON in a per-user local
 * application data folder, and restores them at startup. ApplyWindowState clamps the saved bounds
 * to the current work area. It falls back to a centred default size when nothing usable is saved
 * or any step throws. Both directions swallow exceptions, so a missing or corrupt settings file
 * does not stop the window from opening.
 */
using System.IO;
using System.Text.Json;
using System.Windows;

namespace OstRecoveryTool.Services;

public static class WindowStateService
{
    private static readonly string SettingsDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OstRecoveryTool");
    private static readonly string SettingsFilePath = Path.Combine(SettingsDirectory, "window_state.json");

    public static void ApplyWindowState(Window window)
    {
        try
        {
            // Manual placement is needed for the Left and Top values set below to take effect,
            // instead of a WPF-computed startup position.
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            var state = Load();
            var workArea = SystemParameters.WorkArea;

            // Zero or negative sizes are handled as if nothing were saved.
            if (state != null && state.HasSavedBounds && state.Width > 0 && state.Height > 0)
            {
                double targetWidth = state.Width;
                double targetHeight = state.Height;
                
                // An oversized saved window shrinks to the work area minus a margin, but never
                // below 880 by 540. Example: a save 1920 wide on a work area 1366 wide becomes
                // 1346.
                if (targetWidth > workArea.Width)
                {
                    targetWidth = Math.Max(880, workArea.Width - 20);
                }
                if (targetHeight > workArea.Height)
                {
                    targetHeight = Math.Max(540, workArea.Height - 30);
                }

                window.Width = targetWidth;
                window.Height = targetHeight;

                double targetLeft = state.Left;
                double targetTop = state.Top;

                // A rough visibility test: the left edge must sit inside the work area with 100
                // units to spare on the right (60 below the top edge). If it fails, the window is
                // recentred on that axis.
                if (targetLeft < workArea.Left || targetLeft + 100 > workArea.Right)
                {
                    targetLeft = workArea.Left + Math.Max(0, (workArea.Width - targetWidth) / 2);
                }
                if (targetTop < workArea.Top || targetTop + 60 > workArea.Bottom)
                {
                    targetTop = workArea.Top + Math.Max(0, (workArea.Height - targetHeight) / 2);
                }

                window.Left = targetLeft;
                window.Top = targetTop;

                // The size and position are set before maximizing, so they become the bounds the
                // window restores to.
                if (state.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Maximized;
                }
            }
            else
            {
                ApplyFirstTimeDimensions(window, workArea);
            }
        }
        catch
        {
            // A failure at any point, even halfway through applying saved bounds, falls back to
            // the default layout.
            ApplyFirstTimeDimensions(window, SystemParameters.WorkArea);
        }
    }

    /// <summary>
    /// Aims for 75% of the work-area width, clamped to 880 to 1100, and 85% of its height, clamped
    /// to 540 to 660. It shrinks further to fit the margins, down to 800 by 500, then centres the
    /// window. Example: a 1920 by 1040 work area gives 1100 by 660, placed 410 and 190 from its
    /// origin.
    /// </summary>
    private static void ApplyFirstTimeDimensions(Window window, Rect workArea)
    {
        double targetWidth = Math.Min(1100, Math.Max(880, workArea.Width * 0.75));
        double targetHeight = Math.Min(660, Math.Max(540, workArea.Height * 0.85));

        if (targetWidth > workArea.Width - 20)
        {
            targetWidth = Math.Max(800, workArea.Width - 20);
        }
        if (targetHeight > workArea.Height - 30)
        {
            targetHeight = Math.Max(500, workArea.Height - 30);
        }

        window.Width = targetWidth;
        window.Height = targetHeight;
        window.Left = workArea.Left + Math.Max(0, (workArea.Width - targetWidth) / 2);
        window.Top = workArea.Top + Math.Max(0, (workArea.Height - targetHeight) / 2);
    }

    public static void SaveWindowState(Window window)
    {
        try
        {
            Directory.CreateDirectory(SettingsDirectory);

            var state = new WindowStateModel
            {
                WindowState = window.WindowState,
                HasSavedBounds = true
            };

            // RestoreBounds holds the normal size and position of a maximized window, so the next
            // start reopens at that size.
            if (window.WindowState == WindowState.Maximized)
            {
                var restoreBounds = window.RestoreBounds;
                if (!restoreBounds.IsEmpty && restoreBounds.Width > 0 && restoreBounds.Height > 0)
                {
                    state.Left = restoreBounds.Left;
                    state.Top = restoreBounds.Top;
                    state.Width = restoreBounds.Width;
                    state.Height = restoreBounds.Height;
                }
                else
                {
                    state.Width = window.ActualWidth;
                    state.Height = window.ActualHeight;
                    state.Left = window.Left;
                    state.Top = window.Top;
                }
            }
            else
            {
                state.Left = window.Left;
                state.Top = window.Top;
                // ActualWidth and ActualHeight are zero before layout, so the requested size is
                // saved in that case.
                state.Width = window.ActualWidth > 0 ? window.ActualWidth : window.Width;
                state.Height = window.ActualHeight > 0 ? window.ActualHeight : window.Height;
            }

            string json = JsonSerializer.Serialize(state, new JsonSerializerOptions { WriteIndented = true });
            File.WriteAllText(SettingsFilePath, json);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns null when the file is missing, unreadable or not valid JSON, and also when the file
    /// contains the JSON literal null; ApplyWindowState then uses the first-run layout.
    /// </summary>
    private static WindowStateModel? Load()
    {
        if (!File.Exists(SettingsFilePath))
        {
            return null;
        }

        try
        {
            string json = File.ReadAllText(SettingsFilePath);
            return JsonSerializer.Deserialize<WindowStateModel>(json);
        }
        catch
        {
            return null;
        }
    }
}
