/*
 * Empty behaviour whose Start does nothing.
 */
using UnityEngine;

public class roadMoving : MonoBehaviour {

	
	void Start () {
	
		
	
	}
}
