// Stand-in of Soomla's store demo window: opening it puts an object "ExampleWindow" into the scene.
using UnityEngine;

namespace Soomla.Store.Example
{
	public class ExampleWindow : MonoBehaviour
	{
		public static void OpenWindow ()
		{
			new GameObject ("ExampleWindow").AddComponent<ExampleWindow> ();
			Debug.Log ("Soomla store window opened");
		}
	}
}
