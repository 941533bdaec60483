namespace ATSIICore.Measurement
{
    /// <summary>
    /// The optics of the instrument a job is measured with; the template library only passes it
    /// on to the press program.
    /// </summary>
    public interface IInstrumentOpticsType
    {
    }
}
