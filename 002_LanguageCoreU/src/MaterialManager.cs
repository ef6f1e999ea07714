/*
 * A serializable property bag for a material's shader settings. It holds shader name, rendering
 * mode, texture and color references as strings, and numeric settings as doubles. Each private
 * field has a matching Get-prefixed property that both reads and writes it without validation or
 * conversion. Separator comments split the fields into three groups: standard-shader-style maps
 * and factors, a group with albedo color, opacity, cube, gloss and cutoff, and a group of "_b"
 * color and texture plus depth.
 */
using UnityEngine;
/// <summary>
/// 材质和Shader数据
/// </summary>
[System.Serializable]
public class MaterialManager
{
    /// <summary>
    /// The constructor sets nothing. Until assigned, every string property is null and every double
    /// is 0.
    /// </summary>
    public MaterialManager()
    {

    }

    /// <summary>
    /// Mmaps 按 Opaque标签划分
    /// </summary>
    private string Shader;

    /// <summary>
    /// Despite the Get prefix, each property here also has a setter that overwrites the field
    /// directly.
    /// </summary>
    public string GetShader
    {
        get { return Shader; }
        set { Shader = value; }
    }

    /// <summary>
    /// Mmaps 按 Renderingmode划分
    /// </summary>
    private string RenderingMode;

    public string GetRenderingMode
    {
        get { return RenderingMode; }
        set { RenderingMode = value; }
    }

    /// <summary>
    /// Mmaps 按 Material标签划分
    /// </summary>
    private string _MainTex;

    public string GetMainTex
    {
        get { return _MainTex; }
        set { _MainTex = value; }
    }

    private string _Color;

    /// <summary>
    /// Colors are kept as strings. This class enforces no format, so whoever reads them must parse
    /// whatever the writer stored.
    /// </summary>
    public string GetColor
    {
        get { return _Color; }
        set { _Color = value; }
    }

    private string _MetallicGlossMap;

    public string GetMetallicGlossMap
    {
        get { return _MetallicGlossMap; }
        set { _MetallicGlossMap = value; }
    }

    private string _SpecGlossMap;

    public string GetSpecGlossMap
    {
        get { return _SpecGlossMap; }
        set { _SpecGlossMap = value; }
    }

    private double _Metallic;

    /// <summary>
    /// Numeric factors are doubles with no range clamp here. Any value set is returned unchanged.
    /// </summary>
    public double GetMetallic
    {
        get { return _Metallic; }
        set { _Metallic = value; }
    }

    private double _Glossiness;

    public double GetGlossiness
    {
        get { return _Glossiness; }
        set { _Glossiness = value; }
    }

    private string _SpecColor;

    public string GetSpecColor
    {
        get { return _SpecColor; }
        set { _SpecColor = value; }
    }


    private string _BumpMap;
    /// <summary>
    /// Texture slots hold a string reference, not a loaded texture. Resolving it to an asset
    /// happens elsewhere.
    /// </summary>
    public string GetBumpMap
    {
        get { return _BumpMap; }
        set { _BumpMap = value; }
    }

    private double _BumpScale;

    public double GetBumpScale
    {
        get { return _BumpScale; }
        set { _BumpScale = value; }
    }

    private string _ParallaxMap;

    public string GetParallaxMap
    {
        get { return _ParallaxMap; }
        set { _ParallaxMap = value; }
    }

    private double _Parallax;

    public double GetParallax
    {
        get { return _Parallax; }
        set { _Parallax = value; }
    }

    private string _OcclusionMap;

    public string GetOcclusionMap
    {
        get { return _OcclusionMap; }
        set { _OcclusionMap = value; }
    }

    private double _OcclusionStrength;

    public double GetOcclusionStrength
    {
        get { return _OcclusionStrength; }
        set { _OcclusionStrength = value; }
    }

    private string _EmissionMap;

    public string GetEmissionMap
    {
        get { return _EmissionMap; }
        set { _EmissionMap = value; }
    }

    private string _EmissionColor;

    public string GetEmissionColor
    {
        get { return _EmissionColor; }
        set { _EmissionColor = value; }
    }

    private string _DetailMask;

    public string GetDetailMask
    {
        get { return _DetailMask; }
        set { _DetailMask = value; }
    }

    private string _DetailAlbedoMap;
    public string GetDetailAlbedoMap
    {
        get { return _DetailAlbedoMap; }
        set { _DetailAlbedoMap = value; }
    }

    private string _DetailNormalMap;

    public string GetDetailNormalMap
    {
        get { return _DetailNormalMap; }
        set { _DetailNormalMap = value; }
    }

    private double _DetailNormalMapScale;

    public double GetDetailNormalMapScale
    {
        get { return _DetailNormalMapScale; }
        set { _DetailNormalMapScale = value; }
    }

    private double _UVSec;

    /// <summary>
    /// _UVSec is stored as a double like the other numeric settings, so any UV set index arrives
    /// here in floating-point form.
    /// </summary>
    public double GetUVSec
    {
        get { return _UVSec; }
        set { _UVSec = value; }
    }

    //----------------------------------------------------------------------------//
    private string _Albedo_Color;

    /// <summary>
    /// The properties after this separator belong to the second group of settings and share no
    /// storage with the first group's color or texture.
    /// </summary>
    public string GetAlbedo_Color
    {
        get { return _Albedo_Color; }
        set { _Albedo_Color = value; }
    }

    private double _Opacty;

    /// <summary>
    /// The property name keeps the Opacty spelling of its field. Code that maps by name must use
    /// that spelling.
    /// </summary>
    public double Get_Opacty
    {
        get { return _Opacty; }
        set { _Opacty = value; }
    }

    private string _Cube;

    public string Get_Cube
    {
        get { return _Cube; }
        set { _Cube = value; }
    }


    private double _Gloss;

    public double Get_Gloss
    {
        get { return _Gloss; }
        set { _Gloss = value; }
    }

    private double _Cutoff;

    public double Get_Cutoff
    {
        get { return _Cutoff; }
        set { _Cutoff = value; }
    }

    //-----------------------------------------------------------------------------//
    private string _Color_b;

    /// <summary>
    /// The "_b" color and texture are stored separately from _Color and _MainTex, so setting one
    /// pair leaves the other unchanged.
    /// </summary>
    public string GetColor_b
    {
        get { return _Color_b; }
        set { _Color_b = value; }
    }

    private string _MainTex_b;

    public string GetMainTex_b
    {
        get { return _MainTex_b; }
        set { _MainTex_b = value; }
    }

    private double _Depth;

    public double GetDepth
    {
        get { return _Depth; }
        set { _Depth = value; }
    }
    //------------------------------------------------------------------------------//

}
