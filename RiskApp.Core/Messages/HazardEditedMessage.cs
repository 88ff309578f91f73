/*
 * Payload-free messenger signal carrying just the sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class HazardEditedMessage : BaseMessage
    {
        public HazardEditedMessage(object sender) : base(sender)
        {
        }
    }
}
