namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// Shows a wide tolerance factor on its view and stores what the user enters there. It stays
    /// alive through its subscription to the view's event.
    /// </summary>
    public class WideTolerancePresenter
    {
        private readonly IWideToleranceView _view;
        private readonly WideToleranceModel _model;

        public WideTolerancePresenter(IWideToleranceView view, WideToleranceModel model)
        {
            _view = view;
            _model = model;
            _view.SetMinValue(_model.MinValue);
            _view.SetMaxValue(_model.MaxValue);
            _view.SetValue(_model.GetWideTolerance());
            _view.ValueUpdated += OnValueUpdated;
        }

        private void OnValueUpdated()
        {
            _model.SetWideTolerance(_view.GetValue());
        }
    }
}
