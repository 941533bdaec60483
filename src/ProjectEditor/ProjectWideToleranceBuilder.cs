/*
 * Binds front and back wide-tolerance views to a Project. Each side gets a
 * ProjectWideToleranceFactor adapter, wrapped in a WideToleranceModel and handed with its view to
 * a new WideTolerancePresenter. Both adapters share the one Project and differ only in which
 * factor field they read and write.
 */
using ATSIICore.WideTolerance;
using JobData;
using XRite.Utility;

namespace ProjectEditor
{
	public class ProjectWideToleranceBuilder
	{
        public virtual void Build(IWideToleranceView frontView, IWideToleranceView backView, Project jt)
        {
            IWideToleranceFactor toleranceFactorFront = new ProjectWideToleranceFactor(jt, true);
            IWideToleranceFactor toleranceFactorBack = new ProjectWideToleranceFactor(jt, false);

            new WideTolerancePresenter(frontView, new WideToleranceModel(toleranceFactorFront));
            new WideTolerancePresenter(backView, new WideToleranceModel(toleranceFactorBack));
        }
	}

	public class ProjectWideToleranceFactor :  IWideToleranceFactor
	{
		/// <summary>
		/// True selects dWideToleranceFactorFront and false selects dWideToleranceFactorBack, for
		/// both getting and setting.
		/// </summary>
		bool m_bIsFront;
        private Project m_jt;

        public ProjectWideToleranceFactor(Project jt, bool bIsFront)
		{
			m_jt = jt;
			m_bIsFront = bIsFront;
		}
        #region IWideToleranceFactor Members

        public void SetWideTolerance(double dFactor)
        {
            if (m_bIsFront == true)
                m_jt.dWideToleranceFactorFront = dFactor;
            else
                m_jt.dWideToleranceFactorBack = dFactor;
        }

        public double GetWideTolerance()
        {
            if (m_bIsFront == true)
                return m_jt.dWideToleranceFactorFront;
            else
			    return m_jt.dWideToleranceFactorBack;
        }

        #endregion
    }
}
