using System.Collections.Generic;

// Values stored by name that last across scene loads, such as the enemy cars chosen before a race.
public static class GameSettings
{
    static Dictionary<string, object> settings = new Dictionary<string, object>();

    public static void Set(string name, object value)
    {
        settings[name] = value;
    }

    // Gives null where nothing is stored under name.
    public static object Get(string name)
    {
        settings.TryGetValue(name, out object value);
        return value;
    }

    public static void Remove(string name)
    {
        settings.Remove(name);
    }
}
