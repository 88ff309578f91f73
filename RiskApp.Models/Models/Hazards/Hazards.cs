/*
 * Builds a single static registry of hazard categories and answers lookups by index, name or Guid.
 * Each lookup scans the categories in list order and returns the first match, or null when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RiskApp.Models.Models.Hazards.HazardCategories;

namespace RiskApp.Models.Models.Hazards
{
	public static class Hazards
	{
		/// <summary>
		/// Its order sets what each index means for GetGenericHazard(int) and which category wins
		/// when several share a name.
		/// </summary>
		private static readonly List<GenericHazards> Values;

        public static int Count => Values.Count;

        static Hazards()
		{
			Values = new List<GenericHazards>
			{
				new ElectricityHazards(),
				new MachineryHandToolsHazards(),
				new FallingObjectsHazards(),
				new HealthHazards(),
				new CollapseHazards(),
				new FireAndExplosionHazards(),
				new SlipsOrTripsOrFallsHazards(),
				new ConfinedSpacesHazards(),
				new VehiclesHazards(),
				new ErgonomicOrTaskDesignHazards(),
				new PsychologicalStressHazards(),
				new AtRiskGroupsHazards(),
                new OtherHazards()
            };
		}

		public static Hazard GetHazard(Guid? id)
		{
			// A null id is replaced with Guid.Empty before each category is asked. Select is lazy,
			// so the scan stops at the first category that returns a non-null hazard.
			return Values.Select(gh => gh.GetHazard(id ?? Guid.Empty)).FirstOrDefault(hazard => hazard != null);
		}

		public static GenericHazards GetGenericHazard(int index)
		{
			// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
			return Values[index];
		}

		public static GenericHazards GetGenericHazard(string name)
		{
			return Values.FirstOrDefault(gh =>  gh.Name == name);
		}

        public static GenericHazards GetGenericHazard(Guid? id)
        {
            // Uses lifted Guid? equality, so a null id never matches any category.
            return Values.FirstOrDefault(gh => gh.Id == id);
        }

        public static Hazard GetHazard(string name)
        {
            return Values.Select(gh => gh.GetHazard(name)).FirstOrDefault(hazard => hazard != null);
        }

        public static IList<string> GenericHazardsNames()
        {
            return Values.Select(gh => gh.Name).ToList();
        }
	}
}
