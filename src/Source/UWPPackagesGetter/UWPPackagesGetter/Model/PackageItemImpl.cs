using Windows.ApplicationModel.Core;
using Windows.UI.Xaml.Media.Imaging;

namespace UWPPackagesGetter.Model
{
	/// <summary>
	/// An installed app: its list entry and its logo.
	/// </summary>
	public sealed class PackageItemImpl
	{
		/// <summary>
		/// The app list entry.
		/// </summary>
		public AppListEntry PackageEntry { get; set; }

		/// <summary>
		/// The app's logo.
		/// </summary>
		public BitmapImage PackageLogo { get; set; }
	}
}
