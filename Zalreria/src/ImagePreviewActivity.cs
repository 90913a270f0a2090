/*
 * Shows one image full screen from the URL passed in the intent's "url" extra and lets the user
 * save or share it. OnCreate hides the save and share buttons and asks the Universal Image Loader
 * to fetch the image, with this activity as the loading listener. OnLoadingComplete then reveals
 * the buttons, keeps the bitmap and encodes it to bytes once. Saving writes those bytes under
 * "XReader/XReader images" on external storage and registers the file with the media store, while
 * sharing hands the loader's disk-cached file to a chooser. The url, bitmap and imageBytes fields
 * carry the state these steps share.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Java.IO;
using Com.Nostra13.Universalimageloader.Core;
using Com.Nostra13.Universalimageloader.Core.Assist;
using Com.Nostra13.Universalimageloader.Core.Listener;
using Com.Nostra13.Universalimageloader.Utils;
using Zalreria.Views;
using Android.Support.V7.App;
using Com.Github.Mrengineer13.Snackbar;
using Android.Provider;

namespace Zalreria
{
    [Activity(Label = "XReader",
              Icon = "@drawable/icon",
              Theme = "@style/MaterialTheme")]
    public class ImagePreviewActivity : AppCompatActivity, Com.Nostra13.Universalimageloader.Core.Listener.IImageLoadingListener
    {
        /// <summary>
        /// Image address from the launching intent; it also supplies the saved file name and the
        /// disk-cache lookup key.
        /// </summary>
        string url;
        Bitmap bitmap;
        /// <summary>
        /// Encoded image, filled once by whichever of OnLoadingComplete or SaveButton_Click first
        /// has a bitmap; later calls reuse it, so the format chosen first is the one written.
        /// </summary>
        byte[] imageBytes;

        ProgressBar progressBar;
        ScaleImageView imageView;

        View shareButton;
        View saveButton;
        View backButton;
        View titleView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var decorView = Window.DecorView;
            var uiOptions = (int)decorView.SystemUiVisibility;
            uiOptions = (int)SystemUiFlags.Immersive;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
            SetContentView(Resource.Layout.ImagePreviewLayout);

            url = this.Intent.GetStringExtra("url");
            imageView = FindViewById<ScaleImageView>(Resource.Id.imageView);
            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);

            shareButton = this.FindViewById(Resource.Id.shareImage);
            saveButton = this.FindViewById(Resource.Id.saveImage);
            backButton = this.FindViewById(Resource.Id.backButton);
            titleView = this.FindViewById(Resource.Id.toolbar);

            // Hidden until OnLoadingComplete has a bitmap, so neither action can run before there
            // is an image to save or share.
            saveButton.Visibility = ViewStates.Invisible;
            shareButton.Visibility = ViewStates.Invisible;

            DisplayImage(url, imageView);

            backButton.Click += BackButton_Click;
            // Tapping the toolbar acts the same as the back button.
            titleView.Click += BackButton_Click;
            saveButton.Click += SaveButton_Click;
            shareButton.Click += ShareButton_Click;
        }

        protected override void OnPause()
        {
            // Releases the loaded bitmap when the activity leaves the foreground.
            if (bitmap != null)
                bitmap.Dispose();
            base.OnPause();
        }

        void ShareButton_Click(object sender, EventArgs e)
        {
            // Looks up the file the loader wrote for this URL, which relies on DisplayImage having
            // enabled disk caching.
            var path = DiskCacheUtils.FindInCache(url, ImageLoader.Instance.DiskCache);

            var shareIntent = new Intent(Intent.ActionSend);
            shareIntent.SetType("image/*");
            shareIntent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(path));
            StartActivity(Intent.CreateChooser(shareIntent, "Share with"));
            ((XReader)Application).DefaultTracker.Send(new Android.Gms.Analytics.HitBuilders.EventBuilder()
			                                           .SetCategory("Action")
			                                           .SetAction("Share image")
			                                           .Build());
        }

        void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name is the last URL segment, for example ".../pics/cat.PNG" gives
                // "cat.PNG" and extension "png"; a name with no dot makes the whole name the
                // extension, which then maps to JPEG.
                string imageTitle = url.Split('/').Last();
                string extension =  imageTitle.Split('.').Last().ToLower();

                // When OnLoadingComplete has already encoded the image, those bytes are written as
                // they are, so the file content follows the URL's extension while the media
                // entry's MIME type follows the file name's.
                if (imageBytes == null)
                    imageBytes = BitmapToBytes(bitmap, extension);
                
                string pathRoot = Android.OS.Environment.ExternalStorageDirectory.Path;
                string imagePath = System.IO.Path.Combine(pathRoot, "XReader/XReader images/" + imageTitle);

                // WriteAllBytes does not create missing directories, so the folder is created
                // first; an existing folder is left as is.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(pathRoot, "XReader/XReader images/"));

                System.IO.File.WriteAllBytes(imagePath, imageBytes);
                // Registered only after the write because SaveMediaEntry reads the file's length
                // for the size column.
                SaveMediaEntry(imagePath, imageTitle, "Saved from XReader", extension, Java.Lang.JavaSystem.CurrentTimeMillis(), 0);
                AlertUser("Image saved to device");
            }
            catch (Exception)
            {
                // Any exception, including a null byte array when no image has loaded, ends here
                // with the failure message.
                AlertUser("Failed to save image");
            }
        }

        void BackButton_Click(object sender, System.EventArgs e)
        {
            this.OnBackPressed();
        }

        void DisplayImage(string imageUrl, ImageView imageView)
        {
            // Disk caching is what lets ShareButton_Click find a file to share; Rgb565 stores two
            // bytes per pixel with no alpha.
            DisplayImageOptions options = new DisplayImageOptions.Builder()
                .CacheOnDisc(true)
                .CacheInMemory(true)
                .BitmapConfig(Bitmap.Config.Rgb565)
                .ImageScaleType(ImageScaleType.Exactly)
                .Build();

            // Passing this as the listener routes load events to the IImageLoadingListener methods
            // below.
            ImageLoader.Instance.DisplayImage(imageUrl, imageView, options, this);
        }

        #region IImageLoadingListener implementation

        public void OnLoadingCancelled(string url, Android.Views.View view)
        {

        }

        public void OnLoadingComplete(string url, Android.Views.View view, Bitmap bitmap)
        {
            progressBar.Visibility = ViewStates.Invisible;
            saveButton.Visibility = ViewStates.Visible;
            shareButton.Visibility = ViewStates.Visible;

            // save bitmap reference
            this.bitmap = bitmap;

            // Lowercased here as in SaveButton_Click, so "IMG.PNG" is encoded and registered as PNG.
            var extension = url.ToLower().Split('.').Last();
            if (imageBytes == null)
                imageBytes = BitmapToBytes(bitmap, extension);
        }

        public void OnLoadingFailed(string url, Android.Views.View view, FailReason reason)
        {

        }

        public void OnLoadingStarted(string url, Android.Views.View view)
        {

        }

        #endregion

        void AlertUser(string message)
        {
            new SnackBar.Builder(this)
                .WithMessage(message)
                .WithActionMessage("OK")
                .WithTextColorId(Resource.Color.abc_primary_text_disable_only_material_dark)
                .Show();
        }

        byte[] BitmapToBytes(Bitmap bitmap, string extension)
        {
            // Returns null when there is no bitmap yet, which leaves imageBytes unset so a later
            // call can try again.
            if (bitmap == null)
                return null;

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Quality 100 is the highest setting; the format comes from the lowercase extension
            // via GetCompressFormat.
            bitmap.Compress(GetCompressFormat(extension), 100, ms);
            return ms.ToArray();
        }

        Android.Net.Uri SaveMediaEntry(string imagePath, string title, string description, string extension, long dateTaken, int orientation)
        {
            var v = new ContentValues();
            v.Put(MediaStore.Images.Media.InterfaceConsts.Title, title);
            v.Put(MediaStore.Images.Media.InterfaceConsts.DisplayName, title);
            v.Put(MediaStore.Images.Media.InterfaceConsts.Description, description);
            v.Put(MediaStore.Images.Media.InterfaceConsts.DateAdded, dateTaken);
            v.Put(MediaStore.Images.Media.InterfaceConsts.DateTaken, dateTaken);
            v.Put(MediaStore.Images.Media.InterfaceConsts.DateModified, dateTaken);
            v.Put(MediaStore.Images.Media.InterfaceConsts.MimeType, GetMimeType(extension));
            v.Put(MediaStore.Images.Media.InterfaceConsts.Orientation, orientation);
            Java.IO.File f = new Java.IO.File(imagePath);
            Java.IO.File parent = f.ParentFile;
            // The bucket groups images by folder: its id is the .NET hash of the lowercased parent
            // path, and its display name is the lowercased folder name, here "xreader images".
            string path = parent.ToString().ToLower();
            string name = parent.Name.ToLower();
            v.Put(MediaStore.Images.Media.InterfaceConsts.BucketId, path.GetHashCode());
            v.Put(MediaStore.Images.Media.InterfaceConsts.BucketDisplayName, name);
            v.Put(MediaStore.Images.Media.InterfaceConsts.Size, f.Length());
            f = null;
            v.Put(MediaStore.Images.Media.InterfaceConsts.Data, imagePath);
            // Inserts the row into the external images table and returns the new row's content
            // URI.
            return this.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri, v);
        }

        Bitmap.CompressFormat GetCompressFormat(string extension)
        {
            // Expects a lowercase extension: "png" and "webp" map directly, and anything else,
            // such as "jpg" or "gif", is encoded as JPEG.
            switch (extension)
            {
                case "png":
                    return Bitmap.CompressFormat.Png;
                case "webp":
                    return Bitmap.CompressFormat.Webp;
                default:
                    return Bitmap.CompressFormat.Jpeg;
            }
        }

        string GetMimeType(string extension)
        {
            // Mirrors GetCompressFormat so the registered MIME type matches the encoding chosen
            // for the same extension.
            switch (extension)
            {
                case "png":
                    return "image/png";
                case "webp":
                    return "image/webp";
                default:
                    return "image/jpeg";
            }
        }
    }
}
