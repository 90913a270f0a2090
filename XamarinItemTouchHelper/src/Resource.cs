namespace XamarinItemTouchHelper {

	/// <summary>
	/// Generated resource table; the ids here are build-time values that can be replaced when the
	/// assembly is loaded into an app, so read them at run time rather than copying them into
	/// constants.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource ()
		{
			// Runs before any field is read, so callers see ids remapped to the consuming app's
			// values.
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public class Attribute {
			
			// aapt resource value: 0x7f010000
			public static int layoutManager = 2130771968;
			
			// aapt resource value: 0x7f010002
			public static int reverseLayout = 2130771970;
			
			// aapt resource value: 0x7f010001
			public static int spanCount = 2130771969;
			
			// aapt resource value: 0x7f010003
			public static int stackFromEnd = 2130771971;
			
			/// <summary>
			/// Each nested class has its own static constructor, so touching only this class still
			/// triggers the id update.
			/// </summary>
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f020000
			public static int item_touch_helper_max_drag_scroll_per_frame = 2130837504;
			
			static Dimension ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f030000
			public static int item_touch_helper_previous_elevation = 2130903040;
			
			static Id ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public static int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public static int Hello = 2130968576;
			
			static String ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
		
		/// <summary>
		/// Index fields below are offsets into the RecyclerView array, not resource ids; array
		/// order and index values must change together.
		/// </summary>
		public class Styleable {
			
			// aapt resource value: { 0x010100c4,0x7f010000,0x7f010001,0x7f010002,0x7f010003 }
			public static int[] RecyclerView = new int[] {
				16842948,
				2130771968,
				2130771969,
				2130771970,
				2130771971};
			
			// aapt resource value: 0
			public static int RecyclerView_android_orientation = 0;
			
			// aapt resource value: 1
			public static int RecyclerView_layoutManager = 1;
			
			// aapt resource value: 3
			public static int RecyclerView_reverseLayout = 3;
			
			// aapt resource value: 2
			public static int RecyclerView_spanCount = 2;
			
			// aapt resource value: 4
			public static int RecyclerView_stackFromEnd = 4;
			
			static Styleable ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		}
	}
}
