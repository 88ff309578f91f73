/*
 * Converts a proposed control between DTO and PO like ControlsConverter, but also carries
 * Responsible and DueDate; the hazard category travels as its Id string.
 */
using RiskApp.Database.Models;
using RiskApp.Models.Models;
using RiskApp.Models.Models.Hazards;
using System;

namespace RiskApp.Database.Converters
{
    public static class ProposedControlsConverter
    {
        public static ProposedControlDTO ToDTO(this ProposedControlPO control)
        {
            return new ProposedControlDTO
            {
                EntityId = control.Id,
                Guid = control.Category.Id.ToString(),
                Description = control.Description,
                Responsible = control.Responsible,
                DueDate = control.DueDate
            };
        }

        public static ProposedControlPO ToPO(this ProposedControlDTO control)
        {
            // The category is rebuilt by passing the parsed GUID to Hazards.GetHazard; Guid.Parse
            // throws on a null or malformed stored value, which aborts the whole enclosing hazard
            // conversion.
            return new ProposedControlPO
            {
                Id = control.EntityId,
                Category = Hazards.GetHazard(Guid.Parse(control.Guid)),
                Description = control.Description,
                Responsible = control.Responsible,
                DueDate = control.DueDate
            };
        }
    }
}
