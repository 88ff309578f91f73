/*
 * Converts a hazard between DTO and PO, recursing into its controls and proposed controls through
 * their converters. The category and the four risk ratings are stored as GUID strings. Reading
 * them back looks the category up through Hazards.GetHazard and the ratings in the RiskScoring
 * lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using RiskApp.Database.Models;
using RiskApp.Models.Models;
using RiskApp.Models.Models.Hazards;
using RiskApp.Models.Models.RiskFactor;
using SQLite.Net.Async;

namespace RiskApp.Database.Converters
{
    public static class HazardsConverter
    {
        public static HazardPO ToPO(this HazardDTO hazard)
        {
            return new HazardPO
            {
                Id = hazard.EntityId,
                Description = hazard.Description,
                Category = CreateCategoryPo(hazard),
                Consequence = hazard.Consequence,
                Controls = new ObservableCollection<ControlPO>(hazard.Controls.Select(ControlsConverter.ToPO).ToList()),
                ProposedControls = new ObservableCollection<ProposedControlPO>(hazard.ProposedControls.Select(ProposedControlsConverter.ToPO).ToList()),
                Severity = SeverityFromGuidString(hazard.SeverityGuid),
                Likelihood = LikelihoodFromGuidString(hazard.LikelihoodGuid),
                PostControlSeverity = SeverityFromGuidString(hazard.PostControlSeverityGuid),
                PostControlLikelihood = LikelihoodFromGuidString(hazard.PostControlLikelihoodGuid)
            };
        }

        public static HazardDTO ToDTO(this HazardPO hazard)
        {
            // Each rating writes null when unset, so an unrated hazard round-trips with null
            // ratings; Category has no such guard and must be set.
            return new HazardDTO
            {
                EntityId = hazard.Id,
                Description = hazard.Description,
                Consequence = hazard.Consequence,
                Controls = hazard.Controls.Select(ControlsConverter.ToDTO).ToList(),
                ProposedControls = hazard.ProposedControls.Select(ProposedControlsConverter.ToDTO).ToList(),
                Guid = hazard.Category.Id.ToString(),
                SeverityGuid = hazard.Severity?.GuidId.ToString(),
                LikelihoodGuid = hazard.Likelihood?.GuidId.ToString(),
                PostControlSeverityGuid = hazard.PostControlSeverity?.GuidId.ToString(),
                PostControlLikelihoodGuid = hazard.PostControlLikelihood?.GuidId.ToString()
            };
        }

        /// <summary>
        /// Resolves only the category; the Guid constructor throws on a null or malformed string,
        /// unlike the rating helpers, which accept null.
        /// </summary>
        public static Hazard CreateCategoryPo(this HazardDTO hazard)
        {
            return Hazards.GetHazard(new Guid(hazard.Guid));
        }

        /// <summary>
        /// A null string gives null; a GUID absent from RiskScoring.Severity also gives null
        /// through FirstOrDefault, while a non-null malformed string throws from Guid.Parse once it
        /// is compared.
        /// </summary>
        private static SeverityPO SeverityFromGuidString(string guid)
        {
            return guid == null ? null : RiskScoring.Severity.FirstOrDefault(s => s.GuidId == Guid.Parse(guid));
        }

        /// <summary>
        /// Follows the same rules as SeverityFromGuidString, against RiskScoring.Likelihood.
        /// </summary>
        private static LikelihoodPO LikelihoodFromGuidString(string guid)
        {
            return guid == null ? null : RiskScoring.Likelihood.FirstOrDefault(s => s.GuidId == Guid.Parse(guid));
        }
    }
}
