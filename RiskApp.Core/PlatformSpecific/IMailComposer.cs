using System.Threading.Tasks;

namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Hands a file to the platform's mail composer as an attachment.
    /// </summary>
    public interface IMailComposer
    {
        Task Send(string attachmentPath);
    }
}
