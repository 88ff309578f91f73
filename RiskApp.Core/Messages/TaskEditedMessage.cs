/*
 * Payload-free messenger signal; only the sender and view mode travel.
 */
namespace RiskApp.Core.Messages
{
    public class TaskEditedMessage : BaseMessage
    {
        public TaskEditedMessage(object sender) : base(sender)
        {
        }
    }
}
