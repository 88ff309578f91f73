/*
 * Base navigation argument carrying the view mode a screen opens in.
 */
using RiskApp.Models.Enums;

namespace RiskApp.Core.Infrastructure.NavigationParameters
{
    public class NavigationParameter
    {
        public ViewMode Mode { get; set; }
    }
}
