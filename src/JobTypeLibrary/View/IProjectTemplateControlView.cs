/*
 * Contract for a project template editor view that raises events when the press selection changes
 * and when top or bottom inks or paper are to be chosen, and takes text, lists, visibility flags
 * and limits through setters. The top and bottom sides mirror each other with a colour bar
 * location, a selection, a maximum key and a wide tolerance view.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.WideTolerance;
using ProjectEditor;

namespace JobTypeLibrary.View
{
    public interface IProjectTemplateControlView
    {
        event Action<int> SelectedPressIndexChanged;
        event Action ChooseTopInks;
        event Action ChooseTopPaper;
        event Action ChooseBottomInks;
        event Action ChooseBottomPaper;

        /// <summary>
        /// Write-only members let the caller push values into the view but never read them back.
        /// </summary>
        string ProjectTemplateName { set; }

        string DensityStatus { set; }

        string IlluminantObserver { set; }

        void SetPressList(IList<string> presses);

        string SelectedPress { get; set; }

        int SelectedPressIndex { get; }

        bool XRGALogoVisible { set; }

        bool PantoneLiveLogoVisible { get; set; }

        bool PerfectingPressOptionsVisible { set; }

        EColorbarLocation TopColorBarLocation { get; set; }

        EColorbarLocation BottomColorBarLocation { get; set; }

        void SetAvailableColorBarList(IList<string> colorBars);

        string SelectedTopColorBar { get; set; }

        string SelectedBottomColorBar { get; set; }

        void SetTopColorBarMaxKey(int zoneCount);

        void SetBottomColorBarMaxKey(int zoneCount);

        IWideToleranceView TopWideToleranceView { get; }

        IWideToleranceView BottomWideToleranceView { get; }

        ProjectEditorController projectEditorController { get; set; }
    }
}
