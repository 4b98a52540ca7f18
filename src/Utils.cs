using System;
using System.Collections.Generic;

public class ToolUtil
{
    /** career names, indexed by career number */
    public static string[] career = { "无", "战士", "法师", "道士" };
}

public class TimeTransform
{
    /** Unix seconds now */
    public static long GetUnix()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}

public class DataUtils
{
    /** percent-encoding in UTF-8 */
    public static string UrlEncode(string text)
    {
        return Uri.EscapeDataString(text);
    }
}

public class JsonUtil
{
    /** The value at key as text; a dotted key walks nested objects; "" when missing. */
    public static string getString(Dictionary<string, object> dic, string key)
    {
        object value = dic;
        foreach (string part in key.Split('.'))
        {
            Dictionary<string, object> obj = value as Dictionary<string, object>;
            if (obj == null || !obj.TryGetValue(part, out value)) return "";
        }
        return value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
    }
}
