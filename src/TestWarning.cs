/*
 * Draws a debug overlay that moves the main character, clears saved preferences and sets the
 * player's move speed, and logs one skill definition field when Y is pressed. Each control looks
 * up the singleton main character first, so nothing happens while none exists. The playerSpeed
 * field keeps the typed value between GUI passes.
 */
using UnityEngine;

public class TestWarning : MonoBehaviour
{

    public float interval = 100f;
    public float size = 100f;
    public float speed = 5f;
    void OnGUI()
    {

        // RepeatButton reports true on each pass while held, so the character moves speed units
        // per pass; the four buttons sit interval pixels left, right, above and below screen
        // centre.
        if (GUI.RepeatButton(new Rect(new Vector2(Screen.width / 2 - interval, Screen.height / 2), new Vector2(size, size)), "左"))
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance != null)
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position += Vector3.left*speed;
            
        }
        if (GUI.RepeatButton(new Rect(new Vector2(Screen.width / 2+interval, Screen.height / 2), new Vector2(size, size)), "右"))
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance != null)
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position += Vector3.right * speed;
           
        }

        // The up and down buttons move along world forward and back, not vertically.
        if (GUI.RepeatButton(new Rect(new Vector2(Screen.width / 2 , Screen.height / 2-interval), new Vector2(size, size)), "上"))
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance != null)
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position += Vector3.forward * speed;
            
        }
        if (GUI.RepeatButton(new Rect(new Vector2(Screen.width / 2, Screen.height / 2+interval), new Vector2(size, size)), "下"))
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance != null)
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position += Vector3.back * speed;
               
        }

        if (GUILayout.Button("删除所有PlayerPrefs数据",GUILayout.Height(100f)))
        {
            PlayerPrefs.DeleteAll();
        }

        GUILayout.Label("玩家移速");

        // A failed parse sets playerSpeed to 0, and 0 is never pushed to the character, so
        // clearing the text leaves its speed unchanged.
        string playerSpeedStr = GUILayout.TextField(playerSpeed .ToString(),GUILayout.Height(100f));
        if(float.TryParse(playerSpeedStr,out playerSpeed))
        {
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance!=null&&playerSpeed!=0)
            {
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfoBase.Speed = playerSpeed;
            }
            
        }

    }

    float playerSpeed;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
            Debug.LogError(Util.SingleInstance.SingleInstance<SkillDefManager>.Instance.GetDataByID(21090201).m_petSkillType);
        }
      
    }
}
