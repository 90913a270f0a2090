// Stand-in for Universal Image Loader's core (Com.Nostra13.Universalimageloader.Core): loads an image URL over HTTP in the background, caches it, decodes it, shows it and tells the listener on the main thread.
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.Nostra13.Universalimageloader.Cache.Disc;
using Com.Nostra13.Universalimageloader.Cache.Disc.Naming;
using Com.Nostra13.Universalimageloader.Cache.Memory;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Display;
using Com.Nostra13.Universalimageloader.Core.Listener;

namespace Com.Nostra13.Universalimageloader.Core {

	public partial class ImageLoader : Java.Lang.Object {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds (15) };
		// The URL each view waits for; a load that finishes for a view since given another URL is cancelled.
		readonly ConditionalWeakTable<View, string> views = new ConditionalWeakTable<View, string> ();
		ImageLoaderConfiguration configuration;

		ImageLoader () { }

		public static ImageLoader Instance { get; } = new ImageLoader ();

		public bool IsInited => configuration != null;

		public IDiskCache DiskCache => Configuration.DiskCache;

		ImageLoaderConfiguration Configuration => configuration ?? throw new InvalidOperationException ("ImageLoader must be init with configuration before using");

		// Only the first configuration counts.
		public void Init (ImageLoaderConfiguration configuration) => this.configuration ??= configuration;

		public void DisplayImage (string uri, ImageView imageView, DisplayImageOptions options) => DisplayImage (uri, imageView, options, null);

		public void DisplayImage (string uri, ImageView imageView, DisplayImageOptions options, IImageLoadingListener listener)
		{
			var memory = Configuration.MemoryCache;
			listener?.OnLoadingStarted (uri, imageView);
			if (string.IsNullOrEmpty (uri)) {
				views.Remove (imageView);
				imageView.SetImageDrawable (null);
				listener?.OnLoadingComplete (uri, imageView, null);
				return;
			}
			views.AddOrUpdate (imageView, uri);
			// Keyed by URI alone; the library keys by URI and target size, so DenyMultipleSizes
			// changes nothing here.
			var cached = memory?.Get (uri);
			if (cached != null) {
				imageView.SetImageBitmap (cached);
				listener?.OnLoadingComplete (uri, imageView, cached);
				return;
			}
			// Null options throw here; the library falls back to the configuration's default
			// options.
			if (options.StubImage != 0)
				imageView.SetImageResource (options.StubImage);
			Load (uri, imageView, options, listener);
		}

		public void LoadImage (string uri, IImageLoadingListener listener)
		{
			listener?.OnLoadingStarted (uri, null);
			// These fresh options cache nothing, unlike the library, which uses the
			// configuration's default display options.
			Load (uri, null, new DisplayImageOptions.Builder ().Build (), listener);
		}

		// Fetches in the background; the device counts the load as running work until its result is shown.
		void Load (string uri, ImageView view, DisplayImageOptions options, IImageLoadingListener listener)
		{
			var config = Configuration;
			var context = SynchronizationContext.Current;
			context?.OperationStarted ();
			Task.Run (() => Fetch (uri, options, config.DiskCache)).ContinueWith (fetched => AndroidDevice.MainThread.Post (() => {
				try {
					if (view != null && !(views.TryGetValue (view, out var wanted) && wanted == uri)) {
						listener?.OnLoadingCancelled (uri, view);
					} else if (fetched.IsFaulted) {
						listener?.OnLoadingFailed (uri, view, new FailReason (fetched.Exception.InnerException));
					} else {
						var bitmap = fetched.Result;
						if (options.CacheInMemory)
							config.MemoryCache?.Put (uri, bitmap);
						// Set directly, unlike the library, which hands the bitmap to the options'
						// BitmapDisplayer.
						view?.SetImageBitmap (bitmap);
						listener?.OnLoadingComplete (uri, view, bitmap);
					}
				} finally {
					context?.OperationCompleted ();
				}
			}));
		}

		// The disk cache's file when there is one, else the network (saved to the disk cache when the options say so); then decoded.
		static async Task<Bitmap> Fetch (string uri, DisplayImageOptions options, IDiskCache disk)
		{
			var file = disk?.Get (uri);
			byte [] data;
			if (file != null) {
				data = File.ReadAllBytes (file.Path);
			} else {
				data = await http.GetByteArrayAsync (uri);
				if (options.CacheOnDisc)
					disk?.Save (uri, data);
			}
			// Decoded at full size; the library scales to the view by ImageScaleType and uses the
			// options' Bitmap.Config, both unused here.
			var bitmap = BitmapFactory.DecodeByteArray (data, 0, data.Length) ?? throw new InvalidDataException ("Image can't be decoded [" + uri + "]");
			bitmap.Source = uri;
			return bitmap;
		}
	}

	public partial class DisplayImageOptions : Java.Lang.Object {
		internal int StubImage;
		internal bool CacheOnDisc, CacheInMemory;
		internal Bitmap.Config Config;
		internal Assist.ImageScaleType ScaleType;
		internal IBitmapDisplayer BitmapDisplayer;

		DisplayImageOptions () { }

		public partial class Builder : Java.Lang.Object {
			readonly DisplayImageOptions options = new DisplayImageOptions ();

			public Builder ShowStubImage (int stubImageRes)
			{
				options.StubImage = stubImageRes;
				return this;
			}

			public Builder CacheOnDisc (bool cacheOnDisc)
			{
				options.CacheOnDisc = cacheOnDisc;
				return this;
			}

			public Builder CacheInMemory (bool cacheInMemory)
			{
				options.CacheInMemory = cacheInMemory;
				return this;
			}

			public Builder BitmapConfig (Bitmap.Config bitmapConfig)
			{
				options.Config = bitmapConfig;
				return this;
			}

			public Builder ImageScaleType (Assist.ImageScaleType imageScaleType)
			{
				options.ScaleType = imageScaleType;
				return this;
			}

			public Builder Displayer (IBitmapDisplayer displayer)
			{
				options.BitmapDisplayer = displayer;
				return this;
			}

			public DisplayImageOptions Build () => (DisplayImageOptions) options.MemberwiseClone ();
		}
	}

	public partial class ImageLoaderConfiguration : Java.Lang.Object {
		internal IDiskCache DiskCache;
		internal IMemoryCache MemoryCache;
		internal int DiskCacheSize;
		internal bool DenyMultipleSizes;

		ImageLoaderConfiguration () { }

		public partial class Builder : Java.Lang.Object {
			readonly ImageLoaderConfiguration configuration = new ImageLoaderConfiguration ();
			IFileNameGenerator names = new Md5FileNameGenerator ();

			public Builder (Context context) { }

			public Builder DenyCacheImageMultipleSizesInMemory ()
			{
				configuration.DenyMultipleSizes = true;
				return this;
			}

			public Builder DiscCache (IDiskCache diskCache)
			{
				configuration.DiskCache = diskCache;
				return this;
			}

			public Builder DiskCacheFileNameGenerator (IFileNameGenerator fileNameGenerator)
			{
				names = fileNameGenerator;
				return this;
			}

			// Kept, but as in the library it limits only a disk cache the loader makes itself, and this one is always given.
			public Builder DiskCacheSize (int maxCacheSize)
			{
				configuration.DiskCacheSize = maxCacheSize;
				return this;
			}

			public Builder MemoryCache (IMemoryCache memoryCache)
			{
				configuration.MemoryCache = memoryCache;
				return this;
			}

			/// <summary>
			/// Unset caches stay null, so none is used; the library builds a default memory and
			/// disk cache instead.
			/// </summary>
			public ImageLoaderConfiguration Build ()
			{
				if (configuration.DiskCache != null)
					configuration.DiskCache.FileNameGenerator = names;
				return (ImageLoaderConfiguration) configuration.MemberwiseClone ();
			}
		}
	}
}

namespace Com.Nostra13.Universalimageloader.Core.Assist {

	public sealed partial class ImageScaleType : Java.Lang.Enum {
		ImageScaleType () : base (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer) { }

		public static ImageScaleType Exactly { get; } = new ImageScaleType ();
	}

	public partial class FailReason : Java.Lang.Object {
		readonly Exception cause;

		internal FailReason (Exception cause) { this.cause = cause; }

		public override string ToString () => cause?.Message ?? "unknown";
	}
}

namespace Com.Nostra13.Universalimageloader.Core.Display {

	public partial interface IBitmapDisplayer : Android.Runtime.IJavaObject {
	}

	// Shows the bitmap; the fade is drawing, which the device does not do.
	public partial class FadeInBitmapDisplayer : Java.Lang.Object, IBitmapDisplayer {
		readonly int durationMillis;
		readonly bool animateFromNetwork, animateFromDisk, animateFromMemory;

		public FadeInBitmapDisplayer (int durationMillis) : this (durationMillis, true, true, true) { }

		public FadeInBitmapDisplayer (int durationMillis, bool animateFromNetwork, bool animateFromDisk, bool animateFromMemory)
		{
			this.durationMillis = durationMillis;
			this.animateFromNetwork = animateFromNetwork;
			this.animateFromDisk = animateFromDisk;
			this.animateFromMemory = animateFromMemory;
		}
	}
}

namespace Com.Nostra13.Universalimageloader.Core.Listener {

	public partial interface IImageLoadingListener : Android.Runtime.IJavaObject {
		void OnLoadingStarted (string imageUri, View view);
		void OnLoadingFailed (string imageUri, View view, FailReason failReason);
		void OnLoadingComplete (string imageUri, View view, Bitmap loadedImage);
		void OnLoadingCancelled (string imageUri, View view);
	}
}
