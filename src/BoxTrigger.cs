using UnityEngine;

public class BoxTrigger : MonoBehaviour
{
     public GameObject[] activeObjects;
    public GameObject[] inactiveObjects ;
    /// <summary>
    /// Fires for any collider entering, and nothing is undone on exit. Needs a trigger collider.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        foreach(var game in activeObjects)
        {
            game.SetActive(true);
        }
         foreach(var game in inactiveObjects)
        {
             game.SetActive(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
