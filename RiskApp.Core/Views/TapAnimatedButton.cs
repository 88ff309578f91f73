using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	/// <summary>
	/// Button that runs its Command once per tap and then plays the tap pulse.
	/// </summary>
	public class TapAnimatedButton : Button
	{
		public TapAnimatedButton()
		{
			var animations = new DRAVEVIOAnimations();
			Clicked += async (sender, args) => await animations.Tap(this);
		}
	}
}
