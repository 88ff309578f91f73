/*
 * Defines the "Fire/Explosion" category with ten fixed hazards, from compressed air and gas
 * cylinders through welding to escape routes and fire-risk labelling. Each is parented to this
 * category's Id.
 */
using System;
using System.Collections.Generic;

namespace RiskApp.Models.Models.Hazards.HazardCategories
{
    public sealed class FireAndExplosionHazards : GenericHazards
    {
        public FireAndExplosionHazards()
        {
            // Entries keep this order for GetHazard(int) and HazardsNames, so index 0 is
            // "Compressed air" and index 9 is "Label fire/explosion risk". Guid lookups work
            // across instances because every id is parsed from a fixed literal.
            Values.AddRange(new List<Hazard>
                          {
                              new Hazard(Id, "Compressed air",
                                  Guid.Parse("C6B5ABE2-98C9-4F11-8A03-C71756C5A59C")),
                              new Hazard(Id, "Gas / cylinders",
                                  Guid.Parse("1AABF0E4-268D-43FB-9CCE-52F52C8771E7")),
                              new Hazard(Id, "Ignition of flammable material",
                                  Guid.Parse("930C0AC6-860A-4543-B257-2A34561131C0")),
                              new Hazard(Id, "Storage / leakage of combustible materials",
                                  Guid.Parse("0E54F67F-5285-4484-89F0-4278833FD33C")),
                              new Hazard(Id, "Terrorism / sabotage",
                                  Guid.Parse("D96BDC63-3893-463D-890F-171C160E0352")),
                              new Hazard(Id, "Explosions - Chemical",
                                  Guid.Parse("8F698C45-86A3-4D95-A82A-EFDB6C0D00FF")),
                              new Hazard(Id, "Welding",
                                  Guid.Parse("5B0E7C2A-93D1-4F6B-A8E4-1C7D2F90B3A6")),
                              new Hazard(Id, "Firefight protection",
                                  Guid.Parse("0F1A22CB-7C1C-4FEE-83DE-DA6769E0953E")),
                              new Hazard(Id, "Escape route",
                                  Guid.Parse("9F61CDF4-7FD6-4B97-B9EA-F7444EB1D2AC")),
                              new Hazard(Id, "Label fire/explosion risk",
                                  Guid.Parse("B8984458-2ED8-4530-810E-04D9A83BABC7"))
                          });
        }

        /// <summary>
        /// Written without spaces around the slash, while hazard names such as "Gas / cylinders"
        /// use spaces. Text compared against either must match its own form exactly.
        /// </summary>
        public override string Name
        {
            get { return "Fire/Explosion"; }
        }

        /// <summary>
        /// Parsed on every read; the constructor passes it as ParentId to all ten hazards.
        /// </summary>
        public override Guid Id
        {
            get { return Guid.Parse("D5E4328D-E7F1-4422-A365-9C7511F51EFF"); }
        }
    }
}
