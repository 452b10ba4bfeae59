/*
 * Checks PackageGetterImpl against the static package list, which persists between tests. One test
 * covers which packages GetAllAppsAsync returns, and the other covers whether PackagesRetrieved
 * has been raised by the time it finishes.
 */
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Management.Deployment;
using Xunit;

namespace UWPPackagesGetter.Tests
{
	public class PackageGetterTests
	{
		static Package App(PackageTypes type, string name, byte[] logo) => new(type, new AppListEntry(new AppDisplayInfo(name, logo)));

		[Fact]
		public async Task GetAllAppsAsyncListsTheMainAppsWithTheirLogos()
		{
			// Only Mail and Photos are expected: VCLibs has the framework type, the bare package
			// has no entries, and NoLogo has a null logo.
			PackageManager.Packages.AddRange(new[]
			{
				App(PackageTypes.Main, "Mail", [1]),
				App(PackageTypes.Framework, "VCLibs", [1]),
				new Package(PackageTypes.Main),
				App(PackageTypes.Main, "NoLogo", null),
				App(PackageTypes.Main, "Photos", [1]),
			});
			var apps = (await PackageGetterImpl.GetAllAppsAsync()).ToList();
			Assert.Equal(new[] { "Mail", "Photos" }, apps.Select(app => app.PackageEntry.DisplayInfo.DisplayName));
			Assert.All(apps, app => Assert.NotNull(app.PackageLogo));
		}

		[Fact]
		public async Task PackagesRetrievedIsRaisedOnceTheListIsMade()
		{
			PackageEventArgsImpl raised = null;
			PackageGetterImpl.PackagesRetrieved += (sender, e) => raised = e;
			await PackageGetterImpl.GetAllAppsAsync();
			// If the event was never raised, raised stays null and Assert.True fails on the null
			// value.
			Assert.True(raised?.PackagesRetrieved);
		}
	}
}
