/*
 * Defines the "At risk groups" hazard category with four fixed hazards, each tagged with the
 * category's Id as its parent.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class AtRiskGroupsHazards : GenericHazards
    {
        public AtRiskGroupsHazards()
        {
            // Id reads the overridden property, which parses the same literal every time, so all
            // four hazards share one parent Guid. List order fixes the GetHazard(int) indexes and
            // the order of HazardsNames.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Disabled workers",
                                  Guid.Parse("CBF199FA-180F-4A52-A291-DE4FD0DEF76B")),
                              new Hazard(Id, "Lone workers",
                                  Guid.Parse("3168B81B-3ED7-46D3-8682-99368BABF7FC")),
                              new Hazard(Id, "New and expectant mothers",
                                  Guid.Parse("8B5D2BB7-931F-4407-BDF2-1E3A4A0F53E8")),
                              new Hazard(Id, "Young persons",
                                  Guid.Parse("F488AA66-18E7-41FB-B88C-58F2C157B1ED"))
                          });
        }

        public override string Name
        {
            get { return "At risk groups"; }
        }

        /// <summary>
        /// Parsed on every read rather than cached; the literal is constant, so repeated reads
        /// compare equal.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("4D734D6D-A0D5-4022-9AAE-65C2E955096A"); }
        }
    }
}
