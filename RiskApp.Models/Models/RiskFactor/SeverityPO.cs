/*
 * A plain severity option with the same four properties as LikelihoodPO; RiskScoring gives it a
 * Multiplier from 1 to 5.
 */
using System;

namespace RiskApp.Models.Models.RiskFactor
{
    public class SeverityPO
    {
		public int Id { get; set; }
		public Guid GuidId { get; set; }
		public string Description { get; set; }
		public int Multiplier { get; set; }

        public SeverityPO()
        {
        }
    }
}
