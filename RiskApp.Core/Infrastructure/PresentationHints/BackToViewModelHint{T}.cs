/*
 * Presentation hint that carries the view model type T to return to.
 */
using RiskApp.Core.Infrastructure;

namespace RiskApp.Core.Infrastructure.PresentationHints
{
    public class BackToViewModelHint<T> : BackToViewModelHint where T : BaseViewModel
    {
        public BackToViewModelHint()
        {
            ViewModelType = typeof(T);
        }
    }
}
