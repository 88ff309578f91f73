/*
 * Messenger signal with no own payload beyond sender and view mode.
 */
namespace RiskApp.Core.Messages
{
    public class TaskAddedMessage : BaseMessage
    {
        public TaskAddedMessage(object sender) : base(sender)
        {
        }
    }
}
