using UnityEngine;
/// <summary>
/// 
/// 
/// 代码不写在autoSet上，以免其运行时无法正确设置MascotBg
/// 
/// 
/// </summary>
[ExecuteInEditMode]
public class BeginnerDetailAnchor : MonoBehaviour
{
    public bool 显示左头像;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Editor preview helper only: in play mode it removes its whole object at once.
        if(Application.isPlaying)
        {
            Destroy(this.gameObject);
            return;
        }

        // Repeats every editor frame; HeadLeft and HeadRight must both be direct children.
        if (显示左头像)
        {
            transform.Find("HeadLeft").gameObject.SetActive(true);
            transform.Find("HeadRight").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("HeadLeft").gameObject.SetActive(false);
            transform.Find("HeadRight").gameObject.SetActive(true);
        }
    }
}
