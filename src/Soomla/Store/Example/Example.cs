/*
 * Opens the example window from Unity's Start callback when this component starts.
 */
using UnityEngine;

namespace Soomla.Store.Example{
public class Example : MonoBehaviour
{
	void Start ()
	{
		ExampleWindow.OpenWindow ();
	}
}
}
