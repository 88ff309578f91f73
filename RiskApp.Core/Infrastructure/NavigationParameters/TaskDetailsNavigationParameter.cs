/*
 * Navigation argument adding an assessment state to the inherited view mode.
 */
using RiskApp.Models.Enums;

namespace RiskApp.Core.Infrastructure.NavigationParameters
{
    public class TaskDetailsNavigationParameter : NavigationParameter
    {
        public AssessmentState AssessmentState { get; set; }
    }
}
