using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.Management.Deployment;
using Windows.UI.Xaml.Media.Imaging;
using UWPPackagesGetter.Model;

namespace UWPPackagesGetter
{
    /// <summary>
    /// This class is responsible for providing all the UWP applications installed for the current user.
    /// </summary>
	public sealed class PackageGetterImpl
	{
		private static PackageManager PkgManager = new PackageManager();
		
		/// <summary>
		/// This returns the packages which conatins both the package item/Entry and associated Item details.
		/// </summary>
		public static IAsyncOperation<IEnumerable<PackageItemImpl>> GetAllAppsAsync()
		{
			// Task.Run keeps package enumeration off the calling thread.
			return AsyncInfo.Run((token) => Task.Run(RetrievePackagesAsync, token));

			async Task<IEnumerable<PackageItemImpl>> RetrievePackagesAsync()
			{
				// An empty user id means the current user. Only Main packages are listed, not
				// frameworks or resource packs.
				var packages = PkgManager.FindPackagesForUserWithPackageTypes(string.Empty, PackageTypes.Main);
				var packagesList1 = new List<Package>();

				var packageslist2 = packages.ToList();

				for (int i = 0; i < packageslist2.Count(); i++)
				{
					packagesList1.Add(packageslist2[i]);
				}

				var packagesList = new ObservableCollection<PackageItemImpl>();

				foreach (var item in packagesList1)
				{
					
					try 
					{
						var entries = await item.GetAppListEntriesAsync();
						var singleAppListEntries = entries.ToList();
						var itemHandled = new TaskCompletionSource<bool>();

						// BitmapImage has to be created on the UI thread. RunAsync completes when
						// the async delegate reaches its first await, so the TaskCompletionSource
						// is what signals that this item is really done.
						await CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, async delegate ()
						{
							try
							{
								var bmp = new BitmapImage();
								// Only the first app list entry is used. A package with no entries
								// throws here and is skipped.
								bmp.SetSource(await singleAppListEntries[0].DisplayInfo.GetLogo(new Windows.Foundation.Size(50, 50)).OpenReadAsync());

								var packageitem = new PackageItemImpl
								{
									PackageEntry = singleAppListEntries[0],
									PackageLogo = bmp
								};

								packagesList.Add(packageitem);
							}
							catch (Exception) { }
							itemHandled.SetResult(true);
						});
						await itemHandled.Task;
					}
					catch (Exception) { }
					
						
				}

				//Notify all subscribers that the packages have been retrieved.
				PackagesRetrieved?.Invoke(null, new PackageEventArgsImpl(true));
				return packagesList;
			}
		}

		/// <summary>
		/// This event is raised once the packages have been retrieved.
		/// </summary>
		public static event EventHandler<PackageEventArgsImpl> PackagesRetrieved;
	}

    /// <summary>
    /// This class allows to notify the inforamtion about whether the UWP packages have been retrieved or not.
    /// </summary>
    public sealed class PackageEventArgsImpl 
	{
		/// <summary>
		/// Return whether the packages has been retrieved or not.
		/// </summary>
		public bool PackagesRetrieved { get; set; }

		public PackageEventArgsImpl(bool arePackagesRetrieved) 
		{ 
			PackagesRetrieved = arePackagesRetrieved;
		}
	}
}
