/*
 * Keeps a public static gem counter on an otherwise empty MonoBehaviour.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public static int gemCounter;
}
