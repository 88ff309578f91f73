/*
 * Messenger signal adding nothing beyond the sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class HazardAddedMessage : BaseMessage
    {
        public HazardAddedMessage(object sender) : base(sender)
        {
        }
    }
}
