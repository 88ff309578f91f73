/*
 * Passes an assessment id to a screen; -1 marks it unset.
 */
namespace RiskApp.Core.Infrastructure.NavigationParameters
{
    public class DatabaseNavigationParameter
    {
        public const int DefaultValue = -1;

        public int AssessmentId { get; set; } = DefaultValue;
    }
}
