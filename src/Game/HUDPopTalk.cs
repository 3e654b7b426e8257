/*
 * Shows a timed speech bubble. Show sets the text with a line break every 15 characters and
 * restarts the timer. Update turns the bubble to face the main camera, scales it with distance,
 * sizes the background to the text, and deactivates the object once showDuration has passed.
 */
using System;
using UnityEngine;

namespace Game
{
    public class HUDPopTalk : MonoBehaviour
    {
        public float scaleRate = 0.09f;

        public float scaleMin;

        public float scaleMax = 0.84f;

        public float offsetY = 0.8f;

        public float offsetWidth = 1;

        public float offsetHeight = 1;

        public float showDuration = 1f;

        float oneSize = 0.36f;

        Camera hudCamera;

        SpriteRenderer spriteRenderer;

        [HideInInspector]
        TextMesh textMesh;

        float deltaTime;

        int contentLength;

        void Awake()
        {
            spriteRenderer = GetComponentInChildren<SpriteRenderer>();

            textMesh = GetComponentInChildren<TextMesh>();

            deltaTime = 0;
        }

        /// <summary>
        /// The offset argument replaces the inspector value of offsetY on every call.
        /// </summary>
        public void Show(string content, float offset = 0.2f)
        {
            offsetY = offset;
            contentLength = content.Length;
            //15个字符换下一行
            textMesh.text = InsertFormat(content, 15, "\n");
            deltaTime = 0;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 字符穿每批次插入
        /// </summary>
        /// <param name="input"></param>
        /// <param name="interval"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string InsertFormat(string input, int interval, string value)
        {
            //用循环的方法实现每interval个字符插入一个
            for (int i = interval; i < input.Length; input = input.Insert(i, value), i += interval + 1) ;
            // Breaks after every interval characters of the input, stepping interval + 1 to skip
            // the one-character separator: 35 characters at 15 get breaks at 15 and 31. Input of
            // interval length or less comes back unchanged.
            return input;
        }

        void Update()
        {
            deltaTime = deltaTime + Time.deltaTime;
            if (deltaTime > showDuration)
            {
                gameObject.SetActive(false);
                return;
            }

            // With no main camera the frame skips layout, but the timer above still hides the
            // bubble on time.
            if (hudCamera == null)
            {
                hudCamera = Camera.main;
                if (hudCamera == null)
                {
                    return;
                }
            }

            transform.rotation = hudCamera.transform.rotation;

            // Scale is the distance times scaleRate, clamped to scaleMin..scaleMax; 5 units at
            // 0.09 gives 0.45.
            float distance = Vector3.Distance(transform.position, hudCamera.transform.position) * scaleRate;
            transform.localScale = Vector3.one * Mathf.Clamp(distance, scaleMin, scaleMax);
            // Height units are ceil(0.36 * length / 15), which also raise the bubble; 50
            // characters give ceil(1.2) = 2.
            float lines = (float)Math.Ceiling((oneSize * contentLength) / 15);
            transform.localPosition = Vector3.up * (lines + offsetY);

            float weith;
            // Above 15 characters the text wraps, so the width is fixed at 15 × 0.36 = 5.4 and
            // lines align left. Shorter text is centred and sized to its length. The background
            // gets one extra unit in each direction.
            if (contentLength > 15)
            {
                textMesh.alignment = TextAlignment.Left;
                weith = oneSize * 15;
            }
            else
            {
                textMesh.alignment = TextAlignment.Center;
                weith = oneSize * contentLength;
            }
            spriteRenderer.size = new Vector2(weith + 1, lines + 1);
        }
    }
}
