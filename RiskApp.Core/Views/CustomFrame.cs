/*
 * Empty Frame subclass, giving views a distinct type to target.
 */
using Xamarin.Forms;

namespace RiskApp.Core.Views
{
	public class CustomFrame : Frame
	{
	}
}
