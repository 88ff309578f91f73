// The one short example: it does the Android host's part on the stand-in device (launches the app's
// launcher activity) and prints what the device shows.
using System;
using System.Threading;
using HostDevice = Android.Host.Device;

HostDevice.Launch(typeof(RiskApp.Droid.SplashScreen).Assembly);

// The list is read from the database off the main thread; give it a moment to fill.
for (var i = 0; i < 50 && HostDevice.CurrentPage == null; i++) Thread.Sleep(100);
Thread.Sleep(500);

Console.WriteLine("Activity: " + HostDevice.CurrentActivity?.GetType().Name);
Console.WriteLine("Page: " + HostDevice.CurrentPage?.GetType().Name + " (" + HostDevice.CurrentPage?.BindingContext?.GetType().Name + ")");
Console.WriteLine(HostDevice.Describe());
