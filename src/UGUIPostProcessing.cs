/*
 * Applies a material as a full-screen image effect with per-instance property overrides.
 * MaterialProcessData describes one shader property by name, type and typed value.
 * UGUIPostProcessing copies effect once into its own material and writes each listed value into
 * that copy in SetValue. OnRenderImage then blits each rendered frame through the copy, so the
 * shared effect asset is not modified.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class MaterialProcessData
{
    /// <summary>
    /// shade中对应的名字
    /// </summary>
    public string name;
    /// <summary>
    /// 输入的类型
    /// </summary>
    public EMaterialProcessData type;
    /// <summary>
    /// 编辑中输入的值
    /// </summary>
    public string value;
    /// <summary>
    /// 如果是颜色：例如255，255，255，255
    /// </summary>
    public Color color;
    /// <summary>
    /// 如果是向量：例如1,2,3,4
    /// </summary>
    public Vector4 v4;
    /// <summary>
    /// 浮点值
    /// </summary>
    public float f1;
    /// <summary>
    /// 整数值
    /// </summary>
    public int intValue;
}

public class UGUIPostProcessing : MonoBehaviour
{
    /// <summary>
    /// 需要处理的材质球
    /// </summary>
    public Material effect;
    /// <summary>
    /// 处理后的材质球
    /// </summary>
    private Material instanceEffect;
    /// <summary>
    /// 对应编辑的值
    /// </summary>
    [SerializeField]
    public List<MaterialProcessData> valList = new List<MaterialProcessData>();
    // Use this for initialization
    void Awake()
    {
        SetValue();
    }

    public void SetValue()
    {
        if (effect == null)
            return;
        if (instanceEffect == null)
        {
            // Created only once; later SetValue calls reapply valList to the same copy.
            instanceEffect = new Material(effect);
        }
        foreach (var item in valList)
        {
            // Entries naming a property the material lacks are skipped.
            if (instanceEffect.HasProperty(item.name))
            {
                // Vector2, Vector3 and Vector4 entries all write the full v4.
                if (item.type == EMaterialProcessData.Vector2 || item.type == EMaterialProcessData.Vector3 || item.type == EMaterialProcessData.Vector4)
                {
                    instanceEffect.SetVector(item.name, item.v4);
                }
                if (item.type == EMaterialProcessData.Color)
                {
                    instanceEffect.SetColor(item.name, item.color);
                }
                if (item.type == EMaterialProcessData.Float)
                {
                    instanceEffect.SetFloat(item.name, item.f1);
                }
                if (item.type == EMaterialProcessData.Int)
                {
                    // Int values are stored through SetFloat.
                    instanceEffect.SetFloat(item.name, item.intValue);
                }
            }
        }
    }

    public Vector4 GetV4(string val)
    {
        Vector4 v4 = new Vector4();
        // Expects comma-separated numbers, e.g. "1,2,3,4". z and w stay 0 when absent, and fewer
        // than two parts throws. Convert.ToSingle follows the current culture.
        string[] res = val.Split(',');
        v4.x = Convert.ToSingle(res[0]);
        v4.y = Convert.ToSingle(res[1]);
        if (res.Length >= 3)
            v4.z = Convert.ToSingle(res[2]);
        if (res.Length >= 4)
            v4.w = Convert.ToSingle(res[3]);
        return v4;
    }

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Without a material, the frame is copied through unchanged.
        if (instanceEffect == null)
        {
            Graphics.Blit(source, destination);
            return;
        }
        Graphics.Blit(source, destination, instanceEffect);
    }
}
