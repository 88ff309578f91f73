using Xamarin.Forms;

namespace RiskApp.Core.Views.WorkDetails
{
	/// <summary>
	/// Date shown as text that opens the platform date picker when tapped; its bindable Date is
	/// two-way by default, so a picked date goes back to the source.
	/// </summary>
	public class CustomDatePickerLabel : DatePicker
	{
	}
}
