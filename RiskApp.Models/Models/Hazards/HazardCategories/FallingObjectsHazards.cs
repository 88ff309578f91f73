/*
 * Defines the "Falling Objects" category with three fixed hazards about falling loads, objects and
 * structures, each given this category's Id as ParentId.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class FallingObjectsHazards : GenericHazards
    {
        public FallingObjectsHazards()
        {
            // Order fixes the indexes: 0 is the falling load or equipment entry and 2 is
            // structural failure. GetHazard(3) throws because Count is 3.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Falling load / equipment from heights",
                                  Guid.Parse("DC680E0F-7BDC-4778-AC7B-3CF1C9EA0C5F")),
                              new Hazard(Id, "Fall of objects from height",
                                  Guid.Parse("C30FF937-0808-41BD-BB43-3CBBD38E71AE")),
                              new Hazard(Id, "Structural failure",
                                  Guid.Parse("6D527CA6-75C9-446E-9CD2-E9D8542EFCBE"))
                          });
        }

        public override string Name
        {
            get { return "Falling Objects"; }
        }

        /// <summary>
        /// A constant Guid, parsed on each read.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("F0AEEEC4-9F12-4FB1-AD2B-FC055295BBDF"); }
        }
    }
}
