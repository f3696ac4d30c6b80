/// <summary>
/// Shared keys and texts: the settings and preferences keys, the error messages and the money
/// label.
/// </summary>
public static class Strings
{
    public const string EnemyObjectsName = "EnemyObjects";
    public const string EnemyObjectsNameNotFound = "No enemy cars are stored in the game settings.";
    public const string MultipleMoneyScripts = "There is more than one Money script in the scene.";
    public const string PlayerPrefsMoney = "Money";
    public const string MoneyText = "Money: ";
}
