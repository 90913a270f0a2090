// Stand-in for Universal Image Loader's caches and utilities (Com.Nostra13.Universalimageloader.Cache.*, .Utils): image files on the device's storage named by a file name generator, bitmaps in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Graphics;
using Com.Nostra13.Universalimageloader.Cache.Disc;
using Com.Nostra13.Universalimageloader.Cache.Disc.Naming;

namespace Com.Nostra13.Universalimageloader.Cache.Disc {

	public partial interface IDiskCache : Android.Runtime.IJavaObject {
		internal IFileNameGenerator FileNameGenerator { get; set; }
		internal Java.IO.File Get (string imageUri);
		internal void Save (string imageUri, byte [] data);
	}
}

namespace Com.Nostra13.Universalimageloader.Cache.Disc.Impl {

	// Files older than maxAge seconds count as missing and are deleted when asked for.
	public partial class LimitedAgeDiscCache : Java.Lang.Object, IDiskCache {
		readonly string dir;
		readonly long maxAge;

		public LimitedAgeDiscCache (Java.IO.File cacheDir, long maxAge)
		{
			dir = cacheDir.Path;
			this.maxAge = maxAge;
		}

		IFileNameGenerator IDiskCache.FileNameGenerator { get; set; } = new Md5FileNameGenerator ();

		string PathOf (string imageUri) => System.IO.Path.Combine (dir, ((IDiskCache) this).FileNameGenerator.Generate (imageUri));

		Java.IO.File IDiskCache.Get (string imageUri)
		{
			var path = PathOf (imageUri);
			if (!File.Exists (path))
				return null;
			if ((DateTime.UtcNow - File.GetLastWriteTimeUtc (path)).TotalSeconds > maxAge) {
				File.Delete (path);
				return null;
			}
			return new Java.IO.File (path);
		}

		// Written aside and renamed, so loads of the same URL at once never meet a half-written file.
		void IDiskCache.Save (string imageUri, byte [] data)
		{
			Directory.CreateDirectory (dir);
			var path = PathOf (imageUri);
			var part = path + "." + Guid.NewGuid ().ToString ("N");
			File.WriteAllBytes (part, data);
			File.Move (part, path, true);
		}
	}
}

namespace Com.Nostra13.Universalimageloader.Cache.Disc.Naming {

	public partial interface IFileNameGenerator : Android.Runtime.IJavaObject {
		internal string Generate (string imageUri);
	}

	public partial class Md5FileNameGenerator : Java.Lang.Object, IFileNameGenerator {
		string IFileNameGenerator.Generate (string imageUri) => Convert.ToHexString (MD5.HashData (Encoding.UTF8.GetBytes (imageUri))).ToLowerInvariant ();
	}
}

namespace Com.Nostra13.Universalimageloader.Cache.Memory {

	public partial interface IMemoryCache : Android.Runtime.IJavaObject {
		internal Bitmap Get (string key);
		internal void Put (string key, Bitmap value);
	}
}

namespace Com.Nostra13.Universalimageloader.Cache.Memory.Impl {

	// Holds bitmaps only as long as something else does.
	public partial class WeakMemoryCache : Java.Lang.Object, IMemoryCache {
		readonly Dictionary<string, WeakReference<Bitmap>> bitmaps = new Dictionary<string, WeakReference<Bitmap>> ();

		Bitmap IMemoryCache.Get (string key) => bitmaps.TryGetValue (key, out var r) && r.TryGetTarget (out var bitmap) ? bitmap : null;

		void IMemoryCache.Put (string key, Bitmap value) => bitmaps [key] = new WeakReference<Bitmap> (value);
	}
}

namespace Com.Nostra13.Universalimageloader.Utils {

	public partial class DiskCacheUtils {
		public static Java.IO.File FindInCache (string imageUri, IDiskCache diskCache) => diskCache.Get (imageUri);
	}

	public partial class StorageUtils {
		// A folder of that name on the device's shared storage.
		public static Java.IO.File GetOwnCacheDirectory (Context context, string cacheDir)
		{
			var path = System.IO.Path.Combine (Android.OS.Environment.ExternalStorageDirectory.Path, cacheDir);
			Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}
	}
}
