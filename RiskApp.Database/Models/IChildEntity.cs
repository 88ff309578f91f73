/*
 * Marks an entity that also records its parent entity's identifier.
 */
namespace RiskApp.Database.Models
{
    public interface IChildEntity : IEntity
    {
        int ParentEntityId { get; set; }
    }
}
