/*
 * A big-map marker that repositions itself every frame according to its type. It multiplies
 * GetScenePos results by 720 to get map units. m_perPos caches the last tracked world position, so
 * the conversion runs only after that position changes. SetTargetPos turns a marker into a fixed
 * destination marker.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;

namespace Game
{
    public class BigMapImagePos : MiniMapImagePos
    {
        Vector3 m_perPos;

        /// <summary>
        /// Sets the position directly in map units, loads the target sprite by name and hides the
        /// label.
        /// </summary>
        public void SetTargetPos(Vector3 v)
        {
            m_transform.anchoredPosition = v;
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset("mubiaobiaoshi", (Sprite s) =>
            {
                m_image.sprite = s;
            }, true);
            m_text.gameObject.SetActive(false);
        }

        void Update()
        {


            switch (m_type)
            {
                case MiniMapPosType.MainCharacter:
                    // The player marker moves and turns only when the player's world position
                    // changed, so turning on the spot leaves it unchanged.
                    if (m_perPos != MainCharacterBase.instance.m_transform.position)
                    {
                        m_perPos = MainCharacterBase.instance.m_transform.position;

                        //角度
                        Vector3 forward = MainCharacterBase.instance.m_transform.forward;

                        //坐标
                        Vector3 pos = SingleInstance<SceneManager>.instance.CurScene.GetScenePos(MainCharacterBase.instance.m_transform.position);
                        pos.x *= 720;
                        pos.y *= 720;
                        pos.z = -20;


                        forward.y = 0;
                        // Vector3.Angle is unsigned, from 0 to 180, so the sign comes from
                        // forward.x. Facing +x gives 90, which is negated to -90, a clockwise turn
                        // about z.
                        float angle = Vector3.Angle(Vector3.forward, forward);

                        if(forward.x > 0)
                        {
                            angle = -angle;
                        }
                        m_transform.eulerAngles = new Vector3(0, 0,angle );


                        m_transform.localPosition = pos;


                    }

                    break;
                case MiniMapPosType.Boss:
                case MiniMapPosType.Npc:
                case MiniMapPosType.Portal:



                    Vector3 curPos;
                    if (m_type == MiniMapPosType.Portal)
                    {
                        curPos = m_portal.position;
                    }
                    else if (m_type == MiniMapPosType.Boss)
                    {
                        curPos = m_character.m_transform.position;
                    }
                    else
                    {
                        curPos = m_npc.position;
                    }

                    // A zero anchoredPosition counts as not yet placed. A freshly spawned marker
                    // is therefore positioned even when m_perPos already equals its target.
                    if (m_transform.anchoredPosition == Vector2.zero || m_perPos != curPos)
                    {
                        m_perPos = curPos;
                        Vector2 pos1 = SingleInstance<SceneManager>.instance.CurScene.GetScenePos(curPos);
                        pos1.x *= 720;
                        pos1.y *= 720;
                        m_transform.anchoredPosition = pos1;
                    }
                    break;
                // Team member markers are left where they are.
                case MiniMapPosType.TeamMember:
                    break;
            }



        }
    }

}
