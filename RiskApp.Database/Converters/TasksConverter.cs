/*
 * Converts a work task between DTO and PO, copying Id and Description and converting each hazard
 * through HazardsConverter, so a task carries its full hazard tree in both forms.
 */
using System.Collections.ObjectModel;
using System.Linq;
using RiskApp.Database.Models;
using RiskApp.Models.Models;

namespace RiskApp.Database.Converters
{
    public static class TasksConverter
    {
        public static TaskPO ToPO(this TaskDTO task)
        {
            // A null Hazards list on the DTO makes Select throw.
            return new TaskPO
            {
                Id = task.EntityId,
                Description = task.Description,
                Hazards = new ObservableCollection<HazardPO>(task.Hazards.Select(HazardsConverter.ToPO).ToList())
            };
        }

        public static TaskDTO ToDTO(this TaskPO task)
        {
            return new TaskDTO
            {
                EntityId = task.Id,
                Description = task.Description,
                Hazards = task.Hazards.Select(HazardsConverter.ToDTO).ToList()
            };
        }
    }
}
