/*
 * Defines the "Collapse" category, which holds three fixed hazards whose ParentId is this
 * category's Id.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class CollapseHazards : GenericHazards
    {
        public CollapseHazards()
        {
            // Hazard Guids come from fixed literals, so every instance of this class produces the
            // same ids and GetHazard(Guid) finds a hazard across instances. GetHazard(0) returns
            // "Collapse of ground".
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Collapse of ground",
                                  Guid.Parse("7D28B590-FDD8-4C96-93FA-63A881F48226")),
                              new Hazard(Id, "Collapse of poorly stacked materials",
                                  Guid.Parse("2D9BF449-8DF0-422E-A686-136F809794A4")),
                              new Hazard(Id, "Collapsing or overturning structure",
                                  Guid.Parse("3ACB90AB-9FDD-4879-9AD9-CD6DAAE69672"))
                          });
        }

        public override string Name
        {
            get { return "Collapse"; }
        }

        public override Guid Id
        {
            get { return Guid.Parse("C8967D61-CDD0-402B-92D8-C288EA39EBD0"); }
        }
    }
}
