/*
 * A plain likelihood option with no change notification; Multiplier is its numeric rank.
 */
using System;

namespace RiskApp.Models.Models.RiskFactor
{
    public class LikelihoodPO
    {
		public int Id { get; set; }
		public Guid GuidId { get; set; }
		public string Description { get; set; }
		public int Multiplier { get; set; }

        public LikelihoodPO()
        {
        }
    }
}
