/*
 * Code-behind for a Xamarin.Forms cell whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace RiskApp.Core.Views.RiskAssessment
{
	public partial class RiskAssessmentsCell : ViewCell
	{
		public RiskAssessmentsCell()
		{
			// Builds the cell's views from the paired XAML markup.
			InitializeComponent();
		}
	}
}
