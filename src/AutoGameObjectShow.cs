/*
 * Enabling this component activates every object in show and deactivates every object in hide.
 * Disabling it does the reverse, so the two lists swap visibility as the component is switched on
 * and off.
 */
using UnityEngine;

public class AutoGameObjectShow : MonoBehaviour
{
    public GameObject[] show;
    public GameObject[] hide;
    void OnEnable()
    {
         foreach(var game in show)
        {
             game.SetActive(true);
        }
         foreach(var game in hide)
        {
           game.SetActive(false);
        }
    }
    void OnDisable()
    {
        foreach(var game in hide)
        {
             game.SetActive(true);
        }
         foreach(var game in show)
        {
            game.SetActive(false);
        }
    }
}
