using UnityEngine;

/// <summary>
/// Holds two sprites for other code to read; it has no behaviour of its own.
/// </summary>
public class WelfareToggle : MonoBehaviour {

    public Sprite mBack;
    public Sprite mShine;

    // Use this for initialization
    void Start()
    {
    
   } 
    
    // Update is called once per frame
    void Update()
    {
	
	}
}
