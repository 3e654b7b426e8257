using UnityEngine;

public class TextLength : MonoBehaviour {
    public int maxLenth;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // This runs every frame, so text set later is cut back on the next Update.
        UpdateLength();
    }
    public void UpdateLength()
    {
        string str = gameObject.GetComponent<UnityEngine.UI.Text>().text;
        // Length counts UTF-16 units, so maxLenth 5 keeps the first five chars.
        if(gameObject.GetComponent<UnityEngine.UI.Text>().text.Length> maxLenth)
        {
            gameObject.GetComponent<UnityEngine.UI.Text>().text = str.Substring(0, maxLenth).ToString();
        }
    }
}
