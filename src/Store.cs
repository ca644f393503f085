/*
 * Keeps one public static weapon count on an otherwise empty MonoBehaviour.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	public static int weaponCount;
}
