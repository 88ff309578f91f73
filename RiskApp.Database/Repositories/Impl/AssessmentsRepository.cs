/*
 * Stores assessments through the generic storage, converting AssessmentPO to AssessmentDTO on the
 * way in and back on the way out. Every read loads all assessments with children, and deletions
 * pass recursive as true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RiskApp.Database.Converters;
using RiskApp.Database.Models;
using RiskApp.Database.Storage;
using RiskApp.Models.Models;

namespace RiskApp.Database.Repositories.Impl
{
    public class AssessmentsRepository : IAssessmentsRepository
    {
        private readonly IGenericStorage _genericStorage;

        public AssessmentsRepository (IGenericStorage genericStorage)
        {
            _genericStorage = genericStorage;
        }
        
        /// <summary>
        /// Loads every assessment, then returns the first whose Id matches, or null when none does.
        /// </summary>
        public async Task<AssessmentPO> Get (int id)
        {
            var assessments = await GetAll ();
            return assessments.ToList ().FirstOrDefault (a => a.Id == id);
        }

        /// <summary>
        /// Converts the model to its DTO and passes it, with children, to
        /// InsertOrReplaceWithChildrenAsync.
        /// </summary>
        public async Task Upsert (AssessmentPO assessment)
        {
            await _genericStorage.InsertOrReplaceWithChildrenAsync(AssessmentsConverter.ToDTO(assessment));
        }

        public async Task<IList<AssessmentPO>> GetAll ()
        {
            var assessments = await GetAllDto ();
            return assessments.Select (AssessmentsConverter.ToPO).ToList ();
        }

        private async Task<IList<AssessmentDTO>> GetAllDto()
        {
            return await _genericStorage.GetAllWithChildrenAsync<AssessmentDTO>();
        }

        /// <summary>
        /// Finds the assessment through Get, which scans all records, then deletes its DTO form
        /// recursively.
        /// </summary>
        public async Task Remove (int id)
        {
            var assessment = await Get(id);
            await _genericStorage.DeleteAsync(AssessmentsConverter.ToDTO(assessment), true);
        }
        
        /// <summary>
        /// Deletes the loaded DTOs directly, with no round trip through models.
        /// </summary>
        public async Task RemoveAll ()
        {
            var assessments = await GetAllDto();
            await _genericStorage.DeleteAllAsync(assessments, true);
        }
        
        public async Task RemoveAll (IEnumerable<AssessmentPO> assessments)
        {
            await _genericStorage.DeleteAllAsync(assessments.Select(AssessmentsConverter.ToDTO), true);
        }
    }
}
