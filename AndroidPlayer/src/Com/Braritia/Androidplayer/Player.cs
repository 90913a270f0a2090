/*
 * Exposes a Java player class to managed code. Each wrapper method calls the matching Java method
 * through JNI and wraps any Java object it returns as a Player. Five of the six instance methods
 * return a Player, so calls can be chained from Init through the listener setters, Animate, Loop
 * and Then, ending with Play. Method IDs and callback delegates sit in static fields that are
 * filled on first use. The n_ methods run the other way: Java calls them when a managed subclass
 * overrides a method, and they find the managed peer, run the override and hand its result back as
 * a local JNI reference.
 */
using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']"
	[global::Android.Runtime.Register ("com/braritia/androidplayer/Player", DoNotGenerateAcw = true)]
	public class Player : global::Java.Lang.Object {
		/// <summary>
		/// Filled by FindClass the first time class_ref is read; later reads reuse the cached
		/// handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Hides the base member. Every method ID in this class is resolved against this class
		/// reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braritia/androidplayer/Player", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell the wrappers which Java class holds the
		/// real implementations and which managed type counts as an unsubclassed Player.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Player); }
		}

		/// <summary>
		/// Used to wrap an existing Java object. The transfer argument says whether the wrapper
		/// takes over the given reference.
		/// </summary>
		protected Player (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='animate' and count(parameter)=1 and parameter[1][@type='com.braritia.androidplayer.actions.BaseAction']]"
		[Register ("animate", "(Lcom/braritia/androidplayer/actions/BaseAction;)Lcom/braritia/androidplayer/Player;", "GetAnimate_Lcom_braritia_androidplayer_actions_BaseAction_Handler")]
		public virtual unsafe global::Com.Braritia.Androidplayer.Player Animate (global::Com.Braritia.Androidplayer.Actions.BaseAction p0)
		{
			// The ID is static, so the first Animate call on any instance resolves it for all
			// instances.
			if (id_animate_Lcom_braritia_androidplayer_actions_BaseAction_ == IntPtr.Zero)
				id_animate_Lcom_braritia_androidplayer_actions_BaseAction_ = JNIEnv.GetMethodID (class_ref, "animate", "(Lcom/braritia/androidplayer/actions/BaseAction;)Lcom/braritia/androidplayer/Player;");
			try {
				// A single stack slot holds the one argument. It lives only until the method
				// returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Com.Braritia.Androidplayer.Player __ret;
				// A plain Player uses normal virtual dispatch. A managed subclass instead calls
				// the Java Player implementation nonvirtually. Java would otherwise dispatch back
				// into the subclass override through n_Animate, and an override that calls
				// base.Animate would recurse. In this branch the method ID is looked up on every
				// call.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallObjectMethod  (Handle, id_animate_Lcom_braritia_androidplayer_actions_BaseAction_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "animate", "(Lcom/braritia/androidplayer/actions/BaseAction;)Lcom/braritia/androidplayer/Player;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Built once by the connector method named in the Register attribute above Animate, and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_animate_Lcom_braritia_androidplayer_actions_BaseAction_;
#pragma warning disable 0169
		static Delegate GetAnimate_Lcom_braritia_androidplayer_actions_BaseAction_Handler ()
		{
			if (cb_animate_Lcom_braritia_androidplayer_actions_BaseAction_ == null)
				cb_animate_Lcom_braritia_androidplayer_actions_BaseAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Animate_Lcom_braritia_androidplayer_actions_BaseAction_);
			return cb_animate_Lcom_braritia_androidplayer_actions_BaseAction_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Animate. Receiver and argument are
		/// wrapped without taking ownership. ToLocalJniHandle turns the managed result into a new
		/// local reference that Java receives as the return value.
		/// </summary>
		static IntPtr n_Animate_Lcom_braritia_androidplayer_actions_BaseAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Braritia.Androidplayer.Actions.BaseAction p0 = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Actions.BaseAction> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Animate (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first Animate call. It is shared by every Player instance.
		/// </summary>
		static IntPtr id_animate_Lcom_braritia_androidplayer_actions_BaseAction_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='init' and count(parameter)=0]"
		[Register ("init", "()Lcom/braritia/androidplayer/Player;", "")]
		public static unsafe global::Com.Braritia.Androidplayer.Player Init ()
		{
			// The Register attribute on Init names no connector, so Init has no n_ callback and
			// cannot be overridden from managed code. The lookup is static and runs against the
			// class, not an instance.
			if (id_init == IntPtr.Zero)
				id_init = JNIEnv.GetStaticMethodID (class_ref, "init", "()Lcom/braritia/androidplayer/Player;");
			try {
				// The local reference returned by the static call is owned by the new wrapper, as
				// in the instance methods.
				return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallStaticObjectMethod  (class_ref, id_init), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_init;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='loop' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("loop", "(I)Lcom/braritia/androidplayer/Player;", "GetLoop_IHandler")]
		public virtual unsafe global::Com.Braritia.Androidplayer.Player Loop (int p0)
		{
			// The ID is resolved once for the class. The int is passed on with no range check, so
			// zero and negative values reach Java unchanged.
			if (id_loop_I == IntPtr.Zero)
				id_loop_I = JNIEnv.GetMethodID (class_ref, "loop", "(I)Lcom/braritia/androidplayer/Player;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The same split as in Animate. A managed subclass reaches the Java loop
				// nonvirtually, so a base call from its override does not come back here through
				// n_Loop_I.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallObjectMethod  (Handle, id_loop_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loop", "(I)Lcom/braritia/androidplayer/Player;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_loop_I;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that registers n_Loop_I as the native side of an overridden loop.
		/// </summary>
		static Delegate GetLoop_IHandler ()
		{
			if (cb_loop_I == null)
				cb_loop_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Loop_I);
			return cb_loop_I;
		}

		/// <summary>
		/// The int arrives by value from Java. Only the receiver needs mapping to its managed peer.
		/// </summary>
		static IntPtr n_Loop_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Loop (p0));
		}
#pragma warning restore 0169

		static IntPtr id_loop_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='play' and count(parameter)=0]"
		[Register ("play", "()V", "GetPlayHandler")]
		public virtual unsafe void Play ()
		{
			// Play returns void, so there is no result to wrap and no returned reference to take
			// ownership of.
			if (id_play == IntPtr.Zero)
				id_play = JNIEnv.GetMethodID (class_ref, "play", "()V");
			try {
				// A managed subclass calls the Java play implementation nonvirtually. This lets an
				// overriding Play call base.Play without re-entering its own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_play);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "play", "()V"));
			} finally {
			}
		}

		static Delegate cb_play;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for n_Play, the native entry used when a subclass overrides Play.
		/// </summary>
		static Delegate GetPlayHandler ()
		{
			if (cb_play == null)
				cb_play = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Play);
			return cb_play;
		}

		/// <summary>
		/// Runs the managed Play, which may be a subclass override, for a call that started in
		/// Java.
		/// </summary>
		static void n_Play (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Play ();
		}
#pragma warning restore 0169

		static IntPtr id_play;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='setPlayerEndListener' and count(parameter)=1 and parameter[1][@type='com.braritia.androidplayer.listeners.PlayerEndListener']]"
		[Register ("setPlayerEndListener", "(Lcom/braritia/androidplayer/listeners/PlayerEndListener;)Lcom/braritia/androidplayer/Player;", "GetSetPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_Handler")]
		public virtual unsafe global::Com.Braritia.Androidplayer.Player SetPlayerEndListener (global::Com.Braritia.Androidplayer.Listeners.IPlayerEndListener p0)
		{
			// Resolved once for all instances. The listener goes to Java as its JNI handle in the
			// single argument slot.
			if (id_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_ == IntPtr.Zero)
				id_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_ = JNIEnv.GetMethodID (class_ref, "setPlayerEndListener", "(Lcom/braritia/androidplayer/listeners/PlayerEndListener;)Lcom/braritia/androidplayer/Player;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Com.Braritia.Androidplayer.Player __ret;
				// The wrapped return value comes from whatever Java returns; this code does not
				// check that it is the same Player object.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallObjectMethod  (Handle, id_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPlayerEndListener", "(Lcom/braritia/androidplayer/listeners/PlayerEndListener;)Lcom/braritia/androidplayer/Player;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_;
#pragma warning disable 0169
		static Delegate GetSetPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_Handler ()
		{
			if (cb_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_ == null)
				cb_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_);
			return cb_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_;
		}

		/// <summary>
		/// Maps the Java receiver and listener to managed objects without taking ownership, runs
		/// the managed setter and returns its result to Java as a local reference.
		/// </summary>
		static IntPtr n_SetPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A listener that has no managed peer is wrapped through the interface's invoker type,
			// so calling it from managed code reaches the Java implementation.
			global::Com.Braritia.Androidplayer.Listeners.IPlayerEndListener p0 = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Listeners.IPlayerEndListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPlayerEndListener (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setPlayerEndListener_Lcom_braritia_androidplayer_listeners_PlayerEndListener_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='setPlayerStartListener' and count(parameter)=1 and parameter[1][@type='com.braritia.androidplayer.listeners.PlayerStartListener']]"
		[Register ("setPlayerStartListener", "(Lcom/braritia/androidplayer/listeners/PlayerStartListener;)Lcom/braritia/androidplayer/Player;", "GetSetPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_Handler")]
		public virtual unsafe global::Com.Braritia.Androidplayer.Player SetPlayerStartListener (global::Com.Braritia.Androidplayer.Listeners.IPlayerStartListener p0)
		{
			// The start-listener setter follows the same caching and argument pattern as the
			// end-listener setter.
			if (id_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_ == IntPtr.Zero)
				id_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_ = JNIEnv.GetMethodID (class_ref, "setPlayerStartListener", "(Lcom/braritia/androidplayer/listeners/PlayerStartListener;)Lcom/braritia/androidplayer/Player;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Com.Braritia.Androidplayer.Player __ret;
				// The nonvirtual branch keeps base calls from managed overrides inside Java rather
				// than routing them back through n_SetPlayerStartListener.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallObjectMethod  (Handle, id_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPlayerStartListener", "(Lcom/braritia/androidplayer/listeners/PlayerStartListener;)Lcom/braritia/androidplayer/Player;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_;
#pragma warning disable 0169
		static Delegate GetSetPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_Handler ()
		{
			if (cb_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_ == null)
				cb_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_);
			return cb_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_;
		}

		/// <summary>
		/// The mirror of the end-listener callback: it wraps both handles, calls the managed setter
		/// and converts the result to a local JNI reference.
		/// </summary>
		static IntPtr n_SetPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Braritia.Androidplayer.Listeners.IPlayerStartListener p0 = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Listeners.IPlayerStartListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPlayerStartListener (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setPlayerStartListener_Lcom_braritia_androidplayer_listeners_PlayerStartListener_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer']/class[@name='Player']/method[@name='then' and count(parameter)=0]"
		[Register ("then", "()Lcom/braritia/androidplayer/Player;", "GetThenHandler")]
		public virtual unsafe global::Com.Braritia.Androidplayer.Player Then ()
		{
			// Then takes no arguments, so no JValue buffer is allocated. Only the method ID is
			// cached.
			if (id_then == IntPtr.Zero)
				id_then = JNIEnv.GetMethodID (class_ref, "then", "()Lcom/braritia/androidplayer/Player;");
			try {
				// A plain Player uses virtual dispatch. A subclass uses a nonvirtual call against
				// ThresholdClass with a freshly looked-up ID.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallObjectMethod  (Handle, id_then), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "then", "()Lcom/braritia/androidplayer/Player;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_then;
#pragma warning disable 0169
		static Delegate GetThenHandler ()
		{
			if (cb_then == null)
				cb_then = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Then);
			return cb_then;
		}

		/// <summary>
		/// The Java side of an overridden Then: it finds the managed peer, calls Then and returns
		/// the result as a local reference.
		/// </summary>
		static IntPtr n_Then (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Braritia.Androidplayer.Player __this = global::Java.Lang.Object.GetObject<global::Com.Braritia.Androidplayer.Player> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Then ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Static and shared by all instances. It stays zero until Then is first called.
		/// </summary>
		static IntPtr id_then;
	}
}
