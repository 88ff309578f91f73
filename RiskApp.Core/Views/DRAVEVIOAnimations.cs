/*
 * Shrinks a view to 85% and back, 20 ms each way, swallowing any animation exception.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	public class DRAVEVIOAnimations
	{
		public virtual async Task Tap(View view)
		{
			try
			{
				await view.ScaleTo(0.85, 20, Easing.CubicOut);
				await view.ScaleTo(1, 20, Easing.CubicIn);
			}
			catch
			{
			}
		}
	}
}
