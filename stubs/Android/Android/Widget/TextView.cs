// Stand-in for android.widget.TextView, EditText, Button, CompoundButton and CheckBox: text (plain or formatted), its look, and text change events.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Java.Lang;

namespace Android.Widget {

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public partial class TextView : Android.Views.View {
		ICharSequence text;

		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public string Text {
			get => text?.ToString () ?? "";
			set => TextFormatted = value == null ? null : new Java.Lang.String (value);
		}

		public ICharSequence TextFormatted {
			get => text;
			set {
				int before = Text.Length;
				text = value;
				TextChanged?.Invoke (this, new TextChangedEventArgs (Text, 0, before, Text.Length));
				AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs ());
			}
		}

		public string Hint { get; set; }
		public float TextSize { get; set; } = 14;
		public Typeface Typeface { get; set; }
		internal Color TextColor;
		internal int MaxLines = int.MaxValue;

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

	[Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
	public abstract partial class CompoundButton : Button {
		protected CompoundButton (Context context) : base (context) { }
		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public bool Checked { get; set; }

		internal override void Clicked () => Checked = !Checked;

		protected internal override string ScreenState () => Join ((Checked ? "[x] " : "[ ] ") + Text, Enabled ? null : "disabled");
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public partial class CheckBox : CompoundButton {
		public CheckBox (Context context) : base (context) { }
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
