/*
 * Defines asynchronous reads, upserts and removals of assessments, by id or in bulk, working on
 * AssessmentPO models rather than storage types.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RiskApp.Models.Models;

namespace RiskApp.Database.Repositories
{
    public interface IAssessmentsRepository
    {
        Task<IList<AssessmentPO>> GetAll ();
        Task<AssessmentPO> Get (int id);

        Task Upsert (AssessmentPO assessment);

        Task Remove (int id);
        
        Task RemoveAll ();
        
        Task RemoveAll (IEnumerable<AssessmentPO> assessments);
    }
}
