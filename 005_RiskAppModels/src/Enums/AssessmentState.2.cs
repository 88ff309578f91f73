namespace RiskApp.Models.Enums
{
	/// <summary>
	/// Numeric values may be stored, so keep existing numbers unchanged when adding states.
	/// </summary>
	public enum AssessmentState : int
	{
		Draft = 0,
		Sent = 1
	}
}
