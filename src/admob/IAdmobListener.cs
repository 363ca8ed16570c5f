namespace admob {
	/// <summary>
	/// Receives the ad events that AdmobListenerProxy hands on from the Java side.
	/// </summary>
	public interface IAdmobListener {

		void onAdmobEvent(string adtype, string eventName, string paramString);

	}
}
