namespace RiskApp.Models.Enums
{
    /// <summary>
    /// Lifecycle of an assessment. Numeric values may be stored, so keep existing numbers
    /// unchanged when adding states.
    /// </summary>
    public enum AssessmentState : int
    {
        /// <summary>
        /// This must stay the first member. A new AssessmentPO never sets State, so it starts at
        /// the enum default.
        /// </summary>
        Created = 0,
        Canceled = 2,
        Finished = 3,
        Draft = 0,
        Sent = 1,
        New = Draft,
        NotSent = Draft
    }
}
