/*
 * Builds two fixed five-entry option lists, one for likelihood and one for severity. Each entry
 * has a fixed GuidId, a localized description and a Multiplier from 1 to 5, in ascending order.
 */
using System;
using System.Collections.Generic;
using RiskApp.Localization;

namespace RiskApp.Models.Models.RiskFactor
{
    public static class RiskScoring
    {
        /// <summary>
        /// This field, like Severity, is public and not readonly, so any caller can replace the
        /// whole list.
        /// </summary>
        public static IList<LikelihoodPO> Likelihood;

        public static IList<SeverityPO> Severity;

		/// <summary>
		/// Runs once, before the first use of the class. Descriptions are read from Strings at that
		/// moment and stored as plain strings, so later changes in the resource lookup do not show
		/// up here.
		/// </summary>
		static RiskScoring()
		{
			Likelihood = new List<LikelihoodPO>
			{
				new LikelihoodPO
				{
					// Id is never set and stays 0 for every entry; only GuidId tells the entries
					// apart.
					GuidId = Guid.Parse("2A3904C9-51FF-4F26-9BB5-827BAB1D6A60"),
                    Description = Strings.LikelihoodFirstValue,
					Multiplier = 1
				},
				new LikelihoodPO
				{
					GuidId = Guid.Parse("44B69F5F-8ED1-46AC-B3DD-4F2DD807E0FD"),
					Description = Strings.LikelihoodSecondValue,
					Multiplier = 2
				},
				new LikelihoodPO
				{
					GuidId = Guid.Parse("9B13535D-110F-436F-B3C9-85BA8964B653"),
					Description = Strings.LikelihoodThirdValue,
					Multiplier = 3
				},
				new LikelihoodPO
				{
                    GuidId = Guid.Parse("C38A4DB4-8585-4A9E-8426-4088DDD3399C"),
					Description = Strings.LikelihoodFourthValue,
					Multiplier = 4
				},
				new LikelihoodPO
				{
					GuidId = Guid.Parse("DCFFD620-04A0-4BE9-B8AF-566F8935E317"),
					Description = Strings.LikelihoodFifthValue,
					Multiplier = 5
				}
			};


            // Has the same shape as Likelihood: five entries with multipliers 1 to 5.
            Severity = new List<SeverityPO>
			{
				new SeverityPO
				{
					GuidId = Guid.Parse("35A2D572-9D9D-40B5-A95A-4A5CC0C44A77"),
                    Description = Strings.SeverityFirstValue,
					Multiplier = 1
				},
				new SeverityPO
				{
					GuidId = Guid.Parse("55CDD2F2-C184-42A5-BCFC-3F927F2A48D7"),
					Description = Strings.SeveritySecondValue,
					Multiplier = 2
				},
				new SeverityPO
				{
					GuidId = Guid.Parse("234778BC-553A-45F7-93C2-E0C92DFBB2D8"),
					Description = Strings.SeverityThirdValue,
					Multiplier = 3
				},
				new SeverityPO
				{
					GuidId = Guid.Parse("8927C41D-9B89-4349-89A0-E0B8A83141FF"),
					Description = Strings.SeverityFourthValue,
					Multiplier = 4
				},
				new SeverityPO
				{
					GuidId = Guid.Parse("7C3FF766-850E-489B-8F45-52EC9903C4D0"),
					Description = Strings.SeverityFifthValue,
					Multiplier = 5
				}
			};
		}
    }
}
