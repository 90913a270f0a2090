// Stand-in for android.provider.MediaStore: the names of the media store's image table.
namespace Android.Provider {

	public sealed partial class MediaStore : Java.Lang.Object {
		public sealed partial class Images : Java.Lang.Object {
			public sealed partial class Media : Java.Lang.Object {
				/// <summary>
				/// A new Uri on every read; Android's is one static instance.
				/// </summary>
				public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse ("content://media/external/images/media");

				public static partial class InterfaceConsts {
					public const string Title = "title";
					public const string DisplayName = "_display_name";
					public const string Description = "description";
					public const string DateAdded = "date_added";
					public const string DateTaken = "datetaken";
					public const string DateModified = "date_modified";
					public const string MimeType = "mime_type";
					public const string Orientation = "orientation";
					public const string BucketId = "bucket_id";
					public const string BucketDisplayName = "bucket_display_name";
					public const string Size = "_size";
					public const string Data = "_data";
				}
			}
		}
	}
}
