// Stand-in for the Unity engine: a colour gradient as the inspector sets it (colour and alpha keys), sampled by time.
namespace UnityEngine
{
    public struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
    public struct GradientAlphaKey { public float alpha; public float time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }

    [System.Serializable]
    public class Gradient
    {
        // Unity's default gradient: opaque white from 0 to 1.
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        // Blends linearly between the two keys around time; before the first or after the last key it holds that key.
        public Color Evaluate(float time)
        {
            Color c = colorKeys[colorKeys.Length - 1].color;
            for (int i = 0; i < colorKeys.Length; i++)
                if (time <= colorKeys[i].time) { c = i == 0 ? colorKeys[0].color : Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color, (time - colorKeys[i - 1].time) / Mathf.Max(colorKeys[i].time - colorKeys[i - 1].time, 1e-6f)); break; }
            float a = alphaKeys[alphaKeys.Length - 1].alpha;
            for (int i = 0; i < alphaKeys.Length; i++)
                if (time <= alphaKeys[i].time) { a = i == 0 ? alphaKeys[0].alpha : Mathf.Lerp(alphaKeys[i - 1].alpha, alphaKeys[i].alpha, (time - alphaKeys[i - 1].time) / Mathf.Max(alphaKeys[i].time - alphaKeys[i - 1].time, 1e-6f)); break; }
            c.a = a;
            return c;
        }
    }
}
