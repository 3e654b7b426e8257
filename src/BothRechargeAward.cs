using UnityEngine;

/// <summary>
/// Empty placeholder with no behaviour.
/// </summary>
public class BothRechargeAward : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
