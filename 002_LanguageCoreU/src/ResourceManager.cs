using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using UnityEngine;

/// <summary>
/// 资源管理 (component on CSharpManager, reached as MainManager.Instance.resourceManager):
/// the local cache, image downloads, countdowns on the player loop's clock, the store logo and
/// the try-on models.
///
/// Cache layout (all files directly in CacheDataPath = Application.dataPath + "/Cache/", so the
/// help panel's "clear data" removes them all):
///   EncryptForMD5(url without "?query")                     an image, stored as PNG (the same
///                                                           names ReqImageDownloadManager,
///                                                           HelpFunctionPanelCtrl and
///                                                           CommodityItemComponent use)
///   EncryptForMD5(url without "?query") + "_" + version     a try-on model package (zip), kept
///                                                           as downloaded; a new version is a
///                                                           new file
/// The store logo is not in the cache: it goes to dir + "dalravex" + MD5(account) + "/" +
/// MD5(account), where AccountManager.LoadLogoImage reads it.
/// </summary>
public class ResourceManager : MonoBehaviour
{
    #region 缓存
    /// <summary>
    /// 缓存目录, ends in "/"; made when missing.
    /// </summary>
    public string CacheDataPath
    {
        get
        {
            string path = Application.dataPath + "/Cache/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }

    /// <summary>
    /// MD5 of the text's UTF-8 bytes as 32 lower-case hex digits (cache and logo file names).
    /// </summary>
    public string EncryptForMD5(string text)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
    #endregion

    #region 图片下载
    /// <summary>
    /// 下载图片. IsCache (as cache_bool in ScriptCoreU.ResourceDownloadCoreU): true reads the
    /// image from the MD5-named cache file when it is there and writes it there after a network
    /// load (product thumbnails and colour swatches, shown again and again); false always asks
    /// the network and keeps nothing (2D try-on frames, refund and restock pictures).
    /// reqCount is the number of requests, as req_count there: a failed request is repeated until
    /// reqCount requests have failed, then the callback gets null.
    /// </summary>
    public void reqDownloadImage(string url, Action<Texture2D> callback, bool IsCache, int reqCount = 8)
    {
        StartCoroutine(doDownloadImage(url, callback, IsCache, reqCount));
    }

    IEnumerator doDownloadImage(string url, Action<Texture2D> callback, bool IsCache, int reqCount)
    {
        Texture2D texture = null;
        if (url != null && url.Trim().Length != 0)
        {
            string cacheFile = CacheDataPath + EncryptForMD5(url.Split('?')[0]);
            bool fromCache = IsCache && File.Exists(cacheFile);
            byte[] data = null;
            yield return doDownloadBytes(fromCache ? "file:///" + cacheFile : url, reqCount, delegate (byte[] bytes) { data = bytes; });
            if (data != null)
            {
                texture = new Texture2D(2, 2);
                if (!texture.LoadImage(data))
                {
                    texture = null;
                }
                else if (IsCache && !fromCache)
                {
                    File.WriteAllBytes(cacheFile, texture.EncodeToPNG());
                }
            }
        }
        if (callback != null)
        {
            callback(texture);
        }
    }

    /// <summary>
    /// WWW request repeated on error until reqCount requests have failed (at least one request);
    /// hands the bytes, or null after the last failure, to the callback.
    /// </summary>
    IEnumerator doDownloadBytes(string url, int reqCount, Action<byte[]> callback)
    {
        int count = Math.Max(1, reqCount);
        while (true)
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.error == null)
            {
                byte[] bytes = www.bytes;
                www.Dispose();
                callback(bytes);
                yield break;
            }
            Debug.Log(www.error + "+*+" + url);
            www.Dispose();
            count--;
            if (count <= 0)
            {
                callback(null);
                yield break;
            }
        }
    }
    #endregion

    #region 倒计时
    /// <summary>
    /// A running countdown; stop is set when it is cleared or replaced under its key.
    /// </summary>
    class DownTimeState
    {
        public bool stop = false;
    }

    private Dictionary<string, DownTimeState> downTimeStates = new Dictionary<string, DownTimeState>();

    /// <summary>
    /// 倒计时: count steps of step seconds on the player loop's clock. After each step tick gets
    /// the steps left (count-1 down to 0), then done runs. So count*step is the whole time:
    /// (5, tick, done, 1f) shows 4,3,2,1,0 and ends after 5 s; (1, null, done, 0.5f) runs done
    /// after 0.5 s. tick and done may be null.
    /// </summary>
    public void reqDownTime(int count, Action<int> tick, Action done, float step)
    {
        StartCoroutine(doDownTime(null, new DownTimeState(), count, tick, done, step));
    }

    /// <summary>
    /// 倒计时 under a key: an earlier countdown under the same key stops, this one takes its place.
    /// </summary>
    public void reqDownTimeForKey(string key, int count, Action<int> tick, Action done, float step)
    {
        clearDownTime(key);
        DownTimeState state = new DownTimeState();
        downTimeStates[key] = state;
        StartCoroutine(doDownTime(key, state, count, tick, done, step));
    }

    /// <summary>
    /// Stops the countdown under key (no more ticks, no done); also safe from inside its own tick.
    /// </summary>
    public void clearDownTime(string key)
    {
        DownTimeState state;
        if (key != null && downTimeStates.TryGetValue(key, out state))
        {
            state.stop = true;
            downTimeStates.Remove(key);
        }
    }

    IEnumerator doDownTime(string key, DownTimeState state, int count, Action<int> tick, Action done, float step)
    {
        // Each step ends at start + n*step on the clock, so frame lateness does not add up over the steps.
        float next = Time.time;
        while (count > 0)
        {
            next += step;
            while (Time.time < next)
            {
                yield return null;
            }
            if (state.stop)
            {
                yield break;
            }
            count--;
            if (tick != null)
            {
                tick(count);
            }
            if (state.stop)
            {
                yield break;
            }
        }
        // A stopped or replaced countdown has left already, so the key still names this one.
        if (key != null)
        {
            downTimeStates.Remove(key);
        }
        if (done != null)
        {
            done();
        }
    }
    #endregion

    #region Logo
    /// <summary>
    /// 保存商户Logo: downloads the logo and writes it as PNG to
    /// dir + "dalravex" + MD5(account) + "/" + MD5(account), which AccountManager.LoadLogoImage
    /// reads when that account is typed in.
    /// </summary>
    public void SaveLogoImage(string url, string dir, string account)
    {
        StartCoroutine(doDownloadImage(url, delegate (Texture2D texture)
        {
            if (texture == null)
            {
                return;
            }
            string folder = dir + "dalravex" + EncryptForMD5(account) + "/";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(folder + EncryptForMD5(account), texture.EncodeToPNG());
        }, false, 3));
    }
    #endregion

    #region 试戴模型
    /*
     * Try-on model package (the answer to a product's model_info.three_model_url; the kiosk keeps
     * it in the cache per URL and version). A zip file holding:
     *
     *   model.json            UTF-8 JSON:
     *     { "materials": [                      one entry per colour variant, in the product's
     *         { "name": "Black",                colour order (the counter reads "1/<count>")
     *           "parts": {                      material of each part of the model; each part
     *             "frame": {                    name becomes a child object with MeshFilter and
     *               "Shader": "Standard",       MeshRenderer (the mesh is engine art)
     *               "RenderingMode": "Opaque",  Opaque | Cutout | Fade | Transparent
     *               "_MainTex": "black.png",
     *               "_Color": "#202020FF",
     *               "_Metallic": 0.3 },
     *             "lens": { ... } } },
     *         ... ] }
     *     Keys of a part (all optional; the MaterialManager fields of the same name):
     *       "Shader", "RenderingMode"
     *       textures, naming an image entry of the zip: "_MainTex", "_MetallicGlossMap",
     *         "_SpecGlossMap", "_BumpMap", "_ParallaxMap", "_OcclusionMap", "_EmissionMap",
     *         "_DetailMask", "_DetailAlbedoMap", "_DetailNormalMap", "_Cube", "_MainTex_b"
     *       colours, "#RRGGBB" or "#RRGGBBAA": "_Color", "_SpecColor", "_EmissionColor",
     *         "_Albedo_Color", "_Color_b"
     *       numbers (a missing one counts as 0): "_Metallic", "_Glossiness", "_BumpScale",
     *         "_Parallax", "_OcclusionStrength", "_DetailNormalMapScale", "_UVSec", "_Opacty",
     *         "_Gloss", "_Cutoff", "_Depth"
     *   <any other entry>     a PNG or JPEG texture, named in model.json by its entry name
     *                         (e.g. "black.png"); it becomes a Texture2D of that name in
     *                         ModelJsonManager.materialTextureArray.
     * A package without model.json or without materials is incomplete.
     *
     * Coloured contact lenses (reqLoadTryMeitong) have no package: each MeitongInfoManager
     * model_30d_url entry (a colour's color_3d_img) is an image that becomes the lens's _MainTex,
     * with the shader named by the same index of material_shader. It is cached like any
     * reqDownloadImage(url, cb, true) image.
     *
     * The model object is made at once and put into its slot (TryManager.TryModel_N, added to
     * TryModel_N_List, under TryModel_N_parent, on the layer named ConstManager.Camera0N that
     * ModelJsonManager looks up), so the slot is taken while the download runs. It is filled when
     * the download is done; if it fails it leaves the slot again and is destroyed. The callback
     * then gets the slot, the load state (LoadNull: no URL, LoadError: download failed,
     * LoadIncomplete: unreadable package, LoadOK) and the product id. If the slot was cleared
     * (the object destroyed) meanwhile, nothing more happens.
     * IsContrast: every caller passes true; the model always goes to its own slot and camera
     * layer, which is what the contrast (split-screen) view needs, so there is nothing to choose.
     */

    private static readonly string[] RenderingModes = new string[] { "Opaque", "Cutout", "Fade", "Transparent" };

    /// <summary>
    /// 加载试戴模型 into the slot activeModel names.
    /// </summary>
    public void reqLoadTryModel(CommodityEntityTypeManager m_Type, string product_id, string modelUrl, int modelVersion, float A_Value, float DBL_Value,
        ModeltoActiveStateManager activeModel, bool IsContrast, Action<ModeltoActiveStateManager, ModelLoadedStateManager, string> callback)
    {
        GameObject model = newTryObject("TryModel_" + product_id, m_Type, product_id, activeModel);
        ModelJsonManager m_ModelJsonManager = model.GetComponent<ModelJsonManager>();
        m_ModelJsonManager.A_Value = A_Value;
        m_ModelJsonManager.DBL_Value = DBL_Value;
        StartCoroutine(doLoadTryModel(model, modelUrl, modelVersion, activeModel, product_id, callback));
    }

    IEnumerator doLoadTryModel(GameObject model, string modelUrl, int modelVersion, ModeltoActiveStateManager activeModel, string product_id,
        Action<ModeltoActiveStateManager, ModelLoadedStateManager, string> callback)
    {
        ModelLoadedStateManager state = ModelLoadedStateManager.LoadNull;
        if (modelUrl != null && modelUrl.Trim().Length != 0)
        {
            string cacheFile = CacheDataPath + EncryptForMD5(modelUrl.Split('?')[0]) + "_" + modelVersion;
            bool fromCache = File.Exists(cacheFile);
            byte[] data = null;
            yield return doDownloadBytes(fromCache ? "file:///" + cacheFile : modelUrl, 3, delegate (byte[] bytes) { data = bytes; });
            if (model == null)
            {
                yield break;
            }
            state = ModelLoadedStateManager.LoadError;
            if (data != null)
            {
                state = readModelPackage(model, data) ? ModelLoadedStateManager.LoadOK : ModelLoadedStateManager.LoadIncomplete;
                if (state == ModelLoadedStateManager.LoadOK && !fromCache)
                {
                    File.WriteAllBytes(cacheFile, data);
                }
            }
        }
        finishTryObject(model, activeModel, state, product_id, callback);
    }

    /// <summary>
    /// Fills the model from the package: textures, materialNameArray, materialData, one child per
    /// part; then puts on the first material. False when the package cannot be read or has no
    /// materials.
    /// </summary>
    bool readModelPackage(GameObject model, byte[] data)
    {
        try
        {
            Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
            using (ZipInputStream zip = new ZipInputStream(new MemoryStream(data)))
            {
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    if (entry.IsFile)
                    {
                        MemoryStream ms = new MemoryStream();
                        zip.CopyTo(ms);
                        entries[entry.Name] = ms.ToArray();
                    }
                }
            }
            if (!entries.ContainsKey("model.json"))
            {
                return false;
            }
            ModelJsonManager m_ModelJsonManager = model.GetComponent<ModelJsonManager>();
            List<Texture> textures = new List<Texture>();
            foreach (KeyValuePair<string, byte[]> item in entries)
            {
                if (item.Key == "model.json")
                {
                    continue;
                }
                Texture2D texture = new Texture2D(2, 2);
                if (texture.LoadImage(item.Value))
                {
                    texture.name = item.Key;
                    textures.Add(texture);
                }
            }
            m_ModelJsonManager.materialTextureArray = textures.ToArray();

            JsonData materials = JsonMapper.ToObject(Encoding.UTF8.GetString(entries["model.json"]).TrimStart('\uFEFF'))["materials"];
            List<string> names = new List<string>();
            List<string> parts = new List<string>();
            for (int i = 0; i < materials.Count; i++)
            {
                string name = materials[i]["name"].ToString();
                Dictionary<string, MaterialManager> partMaterials = new Dictionary<string, MaterialManager>();
                JsonData partsJson = materials[i]["parts"];
                foreach (string part in partsJson.Keys)
                {
                    partMaterials[part] = readMaterialManager(partsJson[part]);
                    if (!parts.Contains(part))
                    {
                        parts.Add(part);
                        GameObject child = new GameObject(part);
                        child.AddComponent<MeshFilter>();
                        child.AddComponent<MeshRenderer>();
                        child.layer = model.layer;
                        child.transform.SetParent(model.transform, false);
                    }
                }
                names.Add(name);
                m_ModelJsonManager.materialData[name] = partMaterials;
            }
            m_ModelJsonManager.materialNameArray = names.ToArray();
            if (names.Count == 0)
            {
                return false;
            }
            reqLoadTryMaterial(model, names[0]);
            m_ModelJsonManager.materialIndex = 0;
            m_ModelJsonManager.IsBeMaterial = true;
            return true;
        }
        catch (Exception e)
        {
            Debug.Log("模型包读取失败: " + e.Message);
            return false;
        }
    }

    MaterialManager readMaterialManager(JsonData p)
    {
        MaterialManager mm = new MaterialManager();
        mm.GetShader = jsonString(p, "Shader");
        mm.GetRenderingMode = jsonString(p, "RenderingMode");
        mm.GetMainTex = jsonString(p, "_MainTex");
        mm.GetMetallicGlossMap = jsonString(p, "_MetallicGlossMap");
        mm.GetSpecGlossMap = jsonString(p, "_SpecGlossMap");
        mm.GetBumpMap = jsonString(p, "_BumpMap");
        mm.GetParallaxMap = jsonString(p, "_ParallaxMap");
        mm.GetOcclusionMap = jsonString(p, "_OcclusionMap");
        mm.GetEmissionMap = jsonString(p, "_EmissionMap");
        mm.GetDetailMask = jsonString(p, "_DetailMask");
        mm.GetDetailAlbedoMap = jsonString(p, "_DetailAlbedoMap");
        mm.GetDetailNormalMap = jsonString(p, "_DetailNormalMap");
        mm.Get_Cube = jsonString(p, "_Cube");
        mm.GetMainTex_b = jsonString(p, "_MainTex_b");
        mm.GetColor = jsonString(p, "_Color");
        mm.GetSpecColor = jsonString(p, "_SpecColor");
        mm.GetEmissionColor = jsonString(p, "_EmissionColor");
        mm.GetAlbedo_Color = jsonString(p, "_Albedo_Color");
        mm.GetColor_b = jsonString(p, "_Color_b");
        mm.GetMetallic = jsonNumber(p, "_Metallic");
        mm.GetGlossiness = jsonNumber(p, "_Glossiness");
        mm.GetBumpScale = jsonNumber(p, "_BumpScale");
        mm.GetParallax = jsonNumber(p, "_Parallax");
        mm.GetOcclusionStrength = jsonNumber(p, "_OcclusionStrength");
        mm.GetDetailNormalMapScale = jsonNumber(p, "_DetailNormalMapScale");
        mm.GetUVSec = jsonNumber(p, "_UVSec");
        mm.Get_Opacty = jsonNumber(p, "_Opacty");
        mm.Get_Gloss = jsonNumber(p, "_Gloss");
        mm.Get_Cutoff = jsonNumber(p, "_Cutoff");
        mm.GetDepth = jsonNumber(p, "_Depth");
        return mm;
    }

    string jsonString(JsonData p, string key)
    {
        if (!((IDictionary)p).Contains(key) || p[key] == null)
        {
            return null;
        }
        return p[key].IsString ? p[key].ToString() : p[key].ToJson();
    }

    double jsonNumber(JsonData p, string key)
    {
        string value = jsonString(p, key);
        return value == null ? 0 : double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 切换材质: puts the named material of the model (ModelJsonManager.materialData) on each of
    /// its parts.
    /// </summary>
    public void reqLoadTryMaterial(GameObject _object, string materialName)
    {
        if (_object == null)
        {
            return;
        }
        ModelJsonManager m_ModelJsonManager = _object.GetComponent<ModelJsonManager>();
        if (m_ModelJsonManager == null || materialName == null || !m_ModelJsonManager.materialData.ContainsKey(materialName))
        {
            return;
        }
        foreach (KeyValuePair<string, MaterialManager> part in m_ModelJsonManager.materialData[materialName])
        {
            Transform child = _object.transform.Find(part.Key);
            MeshRenderer renderer = (child != null) ? child.GetComponent<MeshRenderer>() : null;
            if (renderer != null)
            {
                applyMaterial(renderer.material, part.Value, m_ModelJsonManager.materialTextureArray);
            }
        }
    }

    void applyMaterial(Material material, MaterialManager mm, Texture[] textures)
    {
        Shader shader = string.IsNullOrEmpty(mm.GetShader) ? null : Shader.Find(mm.GetShader);
        if (shader != null)
        {
            material.shader = shader;
        }
        int mode = Array.IndexOf(RenderingModes, mm.GetRenderingMode);
        if (mode >= 0)
        {
            material.SetFloat("_Mode", mode);
        }
        setTexture(material, "_MainTex", mm.GetMainTex, textures);
        setTexture(material, "_MetallicGlossMap", mm.GetMetallicGlossMap, textures);
        setTexture(material, "_SpecGlossMap", mm.GetSpecGlossMap, textures);
        setTexture(material, "_BumpMap", mm.GetBumpMap, textures);
        setTexture(material, "_ParallaxMap", mm.GetParallaxMap, textures);
        setTexture(material, "_OcclusionMap", mm.GetOcclusionMap, textures);
        setTexture(material, "_EmissionMap", mm.GetEmissionMap, textures);
        setTexture(material, "_DetailMask", mm.GetDetailMask, textures);
        setTexture(material, "_DetailAlbedoMap", mm.GetDetailAlbedoMap, textures);
        setTexture(material, "_DetailNormalMap", mm.GetDetailNormalMap, textures);
        setTexture(material, "_Cube", mm.Get_Cube, textures);
        setTexture(material, "_MainTex_b", mm.GetMainTex_b, textures);
        setColor(material, "_Color", mm.GetColor);
        setColor(material, "_SpecColor", mm.GetSpecColor);
        setColor(material, "_EmissionColor", mm.GetEmissionColor);
        setColor(material, "_Albedo_Color", mm.GetAlbedo_Color);
        setColor(material, "_Color_b", mm.GetColor_b);
        material.SetFloat("_Metallic", (float)mm.GetMetallic);
        material.SetFloat("_Glossiness", (float)mm.GetGlossiness);
        material.SetFloat("_BumpScale", (float)mm.GetBumpScale);
        material.SetFloat("_Parallax", (float)mm.GetParallax);
        material.SetFloat("_OcclusionStrength", (float)mm.GetOcclusionStrength);
        material.SetFloat("_DetailNormalMapScale", (float)mm.GetDetailNormalMapScale);
        material.SetFloat("_UVSec", (float)mm.GetUVSec);
        material.SetFloat("_Opacty", (float)mm.Get_Opacty);
        material.SetFloat("_Gloss", (float)mm.Get_Gloss);
        material.SetFloat("_Cutoff", (float)mm.Get_Cutoff);
        material.SetFloat("_Depth", (float)mm.GetDepth);
    }

    void setTexture(Material material, string property, string textureName, Texture[] textures)
    {
        if (string.IsNullOrEmpty(textureName) || textures == null)
        {
            return;
        }
        foreach (Texture texture in textures)
        {
            if (texture.name == textureName)
            {
                material.SetTexture(property, texture);
                return;
            }
        }
    }

    void setColor(Material material, string property, string value)
    {
        Color color;
        if (!string.IsNullOrEmpty(value) && ColorUtility.TryParseHtmlString(value, out color))
        {
            material.SetColor(property, color);
        }
    }

    /// <summary>
    /// 加载美瞳 into the slot activeModel names: a lens object (MeshFilter, MeshRenderer and
    /// ModelJsonManager with MeitongData) showing the image modelUrl with the shader modelShader.
    /// </summary>
    public void reqLoadTryMeitong(CommodityEntityTypeManager m_Type, MeitongInfoManager meitongData, string product_id, string modelUrl, string modelShader,
        ModeltoActiveStateManager activeModel, bool IsContrast, Action<ModeltoActiveStateManager, ModelLoadedStateManager, string> callback)
    {
        GameObject model = newTryObject("TryMeitong_" + product_id, m_Type, product_id, activeModel);
        model.AddComponent<MeshFilter>();
        model.AddComponent<MeshRenderer>();
        model.GetComponent<ModelJsonManager>().MeitongData = meitongData;
        StartCoroutine(doLoadMeitong(model, 0, modelUrl, modelShader, delegate (ModelLoadedStateManager state)
        {
            finishTryObject(model, activeModel, state, product_id, callback);
        }));
    }

    /// <summary>
    /// 美瞳换色: shows variant index of the lens (MeitongData.model_30d_url[index] with
    /// material_shader[index]).
    /// </summary>
    public void doLoadMaterialForMeitong(GameObject _object, int index)
    {
        ModelJsonManager m_ModelJsonManager = (_object != null) ? _object.GetComponent<ModelJsonManager>() : null;
        if (m_ModelJsonManager == null || m_ModelJsonManager.MeitongData == null || m_ModelJsonManager.MeitongData.model_30d_url == null
            || index < 0 || index >= m_ModelJsonManager.MeitongData.model_30d_url.Count)
        {
            return;
        }
        List<string> shaders = m_ModelJsonManager.MeitongData.material_shader;
        StartCoroutine(doLoadMeitong(_object, index, m_ModelJsonManager.MeitongData.model_30d_url[index],
            (shaders != null && index < shaders.Count) ? shaders[index] : null, null));
    }

    IEnumerator doLoadMeitong(GameObject model, int index, string url, string shaderName, Action<ModelLoadedStateManager> done)
    {
        if (url == null || url.Trim().Length == 0)
        {
            if (done != null)
            {
                done(ModelLoadedStateManager.LoadNull);
            }
            yield break;
        }
        Texture2D texture = null;
        yield return doDownloadImage(url, delegate (Texture2D t) { texture = t; }, true, 8);
        ModelJsonManager m_ModelJsonManager = (model != null) ? model.GetComponent<ModelJsonManager>() : null;
        // Gone meanwhile, or a later variant was asked for (TryManager sets materialIndex at once).
        if (m_ModelJsonManager == null || m_ModelJsonManager.materialIndex != index)
        {
            yield break;
        }
        if (texture != null)
        {
            Material material = model.GetComponent<MeshRenderer>().material;
            Shader shader = string.IsNullOrEmpty(shaderName) ? null : Shader.Find(shaderName);
            if (shader != null)
            {
                material.shader = shader;
            }
            material.SetTexture("_MainTex", texture);
        }
        if (done != null)
        {
            done(texture != null ? ModelLoadedStateManager.LoadOK : ModelLoadedStateManager.LoadError);
        }
    }

    /// <summary>
    /// Makes the slot's new object and puts it into the slot at once.
    /// </summary>
    GameObject newTryObject(string name, CommodityEntityTypeManager m_Type, string product_id, ModeltoActiveStateManager activeModel)
    {
        TryManager tryManager = MainManager.Instance.tryManager;
        GameObject model = new GameObject(name);
        int layer = LayerMask.NameToLayer(new string[] { ConstManager.Camera01, ConstManager.Camera02, ConstManager.Camera03, ConstManager.Camera04 }[(int)activeModel]);
        if (layer >= 0)
        {
            model.layer = layer;
        }
        Transform parent = new Transform[] { tryManager.TryModel_1_parent, tryManager.TryModel_2_parent, tryManager.TryModel_3_parent, tryManager.TryModel_4_parent }[(int)activeModel];
        if (parent != null)
        {
            model.transform.SetParent(parent, false);
        }
        ModelJsonManager m_ModelJsonManager = model.AddComponent<ModelJsonManager>();
        m_ModelJsonManager.m_Type = m_Type;
        m_ModelJsonManager.modelID = product_id;
        // ModelJsonManager.Start takes this scale as the base of the ±20 zoom.
        model.transform.localScale = m_ModelJsonManager.modelVector;
        setSlot(tryManager, activeModel, model);
        slotList(tryManager, activeModel).Add(model);
        return model;
    }

    /// <summary>
    /// A model that did not load leaves its slot and is destroyed; then the caller hears the state.
    /// </summary>
    void finishTryObject(GameObject model, ModeltoActiveStateManager activeModel, ModelLoadedStateManager state, string product_id,
        Action<ModeltoActiveStateManager, ModelLoadedStateManager, string> callback)
    {
        if (state != ModelLoadedStateManager.LoadOK)
        {
            TryManager tryManager = MainManager.Instance.tryManager;
            if (new GameObject[] { tryManager.TryModel_1, tryManager.TryModel_2, tryManager.TryModel_3, tryManager.TryModel_4 }[(int)activeModel] == model)
            {
                setSlot(tryManager, activeModel, null);
            }
            slotList(tryManager, activeModel).Remove(model);
            Destroy(model);
        }
        if (callback != null)
        {
            callback(activeModel, state, product_id);
        }
    }

    List<GameObject> slotList(TryManager tryManager, ModeltoActiveStateManager activeModel)
    {
        return new List<GameObject>[] { tryManager.TryModel_1_List, tryManager.TryModel_2_List, tryManager.TryModel_3_List, tryManager.TryModel_4_List }[(int)activeModel];
    }

    void setSlot(TryManager tryManager, ModeltoActiveStateManager activeModel, GameObject model)
    {
        switch (activeModel)
        {
            case ModeltoActiveStateManager.TryModel_1_Active: tryManager.TryModel_1 = model; break;
            case ModeltoActiveStateManager.TryModel_2_Active: tryManager.TryModel_2 = model; break;
            case ModeltoActiveStateManager.TryModel_3_Active: tryManager.TryModel_3 = model; break;
            case ModeltoActiveStateManager.TryModel_4_Active: tryManager.TryModel_4 = model; break;
        }
    }
    #endregion
}
