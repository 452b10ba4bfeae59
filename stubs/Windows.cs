// A plain stand-in for the Windows Runtime: the members UWPPackagesGetter calls, and a list of installed packages.
using System.Runtime.CompilerServices;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.UI.Core;

namespace System.Runtime.InteropServices.WindowsRuntime
{
	public static class AsyncInfo
	{
		public static IAsyncOperation<T> Run<T>(Func<CancellationToken, Task<T>> taskProvider) => new AsyncOperation<T>(taskProvider(CancellationToken.None));
	}
}

namespace Windows.Foundation
{
	public interface IAsyncOperation<T>
	{
		TaskAwaiter<T> GetAwaiter();
	}

	sealed class AsyncOperation<T>(Task<T> task) : IAsyncOperation<T>
	{
		public TaskAwaiter<T> GetAwaiter() => task.GetAwaiter();
	}

	public record struct Size(double Width, double Height);
}

namespace Windows.Management.Deployment
{
	public enum PackageTypes { Main = 1, Framework = 2 }

	public sealed class PackageManager
	{
		public static List<Package> Packages { get; } = new();

		/// <summary>
		/// The userSecurityId argument is ignored here and every package of a matching type is
		/// returned, whereas Windows returns only the packages for the given user.
		/// </summary>
		public IEnumerable<Package> FindPackagesForUserWithPackageTypes(string userSecurityId, PackageTypes packageTypes) =>
			Packages.Where(package => (package.Type & packageTypes) != 0);
	}
}

namespace Windows.ApplicationModel
{
	public sealed record Package(Management.Deployment.PackageTypes Type, params AppListEntry[] Entries)
	{
		public Task<IReadOnlyList<AppListEntry>> GetAppListEntriesAsync() => Task.FromResult<IReadOnlyList<AppListEntry>>(Entries);
	}

	public sealed record AppDisplayInfo(string DisplayName, byte[] Logo)
	{
		public Storage.Streams.RandomAccessStreamReference GetLogo(Size size) => new(Logo);
	}
}

namespace Windows.ApplicationModel.Core
{
	public sealed record AppListEntry(AppDisplayInfo DisplayInfo);

	public static class CoreApplication
	{
		public static readonly CoreApplicationView MainView = new();
	}

	public sealed class CoreApplicationView
	{
		public readonly CoreWindow CoreWindow = new();
	}
}

namespace Windows.UI.Core
{
	public enum CoreDispatcherPriority { Normal }

	public sealed class CoreWindow
	{
		public readonly CoreDispatcher Dispatcher = new();
	}

	public sealed class CoreDispatcher
	{
		public Task RunAsync(CoreDispatcherPriority priority, Action agileCallback)
		{
			// The callback runs at once on the calling thread, unlike Windows, which queues it on
			// the window's UI thread.
			agileCallback();
			return Task.CompletedTask;
		}
	}
}

namespace Windows.Storage.Streams
{
	public sealed class RandomAccessStreamReference(byte[] bytes)
	{
		public async Task<Stream> OpenReadAsync()
		{
			await Task.Yield();
			return new MemoryStream(bytes, false);
		}
	}
}

namespace Windows.UI.Xaml.Media.Imaging
{
	public sealed class BitmapImage
	{
		/// <summary>
		/// This stub only reads the stream to its end and decodes nothing, unlike Windows, which
		/// decodes the image.
		/// </summary>
		public void SetSource(Stream streamSource) => streamSource.CopyTo(Stream.Null);
	}
}
