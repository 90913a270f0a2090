using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Listeners {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerEndListener']"
	[Register ("com/braritia/androidplayer/listeners/PlayerEndListener", "", "Com.Braritia.Androidplayer.Listeners.IPlayerEndListenerInvoker")]
	public interface IPlayerEndListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerEndListener']/method[@name='onEnd' and count(parameter)=0]"
		[Register ("onEnd", "()V", "GetOnEndHandler:Com.Braritia.Androidplayer.Listeners.IPlayerEndListenerInvoker, AndroidPlayer")]
		void OnEnd ();

	}
}
