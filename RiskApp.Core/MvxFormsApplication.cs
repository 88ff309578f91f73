/*
 * MvvmCross Forms application that sets a new DRAVEVIOResources instance as its app-wide
 * Resources.
 */
using MvvmCross.Forms.Presenter.Core;
using RiskApp.Core.Infrastructure;

// ReSharper disable once CheckNamespace
namespace RiskApp.Core
{
    public class MvxFormsApplication : MvxFormsApp
    {
        public MvxFormsApplication()
        {
            Resources = new DRAVEVIOResources();
        }
    }
}
