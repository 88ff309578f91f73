/*
 * Defines the "Confined Spaces" category with five fixed hazards, from flammable atmosphere to
 * trapping, each carrying this category's Id as ParentId.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class ConfinedSpacesHazards : GenericHazards
    {
        public ConfinedSpacesHazards()
        {
            // Count is 5 after construction, so valid GetHazard(int) indexes run from 0 to 4.
            // GetHazard("Trapping") matches the last entry, while lower-case "trapping" returns
            // null because names are compared exactly.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Flammable atmosphere",
                                  Guid.Parse("9745E2A6-680D-4434-80D2-2219C2B23312")),
                              new Hazard(Id, "Oxygen deficiency (asphyxiation)",
                                  Guid.Parse("A2569110-79C4-49FA-848F-EB1A3E106658")),
                              new Hazard(Id, "Oxygen enrichment",
                                  Guid.Parse("F631E2AB-95D0-4B31-8D8F-651533821ECD")),
                              new Hazard(Id, "Toxic atmosphere",
                                  Guid.Parse("1B3AE322-DAD4-4293-9826-B85DA445778A")),
                              new Hazard(Id, "Trapping", Guid.Parse("E53A60CD-879E-496B-94CA-133796AE48BC"))
                          });
        }

        public override string Name
        {
            get { return "Confined Spaces"; }
        }

        /// <summary>
        /// A new Guid is parsed from the same literal on each read.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("2A207FE4-3FBD-437C-9FC7-47BAC003EC05"); }
        }
    }
}
