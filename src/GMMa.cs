/*
 * Send logs a random number only for the exact text "#PLError"; any other text does nothing.
 */
using UnityEngine;

public class GMMa
{
	public GMMa ()
	{
	}

	public static void Send (string text)
	{
		if ("#PLError".Equals (text)) {
			string time = Random.Range (0, 10000000) + "";
			Debug.Log ("" + time);
		}
	}
}
