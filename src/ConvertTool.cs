using System;

/// <summary>
/// Splits table cells into typed arrays.
/// </summary>
public static class ConvertTool
{
    /// <summary>
    /// "1|2|3" with '|' gives {1, 2, 3}. An empty or null string gives null, which callers check.
    /// </summary>
    public static T[] StringToAnyTypeArray<T>(string str, char separator)
    {
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        string[] parts = str.Split(separator);
        T[] result = new T[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = (T)Convert.ChangeType(parts[i], typeof(T));
        }
        return result;
    }
}
