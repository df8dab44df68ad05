// Stand-in for the DynamicAds banner script (ad services are not rebuilt here).
using UnityEngine;

public class DynamicAds : MonoBehaviour {
	public void Hide() { Debug.Log("ad dynamic hidden"); }
}
