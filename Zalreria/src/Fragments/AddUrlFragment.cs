/*
 * A dialog where the user types a feed address; a valid entry is normalized, handed to the hosting
 * activity through IUrlReceiver, and the dialog closes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using Android.Preferences;

namespace Zalreria.Fragments
{
	public class AddUrlFragment : DialogFragment
	{
		EditText txtUrl;
		TextView tvStatus;
		IUrlReceiver receiver;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.AddUrlFragment, container);

            Button btnSubscribe = view.FindViewById<Button>(Resource.Id.btnSubscribe);
            txtUrl = (EditText)view.FindViewById(Resource.Id.txtUrl);
            tvStatus = (TextView)view.FindViewById(Resource.Id.tvStatus);

            btnSubscribe.Click += btnSubscribe_Click;
            
            return view;
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // The host activity must implement IUrlReceiver, or this cast throws when the dialog
            // is attached.
            receiver = (IUrlReceiver)activity;
        }

        void btnSubscribe_Click(object sender, EventArgs e)
		{
			String url = txtUrl.Text.Trim();
						
			// Blank input does nothing at all: no status message appears and the dialog stays
			// open.
			if (!String.IsNullOrWhiteSpace(url))
			{
				if(!url.Contains("."))
				{
					tvStatus.Text = "Invalid url";
					tvStatus.Visibility = ViewStates.Visible;
					return;
				}
				
				if (!url.StartsWith("http://") && !url.StartsWith("https://"))
				{
					url = url.Insert(0, "http://");
				}
								
				receiver.OnUrlReceived(url);
                (sender as View).Enabled = false;
				Dismiss();
			}
		}
	}
}
