namespace RiskApp.Models.Enums
{
    /// <summary>
    /// Lifecycle of an assessment.
    /// </summary>
    public enum AssessmentState
    {
        /// <summary>
        /// This must stay the first member. A new AssessmentPO never sets State, so it starts at
        /// the enum default.
        /// </summary>
        Created,
        Canceled,
        Finished
    }
}
