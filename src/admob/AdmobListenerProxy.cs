/*
 * Bridges the Java interface com.admob.plugin.IAdmobListener to a C# IAdmobListener, passing each
 * Java-side event on unchanged.
 */
using UnityEngine;

namespace admob {
	public class AdmobListenerProxy : AndroidJavaProxy {

		private IAdmobListener listener;

		internal AdmobListenerProxy (IAdmobListener listener): base("com.admob.plugin.IAdmobListener"){
			this.listener= listener;
		}

		/// <summary>
		/// Java calls this by name through AndroidJavaProxy, so the name must stay as it is.
		/// </summary>
		void onAdmobEvent(string adtype, string eventName, string paramString) {
			listener.onAdmobEvent (adtype, eventName, paramString);
		}

		string toString() {
			return "AdmobListenerProxy";
		}

	}
}
