using System.Globalization;
using LitJson;

/// <summary>
/// Reads table values. The Value helpers are called on any JsonData and read the value given; an
/// absent value gives 0, an empty string or false.
/// </summary>
public static class JsonDataExtension
{
    public static int ToInt(this JsonData data)
    {
        if (data.IsInt) return (int)data;
        if (data.IsLong) return (int)(long)data;
        if (data.IsDouble) return (int)(double)data;
        return int.Parse(data.ToString(), CultureInfo.InvariantCulture);
    }

    public static int ValueInt(this JsonData jd, JsonData value)
    {
        return IsAbsent(value) ? 0 : value.ToInt();
    }

    public static string ValueStr(this JsonData jd, JsonData value)
    {
        return IsAbsent(value) ? string.Empty : value.ToString();
    }

    public static bool ValueBool(this JsonData jd, JsonData value)
    {
        if (IsAbsent(value)) return false;
        return value.IsBoolean ? (bool)value : bool.Parse(value.ToString());
    }

    public static float ValueFloat(this JsonData jd, JsonData value)
    {
        if (IsAbsent(value)) return 0f;
        if (value.IsDouble) return (float)(double)value;
        if (value.IsInt || value.IsLong) return value.ToInt();
        return float.Parse(value.ToString(), CultureInfo.InvariantCulture);
    }

    private static bool IsAbsent(JsonData value)
    {
        return value == null || value.GetJsonType() == JsonType.None;
    }
}
