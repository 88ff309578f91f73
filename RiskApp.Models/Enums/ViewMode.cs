/*
 * Defines six view modes, each pinned to an explicit integer from zero to five.
 */
namespace RiskApp.Models.Enums
{
	public enum ViewMode : int
	{
		New = 0,
		Edit = 1,
		ReadOnly = 2,
		Add = 3,
		Create = 4,
		View = 5
	}
}
