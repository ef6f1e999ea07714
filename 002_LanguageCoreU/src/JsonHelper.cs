using LitJson;

/// <summary>
/// JSON text of any object, through LitJson.
/// </summary>
public static class JsonHelper
{
    public static string Serialize(object obj)
    {
        return JsonMapper.ToJson(obj);
    }
}
