/*
 * Tracks one OST file in a batch conversion queue as a bindable item: source and output paths, a
 * readable file size, and a status string that drives the derived IsActive and StatusColor values.
 * Status, Progress, ConvertedCount and ErrorMessage raise change notifications through the base
 * SetProperty, so a bound view follows the conversion as it runs.
 */
using System.IO;
using OstRecoveryTool.ViewModels;

namespace OstRecoveryTool.Models;

public class BatchConversionItem : ViewModelBase
{
    private string _status = "Queued";
    private double _progress;
    private int _convertedCount;
    private string _errorMessage = string.Empty;

    public string SourceOstPath { get; set; } = string.Empty;
    public string OutputPstPath { get; set; } = string.Empty;
    
    public string FileName => Path.GetFileName(SourceOstPath);
    public long FileSizeBytes { get; set; }
    public string FileSizeFormatted => OstHeaderInfo.FormatBytes(FileSizeBytes);

    public string Status
    {
        get => _status;
        set
        {
            // SetProperty returns true only on a real change, so the two dependent properties are
            // re-announced only then; without these calls, bound views would keep stale IsActive
            // and StatusColor values.
            if (SetProperty(ref _status, value))
            {
                OnPropertyChanged(nameof(StatusColor));
                OnPropertyChanged(nameof(IsActive));
            }
        }
    }

    public double Progress
    {
        get => _progress;
        set => SetProperty(ref _progress, value);
    }

    public int ConvertedCount
    {
        get => _convertedCount;
        set => SetProperty(ref _convertedCount, value);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetProperty(ref _errorMessage, value);
    }

    /// <summary>
    /// Compares against the exact literal, so any other wording of the in-progress status reads as
    /// inactive.
    /// </summary>
    public bool IsActive => Status == "Converting...";

    public string StatusColor => Status switch
    {
        "Completed" => "#10B981",
        "Converting..." => "#0284C7",
        "Failed" => "#EF4444",
        _ => "#64748B"
    };
}
