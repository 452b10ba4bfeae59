/*
 * Adds one main-type package per command-line argument, each with a one-byte logo, then prints
 * each app name retrieved.
 */
#:project ../src/Source/UWPPackagesGetter/UWPPackagesGetter/UWPPackagesGetter.csproj
using UWPPackagesGetter;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Management.Deployment;

foreach (var name in args)
	PackageManager.Packages.Add(new Package(PackageTypes.Main, new AppListEntry(new AppDisplayInfo(name, [1]))));

// Attached before the call so that the event raised by GetAllAppsAsync gets printed.
PackageGetterImpl.PackagesRetrieved += (sender, e) => Console.WriteLine($"Packages retrieved: {e.PackagesRetrieved}");
foreach (var app in await PackageGetterImpl.GetAllAppsAsync())
	Console.WriteLine(app.PackageEntry.DisplayInfo.DisplayName);
