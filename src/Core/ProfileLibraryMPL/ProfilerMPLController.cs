using System.Windows.Forms;
using GenericGUI;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Opens the profiling window of a template over its profiling model and writes the model's
    /// choices back into the template.
    /// </summary>
    public class ProfilerMPLController
    {
        private readonly IProfilingModel _model;
        private readonly ProfilingViewer _viewer;
        private readonly Shower _shower;

        public ProfilerMPLController(IProfilingModel model, ProfilingViewer viewer, Shower shower)
        {
            _model = model;
            _viewer = viewer;
            _shower = shower;
        }

        /// <summary>
        /// Shows the profiling targets with the model's target selected, and on OK makes the
        /// user's choice (null for "(None)") the model's target. The window needs only the model,
        /// not the template's id.
        /// </summary>
        public void InitProfileWindow(int projectId)
        {
            _viewer.SetProfilingTargets(_model.GetProfilingTargetsArray(), _model.ProfilingTarget);
            if (_shower.PopupDialogAndBlock(_viewer) == DialogResult.OK)
            {
                _model.ProfilingTarget = _viewer.SelectedProfilingTarget;
            }
        }

        /// <summary>
        /// Writes the model's target id into the template.
        /// </summary>
        public void SyncProfilingTargetID(Project project)
        {
            _model.SyncJobWithTargetID(project);
        }

        /// <summary>
        /// Writes the model's environment id into the template.
        /// </summary>
        public void SyncProfilingEnvironment(Project project)
        {
            _model.SyncJobWithEnvironment(project);
        }

        /// <summary>
        /// Writes the model's options id into the template.
        /// </summary>
        public void SyncProfilingOptions(Project project)
        {
            _model.SyncJobWithOptions(project);
        }
    }
}
