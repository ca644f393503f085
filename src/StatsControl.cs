/*
 * Keeps four public static item counters on an otherwise empty MonoBehaviour.
 */
using UnityEngine;

public class StatsControl : MonoBehaviour {
	public static int noOfArrows;
	public static int noOfSwords;
	public static int noOfHealthkit;
	public static int noOfCoins;
}
