/*
 * Handles the image loader's callbacks: a finished load is written to a file, recorded in the
 * media store, and reported in a snackbar, and a failed load only gets the failure message.
 * Context must be set before any callback fires, because both the content resolver and the
 * snackbar use it. The file name, the format and the MIME type come only from the URI's last
 * segment, not from the image data.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Views;
using Com.Github.Mrengineer13.Snackbar;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Listener;

namespace Zalreria.Code
{
	// Saves a loaded image as ImagePreviewActivity does: "XReader/XReader images/<file name>" in
	// external storage, a media store entry, and a message to the user.
	public class SaveImageLoadingListener : Java.Lang.Object, IImageLoadingListener
	{
		public Activity Context { get; set; }

		public void OnLoadingComplete (string imageUri, View view, Bitmap loadedImage)
		{
			try {
				// For ".../a/pic.PNG" the title is "pic.PNG" and the extension "png"; a name with
				// no dot gives the whole name as the extension, which then falls through to JPEG.
				string imageTitle = imageUri.Split ('/').Last ();
				string extension = imageTitle.Split ('.').Last ().ToLower ();
				string folder = System.IO.Path.Combine (Android.OS.Environment.ExternalStorageDirectory.Path, "XReader/XReader images/");
				string imagePath = System.IO.Path.Combine (folder, imageTitle);
				System.IO.Directory.CreateDirectory (folder);

				// File.Create overwrites a file of the same name, so saving the same image twice
				// leaves one file; quality 100 matters only for the lossy formats, since PNG
				// ignores it.
				using (var stream = System.IO.File.Create (imagePath)) {
					var format = extension == "png" ? Bitmap.CompressFormat.Png : extension == "webp" ? Bitmap.CompressFormat.Webp : Bitmap.CompressFormat.Jpeg;
					loadedImage.Compress (format, 100, stream);
				}

				long now = Java.Lang.JavaSystem.CurrentTimeMillis ();
				var values = new ContentValues ();
				values.Put (MediaStore.Images.Media.InterfaceConsts.Title, imageTitle);
				values.Put (MediaStore.Images.Media.InterfaceConsts.DisplayName, imageTitle);
				values.Put (MediaStore.Images.Media.InterfaceConsts.Description, "Saved from XReader");
				values.Put (MediaStore.Images.Media.InterfaceConsts.DateAdded, now);
				values.Put (MediaStore.Images.Media.InterfaceConsts.DateTaken, now);
				// Uses the same three-way choice as the compression format, so the media record's
				// type matches the bytes that were written.
				values.Put (MediaStore.Images.Media.InterfaceConsts.MimeType, extension == "png" ? "image/png" : extension == "webp" ? "image/webp" : "image/jpeg");
				values.Put (MediaStore.Images.Media.InterfaceConsts.Data, imagePath);
				Context.ContentResolver.Insert (MediaStore.Images.Media.ExternalContentUri, values);

				AlertUser ("Image saved to device");
			} catch (Exception) {
				AlertUser ("Failed to save image");
			}
		}

		public void OnLoadingFailed (string imageUri, View view, FailReason failReason)
		{
			AlertUser ("Failed to save image");
		}

		public void OnLoadingStarted (string imageUri, View view)
		{
		}

		public void OnLoadingCancelled (string imageUri, View view)
		{
		}

		void AlertUser (string message)
		{
			new SnackBar.Builder (Context).WithMessage (message).WithActionMessage ("OK").WithTextColorId (Resource.Color.abc_primary_text_disable_only_material_dark).Show ();
		}
	}
}
