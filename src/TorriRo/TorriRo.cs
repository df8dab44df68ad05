/*
 * Declares two callback signatures, one taking a slot id string and one taking no arguments.
 */
using UnityEngine;

namespace TorriRo
{
	public delegate void EventAdImage( string slotId );
	public delegate void EventAdData();
}
