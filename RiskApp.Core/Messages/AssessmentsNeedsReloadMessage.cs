/*
 * Messenger signal with no own data, only sender and inherited view mode.
 */
namespace RiskApp.Core.Messages
{
    public class AssessmentsNeedsReloadMessage : BaseMessage
    {
        public AssessmentsNeedsReloadMessage(object sender) : base(sender)
        {
        }
    }
}
