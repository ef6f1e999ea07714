/*
 * Serializable record for one model: an online code, a version, one local model path, and a list
 * of model paths with an index into that list used while adjusting. All properties are plain
 * pass-throughs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 模型信息管理
/// </summary>
[Serializable]
public class ModelInfoManager
{
    /// <summary>
    /// The code and the single path start as empty strings, not null.
    /// </summary>
    private string m_code=string.Empty;
    /// <summary>
    /// 在线库编号
    /// </summary>
    public string code
    {
        get
        {
            return m_code;
        }
        set
        {
            m_code = value;
        }
    }

    private int m_version = 1;
    /// <summary>
    /// 模型版本
    /// </summary>
    public int version
    {
        get
        {
            return m_version;
        }
        set
        {
            m_version = value;
        }
    }

    private string m_model_30d_url = string.Empty;
    /// <summary>
    /// 模型本地路径
    /// </summary>
    public string model_30d_url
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

    /// <summary>
    /// Nothing here keeps try20dIndex inside model_20d_url, which stays null until assigned, so
    /// callers check both before indexing.
    /// </summary>
    private int m_try20dIndex;
    /// <summary>
    /// 调整20D的索引,当前调整的20D数组中每个模型的索引值
    /// </summary>
    public int try20dIndex
    {
        get
        {
            return m_try20dIndex;
        }
        set
        {
            m_try20dIndex = value;
        }
    }

    private List<string> m_model_20d_url;
    /// <summary>
    /// 模型本地路径,调整20D需要的模型
    /// </summary>
    public List<string> model_20d_url
    {
        get
        {
            return m_model_20d_url;
        }
        set
        {
            m_model_20d_url = value;
        }
    }
}
