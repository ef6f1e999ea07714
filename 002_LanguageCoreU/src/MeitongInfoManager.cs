/*
 * Serializable holder of two string lists, model URLs and material shader names, both null until
 * assigned. Nothing here keeps the two lists the same length or pairs their entries.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 眉瞳信息
/// </summary>
[Serializable]
public class MeitongInfoManager
{
    private List<string> m_model_30d_url;
    /// <summary>
    /// 模型url链接
    /// </summary>
    public List<string> model_30d_url
    {
        get
        {
            return m_model_30d_url;
        }
        set
        {
            m_model_30d_url = value;
        }
    }

    private List<string> m_material_shader;
    /// <summary>
    /// 模型材质
    /// </summary>
    public List<string> material_shader
    {
        get
        {
            return m_material_shader;
        }
        set
        {
            m_material_shader = value;
        }
    }
}
