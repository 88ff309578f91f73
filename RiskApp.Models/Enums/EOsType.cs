/*
 * Lists three mobile platform values, pinned to the integer codes zero to two.
 */
namespace RiskApp.Models.Enums
{
	public enum EOsType : int
	{
		WinPhone = 0,
		Ios = 1,
		Droid = 2
	}
}
