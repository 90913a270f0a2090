/*
 * Subclasses the Facebook ads MediaView without changing its behavior: the constructors pass
 * straight to the base, with the Context-only one supplying null attributes, and SetNativeAd only
 * calls the base method.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.Util;
using Xamarin.Facebook.Ads;

namespace Zalreria.Views
{
    public class CustomMediaView : MediaView
    {
        public CustomMediaView(IntPtr intPtr, JniHandleOwnership jniHandleOwnership)
            : base(intPtr, jniHandleOwnership)
        {
        }

        public CustomMediaView(Context context) : 
            base(context, null)
        {
        }

        public CustomMediaView(Context context, IAttributeSet set) : 
            base(context, set)
        {
        }

        public override void SetNativeAd(NativeAd nativeAd)
        {
            base.SetNativeAd(nativeAd);
        }
    }
}
