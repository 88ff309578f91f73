using RiskApp.Core.Infrastructure;
using Xamarin.Forms;

namespace RiskApp.Core.Pages
{
    public partial class WorkDetailsPage : BaseView
    {
    }
}
