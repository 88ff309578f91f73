namespace RiskApp.PlatformSpecific
{
    /// <summary>
    /// Storage permission check; the request returns at once and the answer arrives later.
    /// </summary>
    public interface IPermissionManager
    {
        bool HasStorageAccessPermission();

        void RequestStoragePermission();
    }
}
