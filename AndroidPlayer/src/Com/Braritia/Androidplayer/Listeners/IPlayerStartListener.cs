using System;
using Android.Runtime;

namespace Com.Braritia.Androidplayer.Listeners {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerStartListener']"
	[Register ("com/braritia/androidplayer/listeners/PlayerStartListener", "", "Com.Braritia.Androidplayer.Listeners.IPlayerStartListenerInvoker")]
	public interface IPlayerStartListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braritia.androidplayer.listeners']/interface[@name='PlayerStartListener']/method[@name='onStart' and count(parameter)=0]"
		[Register ("onStart", "()V", "GetOnStartHandler:Com.Braritia.Androidplayer.Listeners.IPlayerStartListenerInvoker, AndroidPlayer")]
		void OnStart ();

	}
}
