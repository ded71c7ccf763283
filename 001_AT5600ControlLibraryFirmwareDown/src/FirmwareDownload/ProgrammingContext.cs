using AT5600ControlLibrary.Communications;
using System;
using System.Collections.Generic;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// The state of a firmware download: the connection, what is being done, how far it has got, and which sections are
/// finished. Reusing a context for another run resumes it: finished sections are skipped.
/// </summary>
public sealed class ProgrammingContext
{
    private readonly HashSet<string> _completedSections = [];
    private int _currentSection, _lineCount = 1, _currentLine;

    /// <summary>
    /// Raised whenever the section, subsection, line or description changes; the sender is this context.
    /// </summary>
    public event EventHandler OnProgressChanged;
    /// <summary>
    /// Raised when the download stopped with an error.
    /// </summary>
    public event EventHandler<Exception> OnError;
    /// <summary>
    /// Raised when the download completed.
    /// </summary>
    public event EventHandler OnCompleted;

    /// <summary>
    /// The connection to the device that is programmed.
    /// </summary>
    public IATConnection Connection { get; set; }
    /// <summary>
    /// The name of the section being worked on.
    /// </summary>
    public string SectionName { get; private set; } = "";
    /// <summary>
    /// What is being done now.
    /// </summary>
    public string ActionDescription { get; private set; } = "";
    public int SectionCount { get; private set; }
    public int SubsectionCount { get; private set; } = 1;
    public int CurrentSubsection { get; private set; }

    /// <summary>
    /// The part of the whole download that is done, from 0 to 1.
    /// </summary>
    public double OverallPercentage
    {
        get
        {
            double section = (CurrentSubsection + (double)_currentLine / Math.Max(1, _lineCount)) / Math.Max(1, SubsectionCount);
            return Math.Min(1, (_currentSection + Math.Min(1, section)) / Math.Max(1, SectionCount));
        }
    }

    public void SetSectionCount(int sectionCount) => SectionCount = sectionCount;

    public bool IsSectionCompleted(string name) => _completedSections.Contains(name);

    public void SetSectionCompleted(string name) => _completedSections.Add(name);

    /// <summary>
    /// Starts section <paramref name="currentSection"/> (counted from 0) of <see cref="SectionCount"/>.
    /// </summary>
    public void UpdateSection(string actionDescription, string sectionName, int currentSection = 0, int subsectionCount = 1, int currentSubsection = 0, int lineCount = 1, int currentLine = 0)
    {
        SectionName = sectionName;
        _currentSection = currentSection;
        UpdateSubsection(actionDescription, subsectionCount, currentSubsection, lineCount, currentLine);
    }

    /// <summary>
    /// Moves to subsection <paramref name="currentSubsection"/> (counted from 0, so equal to the count when all are done)
    /// of the current section.
    /// </summary>
    public void UpdateSubsection(string actionDescription, int subsectionCount = 1, int currentSubsection = 0, int lineCount = 1, int currentLine = 0)
    {
        SubsectionCount = subsectionCount;
        CurrentSubsection = currentSubsection;
        UpdateSubsectionLine(actionDescription, lineCount, currentLine);
    }

    /// <summary>
    /// Moves to step <paramref name="currentLine"/> of <paramref name="lineCount"/> within the current subsection.
    /// </summary>
    public void UpdateSubsectionLine(string actionDescription, int lineCount, int currentLine)
    {
        ActionDescription = actionDescription;
        _lineCount = lineCount;
        _currentLine = currentLine;
        OnProgressChanged?.Invoke(this, EventArgs.Empty);
    }

    public void RaiseOnCompleted() => OnCompleted?.Invoke(this, EventArgs.Empty);

    public void RaiseOnError(Exception error) => OnError?.Invoke(this, error);
}
