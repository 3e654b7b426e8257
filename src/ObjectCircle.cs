/*
 * Each frame, in the editor as well as in play, lays out every child on a horizontal circle around
 * this object, keeping each child's own height.
 */
using UnityEngine;
using Game;
using DG.Tweening;

[ExecuteInEditMode]
public class ObjectCircle : MonoBehaviour {

    public float StartAngle = 0f;

    public float Radius = 10f;
    public float AngleInterval = 10f;
    void Update()
    {
        float start = StartAngle * Mathf.Deg2Rad;
        float angle = AngleInterval * Mathf.Deg2Rad;

        for (int i = 0; i < transform.childCount; i++)
        {
            // With StartAngle 0, AngleInterval 10 and Radius 10, child 1 sits at 10 degrees: x ≈
            // 9.85, z ≈ 1.74.
            Vector3 pos = new Vector3(Mathf.Cos(start + i * angle),
                transform.GetChild(i).localPosition.y, Mathf.Sin(start + i * angle));
            pos.x *= Radius;
            pos.z *= Radius;
            transform.GetChild(i).localPosition = pos;
            transform.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0, -AngleInterval * i, 0));
            Debug.DrawLine(transform.GetChild(i).transform.position, transform.position, Color.red, 1);
        }
    }
}
