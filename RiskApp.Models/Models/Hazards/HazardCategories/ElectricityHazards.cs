/*
 * Defines the "Electricity" hazard category with ten fixed hazards covering arcing, static, direct
 * and indirect contact, live and dead working, and supply interruption. Each is linked to this
 * category through ParentId.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class ElectricityHazards : GenericHazards
    {
        public ElectricityHazards()
        {
            // GetHazard(int) and HazardsNames follow this order, so index 0 is "Arcing" and index
            // 9 is "Working live / near other electricity". Name lookups must repeat the spacing:
            // "Working dead / near other electricity" matches, but "Working dead/near other
            // electricity" returns null.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Arcing", Guid.Parse("9D954FA5-DD98-45F3-B9C4-DC18B23888DC")),
                              new Hazard(Id, "Static electricity",
                                  Guid.Parse("5ED37CD4-98BA-4A50-8869-E5AAA33CCB14")),
                              new Hazard(Id, "Direct electrical contact",
                                  Guid.Parse("5975EE06-DEBB-46E1-A1A6-F07B7138866B")),
                              new Hazard(Id, "Indirect electrical contact",
                                  Guid.Parse("3BA07111-B758-4B98-ABF6-BD89BFAEF095")),
                              new Hazard(Id, "Approach to live parts under high voltage",
                                  Guid.Parse("92666F99-7442-4C23-B65E-D582F02197E7")),
                              new Hazard(Id, "Electrical testing - live/dead",
                                  Guid.Parse("F2CF4403-50DF-471F-97BA-8FD695B86164")),
                              new Hazard(Id, "Electricity or electrical discharges",
                                  Guid.Parse("2ABE6E57-6BCF-4688-A216-AA77717CF790")),
                              new Hazard(Id, "Interruption of supply",
                                  Guid.Parse("8E99F597-CB40-4277-9F6F-C4B89D296211")),
                              new Hazard(Id, "Working dead / near other electricity",
                                  Guid.Parse("54913086-59A7-4652-B06C-FEF83B2D782B")),
                              new Hazard(Id, "Working live / near other electricity",
                                  Guid.Parse("C198B8FC-271C-4F12-BEA1-D14323FA3FE0"))
                          });
        }

        public override string Name
        {
            get { return "Electricity"; }
        }

        /// <summary>
        /// Parsed from a literal on every read. The constructor uses it as the ParentId of all ten
        /// hazards, so changing the literal regroups them under a different id.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("7EFE127E-6323-4963-96F5-50B2DF48D304"); }
        }
    }
}
