using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	/// <summary>
	/// Carries no members of its own; as a distinct type it is left alone by implicit Label styles.
	/// </summary>
	public class NotStylableLabel : Label
	{
	}
}
