/*
 * A circle given by a centre and a radius, used to test whether a point lies inside and to get
 * points along its edge.
 */
using UnityEngine;

namespace Game
{
    public class Circle
    {
        public Vector3 Center;
        public float Radius = 0;

        public Circle(Vector3 center, float radius)
        {
            Center = center;
            this.Radius = radius;
        }

        public bool Contains(Vector3 point)
        {
            // Squared distances avoid a square root. Points on the edge count as inside, and the
            // distance includes all three axes.
            return (point - Center).sqrMagnitude <= (Radius * Radius);
        }

        public Vector3 Eval(float t)
        {
            // t is in radians, and the point lies in the XY plane at Center.z. For example, t = 0
            // gives Center plus (Radius, 0, 0).
            return new Vector3(Center.x + Radius * Mathf.Cos(t), Center.y + Radius * Mathf.Sin(t), Center.z);
        }

    }
}
