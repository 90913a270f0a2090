// Stand-in for java.io.File: a path on the device's storage.
namespace Java.IO {

	public partial class File : Java.Lang.Object {
		readonly string path;

		/// <summary>
		/// Takes a null path, which Java rejects with NullPointerException.
		/// </summary>
		public File (string path) { this.path = path; }

		public string Path => path;
		public string Name => System.IO.Path.GetFileName (path.TrimEnd ('/'));
		public File ParentFile => System.IO.Path.GetDirectoryName (path.TrimEnd ('/')) is string p && p.Length > 0 ? new File (p) : null;
		public long Length () => System.IO.File.Exists (path) ? new System.IO.FileInfo (path).Length : 0;

		public override string ToString () => path;
	}
}
