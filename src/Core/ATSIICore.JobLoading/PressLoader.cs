using PressInterface;
using PressLibrary.Data;

namespace ATSIICore.JobLoading
{
    /// <summary>
    /// Loads the press a job runs on from a press store.
    /// </summary>
    public class PressLoader
    {
        private readonly PressDataSource _pressDataSource;

        public PressLoader(PressDataSource pressDataSource)
        {
            _pressDataSource = pressDataSource;
        }

        public virtual Press LoadPress(string strPressName)
        {
            return _pressDataSource.LoadPress(strPressName);
        }
    }
}
