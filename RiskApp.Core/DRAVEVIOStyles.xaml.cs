/*
 * Backs a XAML resource dictionary, filling it when constructed.
 */
using Xamarin.Forms;

namespace RiskApp.Core
{
    public partial class DRAVEVIOResources : ResourceDictionary
    {
        public DRAVEVIOResources()
        {
            // Loads the entries declared in the paired XAML markup.
            InitializeComponent();
		}
	}
}
