/*
 * Sets up process-wide services when the Android application starts: the Facebook SDK, a default
 * Calligraphy font and a Universal Image Loader with disk and memory caches, all from OnCreate.
 * Analytics is left out of startup: the Google Analytics instance and tracker are built on the
 * first read of DefaultTracker. OnCreate also installs a handler that marks every unhandled
 * managed exception as handled.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.Graphics;
using UK.CO.Chrisjenx.Calligraphy;
using Android.Gms.Analytics;
using Xamarin.Facebook;

namespace Zalreria
{
    [Application(ManageSpaceActivity = typeof(MainActivity))]
    public class XReader : Application
    {
        public GoogleAnalytics analytics;
        public Tracker tracker;

        /// <summary>
        /// The Android runtime needs this JNI handle constructor to create the managed application
        /// object.
        /// </summary>
        public XReader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            base.OnCreate();

            FacebookSdk.SdkInitialize(ApplicationContext);

            var calligraphyConfig = new CalligraphyConfig.Builder().SetDefaultFontPath("fonts/Regular.ttf").SetFontAttrId(Resource.Attribute.fontPath).Build();
            CalligraphyConfig.InitDefault(calligraphyConfig);

            InitImageLoader();

            // With Handled set to true, each unhandled exception is treated as handled instead of
            // being left to propagate.
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) => { args.Handled = true; };
        }

        private void SetupTracker()
        {
            analytics = GoogleAnalytics.GetInstance(this);
            // Set dispatch period to 2 minutes
            analytics.SetLocalDispatchPeriod(120);
            analytics.EnableAutoActivityReports(this);
            // Set tracking id and initialize tracker
            tracker = analytics.NewTracker("UA-XXXXXXXX-X");
            tracker.EnableExceptionReporting(true);
            tracker.EnableAdvertisingIdCollection(true);
            tracker.EnableAutoActivityTracking(true);
        }

        private void InitImageLoader()
        {
            var imageLoader = Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance;
            // This guard keeps Init from running a second time if the loader singleton is already
            // configured.
            if (!imageLoader.IsInited)
            {
                var cacheDir = Com.Nostra13.Universalimageloader.Utils.StorageUtils.GetOwnCacheDirectory(this, "XReader/image cache");

                var builder = new Com.Nostra13.Universalimageloader.Core.ImageLoaderConfiguration.Builder(this);
                builder.DenyCacheImageMultipleSizesInMemory();
                // Cached files older than 3600 seconds (one hour) are treated as expired.
                builder.DiscCache(new Com.Nostra13.Universalimageloader.Cache.Disc.Impl.LimitedAgeDiscCache(cacheDir, 3600));
                builder.DiskCacheFileNameGenerator(new Com.Nostra13.Universalimageloader.Cache.Disc.Naming.Md5FileNameGenerator());
                builder.DiskCacheSize(10 * 1024 * 1024);   /* 10 MiB */
                builder.MemoryCache(new Com.Nostra13.Universalimageloader.Cache.Memory.Impl.WeakMemoryCache());
                imageLoader.Init(builder.Build());
            }
        }

        public Tracker DefaultTracker
        {
            get
            {
                // Once tracker is set, SetupTracker is skipped and later reads return the same
                // Tracker.
                if (tracker == null)
                {
                    SetupTracker();
                }

                return tracker;
            }
        }
    }
}
