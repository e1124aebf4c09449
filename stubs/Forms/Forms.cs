// Stands in for Xamarin.Forms.Platform.iOS' Forms class: Init installs the platform services,
// device info and system resources Xamarin.Forms core needs, and registers exported renderers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.iOS
{
	public static class Forms
	{
		public static void Init()
		{
			Device.PlatformServices = new IOSPlatformServices(Thread.CurrentThread);
			Device.Info = new IOSDeviceInfo();
			// Init always sets the phone idiom here, unlike Xamarin.Forms on a device, which takes
			// the idiom (phone or tablet) from the device.
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, IOSSystemResourcesProvider>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute) });
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(ActionSheets, Page.ActionSheetSignalName);
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(ActionSheets, Page.ActionSheetSignalName, ShowActionSheet);
		}

		static readonly object ActionSheets = new object();

		// As on iOS, a page's action sheet shows as an alert over the controller on top, one action
		// a button; the button tapped is the answer.
		static void ShowActionSheet(Page page, ActionSheetArguments sheet)
		{
			// Every button gets the default style here, unlike Xamarin.Forms, which gives the
			// cancel and destruction buttons the cancel and destructive styles.
			var alert = UIAlertController.Create(sheet.Title, null, UIAlertControllerStyle.ActionSheet);
			foreach (var button in new[] { sheet.Cancel, sheet.Destruction }.Concat(sheet.Buttons).Where(b => b != null))
				alert.AddAction(UIAlertAction.Create(button, UIAlertActionStyle.Default, _ => sheet.SetResult(button)));
			var top = UIApplication.SharedApplication.KeyWindow.RootViewController;
			while (top.PresentedViewController != null)
				top = top.PresentedViewController;
			top.PresentViewController(alert, true, null);
		}
	}

	class IOSDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize
			=> new Size(ScaledScreenSize.Width * ScalingFactor, ScaledScreenSize.Height * ScalingFactor);

		public override Size ScaledScreenSize
			=> new Size(UIScreen.MainScreen.Bounds.Width, UIScreen.MainScreen.Bounds.Height);

		public override double ScalingFactor => UIScreen.MainScreen.Scale;
	}

	class IOSSystemResourcesProvider : ISystemResourcesProvider
	{
		/// <summary>
		/// This is always an empty dictionary, unlike Xamarin.Forms, which fills it with the
		/// platform's text styles.
		/// </summary>
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	class IOSPlatformServices : IPlatformServices
	{
		readonly Thread _mainThread;

		public IOSPlatformServices(Thread mainThread)
		{
			_mainThread = mainThread;
		}

		public bool IsInvokeRequired => Thread.CurrentThread != _mainThread;

		/// <summary>
		/// This is always Light here, unlike Xamarin.Forms on iOS, which follows the system's light
		/// or dark setting.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.iOS;

		public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);

		public Ticker CreateTicker() => new MainLoopTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input)
		{
			var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
			return Convert.ToHexString(bytes).ToLowerInvariant();
		}

		// Point sizes of the iOS text styles.
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro:
				case NamedSize.Caption:
					return 12;
				case NamedSize.Small:
					return 14;
				case NamedSize.Large:
				case NamedSize.Subtitle:
					return 22;
				case NamedSize.Title:
					return 28;
				default:
					return 17;
			}
		}

		/// <summary>
		/// Every name gives Color.Default here, unlike Xamarin.Forms on iOS, which maps system
		/// color names to their UIColor values.
		/// </summary>
		public Color GetNamedColor(string name) => Color.Default;

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient())
			{
				var response = await client.GetAsync(uri, cancellationToken);
				var stream = new MemoryStream();
				await response.Content.CopyToAsync(stream);
				stream.Position = 0;
				return stream;
			}
		}

		public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Library"));

		// Nothing on this host can open a URI.
		public void OpenUriAction(Uri uri)
		{
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			var running = true;
			timer = new Timer(_ => MainLoop.Post(() =>
			{
				if (running && !callback())
				{
					running = false;
					timer.Dispose();
				}
			}), null, interval, interval);
		}

		public void QuitApplication()
		{
		}

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			var frame = Platform.GetRenderer(view)?.NativeView.Frame;
			return new SizeRequest(frame == null ? Size.Zero : new Size(frame.Value.Width, frame.Value.Height));
		}
	}

	// Animation ticks, posted to the main loop about 60 times a second while enabled.
	class MainLoopTicker : Ticker
	{
		Timer _timer;

		protected override void EnableTimer()
		{
			_timer = new Timer(_ => MainLoop.Post(() => SendSignals(-1)), null, 0, 16);
		}

		protected override void DisableTimer()
		{
			_timer?.Dispose();
			_timer = null;
		}
	}

	// Application storage kept in a folder of the local file system.
	class FolderStorage : IIsolatedStorageFile
	{
		readonly string _root;

		public FolderStorage(string root)
		{
			_root = root;
			Directory.CreateDirectory(root);
		}

		string Full(string path) => Path.Combine(_root, path);

		public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

		public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

		public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

		public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
			=> Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
			=> Task.FromResult<Stream>(File.Open(Full(path), mode, access));

		public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
			=> Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
	}
}
