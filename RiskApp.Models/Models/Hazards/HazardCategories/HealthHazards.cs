/*
 * Defines the "Health Hazards" category, the largest here, with eighteen fixed hazards. They cover
 * substances, atmosphere, noise, radiation, vibration, weather, temperature and first aid, and
 * each is given this category's Id as ParentId.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class HealthHazards : GenericHazards
    {
        public HealthHazards()
        {
            // Order fixes indexes 0 to 17 for GetHazard(int) and HazardsNames, from "Asbestos" at
            // 0 to "First aid" at 17. Name lookup is exact, so GetHazard("Noise") returns the
            // general noise entry and never "Noise (in offices)". A differently cased or spaced
            // name returns null. Every id is parsed from a fixed literal, so the same Guid
            // identifies the same hazard in every instance.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Asbestos", Guid.Parse("B67C495B-9F0F-484B-817A-6E0097EC6A2F")),
                              new Hazard(Id, "Contact with contaminated fluids / materials / water",
                                  Guid.Parse("FC58B11E-42B7-4CB6-81F3-823CDCEB7DB7")),
                              new Hazard(Id, "Dust / smoke / fumes", Guid.Parse("CD688A77-35E4-4556-BEC7-23621E11BD22")),
                              new Hazard(Id, "Fatigue", Guid.Parse("3FC8F8CC-605E-4E0C-AC61-DB2AEB6D9B8A")),
                              new Hazard(Id, "Inadequate ventilation",
                                  Guid.Parse("5721AB76-948F-4429-A5D5-7D24C0C3BF4E")),
                              new Hazard(Id, "Chemicals - including fumes",
                                  Guid.Parse("7DBF8D0F-150E-4383-BB06-881B6AEC93F0")),
                              new Hazard(Id, "Biological agents", Guid.Parse("F8A11F5D-A0C2-47E9-BAF0-DD81E6E348B8")),
                              new Hazard(Id, "Lighting", Guid.Parse("65166A00-179A-4DD4-A169-A7F0FDB7D4C2")),
                              new Hazard(Id, "Reflexes", Guid.Parse("25AAF05B-7F77-48BE-97A2-5E26CEA722BB")),
                              new Hazard(Id, "Noise", Guid.Parse("DB09A42C-3D3A-4662-BF05-67144ACC40D3")),
                              new Hazard(Id, "Noise (in offices)", Guid.Parse("679C86D8-2B85-4B92-A667-774858D31797")),
                              new Hazard(Id, "Ionising radiation", Guid.Parse("86C78B26-8D8D-46B0-9524-6ECAECED756A")),
                              new Hazard(Id, "Non-Ionising radiations",
                                  Guid.Parse("406DCBD4-0A66-4BE8-8FD7-DE6FD1092D34")),
                              new Hazard(Id, "Toxic / corrosive / irritant substances",
                                  Guid.Parse("08995858-67D7-4B25-A3A5-129D9740692A")),
                              new Hazard(Id, "Vibration", Guid.Parse("BEB415D2-F9EE-4968-8CD7-C822269FF05E")),
                              new Hazard(Id, "Adverse Weather", Guid.Parse("63ADB7C7-B89A-4A59-8A69-F955D0A1F607")),
                              new Hazard(Id, "Working with / near extreme temperatures (hot/cold)",
                                  Guid.Parse("973957B3-B65C-4A5F-946D-CD366E45BA82")),
                              new Hazard(Id, "First aid", Guid.Parse("C88867B3-6849-4F06-A711-D30A7020C275"))
                          });
        }

        public override string Name
        {
            get { return "Health Hazards"; }
        }

        /// <summary>
        /// Parsed from a literal on each read rather than cached, so every read gives an equal
        /// Guid. All eighteen hazards hold this value as ParentId.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("AAF9BE5E-AC75-46AC-A9ED-2F153AE0FEE2"); }
        }
    }
}
