/*
 * Keeps one money balance, shows it in a Text on the same object and persists it through
 * PlayerPrefs. A player instance loads and overwrites the stored balance, while a non-player
 * instance holds earnings that each Save adds to the stored balance before resetting them to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

public class Money : MonoBehaviour
{
    static Money instance;

    [Obfuscation(Exclude = true)]
    public int money;
    Text text;

    public bool isPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // The last instance to start becomes the shared one; an earlier one only causes an error
        // log.
        if (instance != null) Debug.LogError(Strings.MultipleMoneyScripts);

        text = GetComponent<Text>();

        if (isPlayer)
        {
            money = PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0);
            UpdateText();
        }

        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void Save()
    {
        if (instance)
        {
            if (instance.isPlayer)
            {
                PlayerPrefs.SetInt(Strings.PlayerPrefsMoney,
                instance.money);
                PlayerPrefs.Save();
            }
            else
            {
                // With 100 stored, AddMoney(20) shows 20, stores 120, then resets money to 0.
                PlayerPrefs.SetInt(Strings.PlayerPrefsMoney,
                PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0) +
                instance.money);
                PlayerPrefs.Save();
                instance.money = 0;
            }
        }
    }

    public void UpdateText()
    {
        if (text)
        {
            text.text = Strings.MoneyText + money;
        }
    }

    public static void AddMoney(int toAdd)
    {
        if (instance)
        {
            instance.money += toAdd;
            instance.UpdateText();
            Save();
        }
    }

    public static void SubtractMoney(int toSubtract)
    {
        if (instance)
        {
            instance.money -= toSubtract;
            instance.UpdateText();
            Save();
        }
    }

    public static int GetMoney()
    {
        if (instance)
        {
            // For a non-player instance this is the unsaved amount, not the stored balance.
            return instance.money;
        }
        else
        {
            return PlayerPrefs.GetInt(Strings.PlayerPrefsMoney, 0);
        }
    }

    [ContextMenu("Parayı Maxla")]
    private void Max()
    {
        PlayerPrefs.SetInt(Strings.PlayerPrefsMoney, 9999999);
    }

    [ContextMenu("Parayı Minle")]
    private void Min()
    {
        // Clears every PlayerPrefs key, not only the money entry.
        PlayerPrefs.DeleteAll();
    }
}
