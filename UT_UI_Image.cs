/*
 * Draws one GUI element, either a texture animation or a solid-colour rectangle, with a text label
 * on top. Awake sorts the textures and takes its size from the first one, or builds a single-pixel
 * texture for a solid rectangle. Update steps the frame index by elapsed time and realigns to the
 * parent window or the screen. With a parent window, OnGUI draws nothing itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class UT_UI_Image : UT_UI_Base
{
    public string m_Text;
    public GUIStyle m_Style;

    public bool m_Sort = true;     // 排序
    public List<Texture> m_Textures;
    public float m_Speed = 1;     // 播放速率

    public bool m_SolidRect;      // 为 true 则是纯色矩形
    public Color m_SolidColor = Color.white;

    // 动画帧率
    [HideInInspector]
    public float m_Tm;            // 用时
    [HideInInspector]
    public int m_Idx;             // 当前帧序号

    UT_UI_Window m_Parent;
    Texture2D m_SolidTexture;     // made for a solid rect, destroyed with this image

    static int CompareName(Texture a, Texture b)
    {
        // The sort key is the integer after the last underscore, so "run_10" sorts after "run_2";
        // a name without a numeric suffix makes int.Parse throw.
        int aIdx = a.name.LastIndexOf("_") + 1;
        int bIdx = b.name.LastIndexOf("_") + 1;
        int aNum = int.Parse(a.name.Substring(aIdx));
        int bNum = int.Parse(b.name.Substring(bIdx));
        return aNum - bNum;
    }

    void Awake()
    {
        UT_UI_Align_Init();

        if (transform.parent)
        {
            m_Parent = transform.parent.GetComponent<UT_UI_Window>();
        }

        m_Tm = 0;

        // 处理 Texture 资源
        if (m_Textures.Count > 0)
        {
            if (m_Sort)
                m_Textures.Sort(CompareName);

            // The first texture after sorting sets the size, overriding any width and height set
            // beforehand.
            m_Width = m_Textures[0].width;
            m_Height = m_Textures[0].height;
        }
        else if ((m_SolidRect) && ((m_Width > 0) && (m_Height > 0)))
        {
            // DrawTexture stretches this one pixel over the whole rect.
            Texture2D tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            tex.SetPixel(0, 0, m_SolidColor);
            tex.Apply();
            m_Textures.Add(tex);
            m_SolidTexture = tex;
        }
    }

    void OnDestroy()
    {
        if (m_SolidTexture)
            Destroy(m_SolidTexture);
    }

    void Update()
    {
        // 动画帧率
        if ((m_Textures.Count > 1) && (m_Speed > 0))
        {
            // 累积经过时间, 增加动画帧数
            m_Tm += Time.deltaTime * m_Speed;
            // 当前帧序号
            m_Idx = (int)m_Tm;
            // 放完了 ? 从头播放
            if (m_Idx >= m_Textures.Count)
            {
                m_Idx = 0;
                // Subtracting the frame count keeps the leftover fraction: with 3 frames, 3.4
                // wraps to 0.4.
                m_Tm -= m_Textures.Count;
            }
        }

        if (m_Parent)
        {
            UT_UI_Align_Update(m_Parent.m_LastWidth, m_Parent.m_LastHeight);
        }
        else
        {
            UT_UI_Align_Update(Screen.width, Screen.height);
        }
    }

	void OnGUI()
	{
        if (m_Parent)
        {
            return;
        }

        UT_GUI();
	}

    public override void UT_GUI()
    {
        base.UT_GUI();

        Rect rect = GetRect();

        if (m_SolidRect)
        {
            if (m_Textures.Count > 0)
                GUI.DrawTexture(rect, m_Textures[0]);
        }
        else if (m_Textures.Count > 0)
        {
            // With one texture, Update never moves m_Idx, so it stays at its starting value.
            GUI.Label(rect, m_Textures[m_Idx]);
        }

        if (m_Style.font != null)
        {
            GUI.Label(rect, m_Text, m_Style);
        }
        else
        {
            GUI.Label(rect, m_Text);
        }

        base.UT_GUI_END();
    }
}
