/*
 * Abstract MvvmCross presentation hint naming a view-model type; only subclasses can construct it.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace RiskApp.Core.Infrastructure.PresentationHints
{
    public abstract class BackToViewModelHint : MvxPresentationHint
    {
        public Type ViewModelType { get; set; }

        protected BackToViewModelHint()
        {
        }
    }
}
