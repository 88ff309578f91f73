/*
 * Messenger signal with no extra data; subscribers see sender and mode.
 */
namespace RiskApp.Core.Messages
{
    public class PickerClosed : BaseMessage
    {
        public PickerClosed(object sender) : base(sender)
        {
        }
    }
}
