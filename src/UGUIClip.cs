/*
 * Makes renderers under this object clip to a UI rectangle. Their materials switch to the "_Clip"
 * variant of their shader, taken from replaceShader. The rectangle's world bounds are written into
 * the _MinX, _MinY, _MaxX and _MaxY properties. OnEnable runs Clip once per component when
 * isEnable is set, and calling Clip again refreshes the bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UGUIClip : MonoBehaviour
{
    public RectTransform content;
    private bool isOne = false;
    public bool isEnable = true;
    public Shader[] replaceShader;
    // Use this for initialization
    void Awake()
    {

    }

    void OnEnable()
    {
        if (isEnable && !isOne)
        {
            Clip();
            isOne = true;
        }
    }

    public void Clip()
    {
        // Without an assigned content, the object's own RectTransform sets the clip area.
        if (content == null)
            content = this.GetComponent<RectTransform>();


        Vector3[] corners = new Vector3[4];
        RectTransform t = content; // 通过该组件来获取围绕工作区的世界坐标  
        t.GetWorldCorners(corners);
        /* 
         * corners[0] : 左下角的坐标 
         *  
         * corners[1] : 左上角的坐标 
         *  
         * corners[2] : 右上角的坐标 
         *  
         * corners[3] : 右下角的坐标 
         *  
         */
        float _MinX = corners[0].x;
        // The bottom-left and top-right world corners give the min and the max.
        float _MinY = corners[0].y;
        float _MaxX = corners[2].x;
        float _MaxY = corners[2].y;
        // Inactive children are included.
        Renderer[] renders = this.transform.GetComponentsInChildren<Renderer>(true);
        Shader newShader = null;
        Renderer render = null;
        Material mat = null;
        // 保存着新旧Shader的集合  
        Dictionary<string, Shader> shaderDic = new Dictionary<string, Shader>();
        for (int k = 0; k < replaceShader.Length; k++)
        {
            // Keyed by shader name; two entries with the same name make Add throw.
            shaderDic.Add(replaceShader[k].name, replaceShader[k]);
        }
        for (int i = 0; i < renders.Length; i++)
        {
            render = renders[i];
            // Shared materials are changed in place, so every renderer using the same material
            // sees the new shader and bounds.
            Material[] materials = render.sharedMaterials;
            for (int j = 0; j < materials.Length; j++)
            {
                mat = materials[j];
                string shaderName = mat.shader.name;
                bool isAlreayReplaced = shaderName.EndsWith("_Clip");
                //如果已经替换过则使用Shader进行裁剪
                string targetShaderName = isAlreayReplaced ? shaderName : shaderName + "_Clip";
                bool canReplace = false;
                // A shader "X" is swapped only when "X_Clip" is listed. A material already ending
                // in "_Clip" and listed keeps its shader and only has its bounds refreshed.
                if (shaderDic.ContainsKey(targetShaderName))
                {
                    newShader = shaderDic[targetShaderName];
                    canReplace = true;
                }
                if (!canReplace) continue;
                if (!isAlreayReplaced)
                    mat.shader = newShader;
                if (mat.HasProperty("_MinX"))
                {
                    mat.SetFloat("_MinX", _MinX);
                    mat.SetFloat("_MinY", _MinY);
                    mat.SetFloat("_MaxX", _MaxX);
                    mat.SetFloat("_MaxY", _MaxY);
                }
            }
        }
    }
}
