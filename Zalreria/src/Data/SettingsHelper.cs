/*
 * Persists login credentials, a subscriptions-set flag and the app version name in one private
 * SharedPreferences file. Every write uses Commit, which stores synchronously before returning.
 */
using Android.Content;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.Graphics.Drawables;
using Java.Lang;

using Zalreria;
using Android.Util;
using Zalreria.Data;
using Zalreria.Code;
using Zalreria.Adapters;

namespace Zalreria.Data
{
	public sealed class SettingsHelper {
		/// <summary>
		/// Every method reads and writes this one file name, so changing it leaves earlier saved
		/// values unreachable.
		/// </summary>
		private static string prefsFile = "Preferences";

		private const string KEY_USERNAME = "KEY_USERNAME";
		private const string KEY_PASSWORD = "KEY_PASSWORD";
		private const string KEY_FACEBOOKTOKEN = "TOKEN_FACEBOOK";
		private const string KEY_READINGCOUNT = "READING_COUNT";
		private const string KEY_FEEDCOUNT = "FEED_COUNT";
		private const string KEY_STARREDCOUNT = "STARRED_COUNT";
		private const string KEY_SYNCONSTART = "SYNC_ONSTART";
		private const string KEY_SUBSSET = "KEY_SUBSSET";
		private const string KEY_CURTAINSET = "KEY_CURTAINSET";
		private const string KEY_SUBS = "KEY_SUBS";

		/// <summary>
		/// Stores the values exactly as given, so callers pass the already encrypted username and
		/// hashed password.
		/// </summary>
		public static void SaveCredentials(string encryptedUsername, string passwordHash, Activity activity) {
			var editor = activity.GetSharedPreferences(prefsFile, FileCreationMode.Private).Edit ();
			editor.PutString (KEY_USERNAME, encryptedUsername);
			editor.PutString (KEY_PASSWORD, passwordHash);
			editor.Commit();
		}

		/// <summary>
		/// Returns [username, password] only when both keys are present; if either is missing it
		/// returns null, never a partial pair.
		/// </summary>
		public static string[] GetCredentials(Context context) {
			var preferences = context.GetSharedPreferences (prefsFile, FileCreationMode.Private);
			string username = preferences.GetString(KEY_USERNAME, null);
			string password = preferences.GetString(KEY_PASSWORD, null);

			if (username != null && password != null) {
				return new string[]{username, password};
			}

			return null;
		}

		public static void SaveSubsSet(bool value, Activity activity) {
			var editor = activity.GetSharedPreferences(prefsFile, FileCreationMode.Private).Edit ();
			editor.PutBoolean (KEY_SUBSSET, value);
			editor.Commit ();
		}

		/// <summary>
		/// Returns false when the flag has never been saved.
		/// </summary>
		public static bool GetSubsSet(Activity activity) {
			return activity.GetSharedPreferences(prefsFile, FileCreationMode.Private).GetBoolean(KEY_SUBSSET, false);
		}

		/// <summary>
		/// Reads the installed package's version name and saves it under "VERSION_NAME".
		/// </summary>
		public static void SaveAppVersion(Context context) {
			var preferences = context.GetSharedPreferences(prefsFile, FileCreationMode.Private);
			string version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;

			var editor = preferences.Edit();
			editor.PutString("VERSION_NAME", version);
			editor.Commit();
		}

		/// <summary>
		/// Falls back to "1.0.0" when SaveAppVersion has never run.
		/// </summary>
		public static string GetAppVersion(Context context) {
			var preferences = context.GetSharedPreferences(prefsFile, FileCreationMode.Private);
			return preferences.GetString("VERSION_NAME", "1.0.0");
		}
	}
}
