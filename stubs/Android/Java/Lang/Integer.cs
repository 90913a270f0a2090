// Stand-in for java.lang.Integer: a boxed int.
namespace Java.Lang {

	public sealed partial class Integer : Object {
		readonly int value;

		public Integer (int value) { this.value = value; }

		public override string ToString () => value.ToString ();
	}
}
