// Stand-in for android.widget.TextView, EditText and Button: text (plain or formatted) and its look.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace Android.Widget {

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : Android.Views.View {
		ICharSequence text;

		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public string Text {
			get => text?.ToString () ?? "";
			set => TextFormatted = value == null ? null : new Java.Lang.String (value);
		}

		public ICharSequence TextFormatted {
			get => text;
			set => text = value;
		}

		public string Hint { get; set; }
		/// <summary>
		/// Read back in sp as set, unlike Android, where the getter gives pixels and the setter
		/// takes sp.
		/// </summary>
		public float TextSize { get; set; } = 14;
		public Typeface Typeface { get; set; }
		internal Color TextColor;
		internal int MaxLines = int.MaxValue;

		/// <summary>
		/// The buffer type is ignored; Android keeps the text as that kind of buffer.
		/// </summary>
		public void SetText (string text, BufferType type) => Text = text;
		public void SetTextColor (Color color) => TextColor = color;
		public void SetMaxLines (int maxlines) => MaxLines = maxlines;

		// Text size in sp at the display's scale, times the usual line spacing.
		public int LineHeight => (int) (TextSize * DisplayMetrics.Dens * 1.2f + 0.5f);

		protected internal override string ScreenState () => Join (Text, base.ScreenState ());

		internal static string Join (string text, string more) => string.IsNullOrEmpty (more) ? text : string.IsNullOrEmpty (text) ? more : text + " (" + more + ")";

		public sealed partial class BufferType : Java.Lang.Object {
			BufferType () { }
			public static BufferType Normal { get; } = new BufferType ();
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public partial class EditText : TextView {
		public EditText (Context context) : base (context) { }
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected EditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		protected internal override string ScreenState () => Join (Text.Length > 0 ? "[" + Text + "]" : "[" + Hint + "]", Enabled ? null : "disabled");
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public partial class Button : TextView {
		public Button (Context context) : base (context) { }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
