/*
 * Gives each implementing entity an integer identifier through EntityId.
 */
namespace RiskApp.Database.Models
{
    public interface IEntity
    {
        int EntityId { get; set; }
    }
}
