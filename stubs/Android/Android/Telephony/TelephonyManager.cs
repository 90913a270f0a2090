// Stand-in for android.telephony.TelephonyManager: answers the device's SIM country (empty unless set).
namespace Android.Telephony {

	public partial class TelephonyManager : Java.Lang.Object {
		public string SimCountryIso => AndroidDevice.Phone.Current.Country ?? "";
		public string NetworkCountryIso => AndroidDevice.Phone.Current.Country ?? "";
		public PhoneType PhoneType => PhoneType.Gsm;
	}

	public enum PhoneType {
		Gsm = 1,
		Cdma = 2,
	}
}
