/*
 * Converts a control between DTO and PO, storing its hazard category only as the category Id's
 * string and rebuilding the category from that string on the way back.
 */
using RiskApp.Database.Models;
using RiskApp.Models.Models;
using RiskApp.Models.Models.Hazards;
using System;

namespace RiskApp.Database.Converters
{
    public static class ControlsConverter
    {
        public static ControlDTO ToDTO(this ControlPO control)
        {
            return new ControlDTO
            {
                EntityId = control.Id,
                Guid = control.Category.Id.ToString(),
                Description = control.Description
            };
        }

        public static ControlPO ToPO(this ControlDTO control)
        {
            // Guid.Parse throws if the stored string is null or not a GUID.
            return new ControlPO
            {
                Id = control.EntityId,
                Category = Hazards.GetHazard(Guid.Parse(control.Guid)),
                Description = control.Description
            };
        }
    }
}
