using System.Threading.Tasks;
using RiskApp.Models.Models;

namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Writes the report of an assessment and returns the path of the written file.
    /// </summary>
    public interface IExcel
    {
        Task<string> GenerateReport(AssessmentPO assessment);
    }
}
