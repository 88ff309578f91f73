/*
 * Checks and requests READ_EXTERNAL_STORAGE against whichever activity is currently on top. A
 * request only opens the system dialog and returns immediately. The outcome is delivered later to
 * that activity with request code 4.
 */
using System;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MvvmCross.Platform.Droid.Platform;
using RiskApp.PlatformSpecific;
using Uri = Android.Net.Uri;

namespace RiskApp.Droid.Services
{
    public class DroidPermissionManager : IPermissionManager
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;

        /// <summary>
        /// The request code delivered with the permission result, which is used to match it to this
        /// request.
        /// </summary>
        public static readonly int MyPermissionsRequestStorageKey = 4;

        public DroidPermissionManager(IMvxAndroidCurrentTopActivity topActivity)
        {
            _topActivity = topActivity;
        }

        private bool CheckPermission(string permission)
        {
            // Reports true only when the permission is already Granted; a denied or never-asked
            // permission both give false.
            return ContextCompat.CheckSelfPermission(_topActivity.Activity, permission) == Android.Content.PM.Permission.Granted;
        }

        private void ShowDialog(string permission, int permissionKey)
        {
            ActivityCompat.RequestPermissions(_topActivity.Activity, new[] { permission }, permissionKey);
        }

        public bool HasStorageAccessPermission()
        {
            return CheckPermission(Android.Manifest.Permission.ReadExternalStorage);
        }

        public void RequestStoragePermission()
        {
            ShowDialog(Android.Manifest.Permission.ReadExternalStorage, MyPermissionsRequestStorageKey);
        }
    }
}
