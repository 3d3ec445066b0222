// Stand-in of the Unity engine for this project: the legacy iPhoneSettings (the network is always reachable).
namespace UnityEngine {

	public sealed class iPhoneSettings {

		public static iPhoneNetworkReachability internetReachability {
			get { return iPhoneNetworkReachability.ReachableViaWiFiNetwork; }
		}
	}

	public enum iPhoneNetworkReachability {
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaWiFiNetwork = 2
	}
}
