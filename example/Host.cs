// Example host: does BepInEx's part and the game's, on the stand-ins in stubs/.
using System;
using System.Reflection;
using BepInEx;
using DonationButton;
using RoR2.UI;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        LoadPlugin();
        ClickButtons(OpenMenu("GenericMenuButton (Singleplayer)"));
    }

    // As BepInEx does: names the plugin, then adds and so wakes it.
    public static void LoadPlugin()
    {
        BepInPlugin info = typeof(Plugin).GetCustomAttribute<BepInPlugin>();
        Console.WriteLine($"Loading {info.Name} {info.Version} ({info.GUID})");
        new GameObject("Manager").AddComponent<Plugin>();
    }

    // As the game does: builds a menu down to the button, then wakes it.
    public static Transform OpenMenu(string button)
    {
        GameObject menu = new GameObject("Menu"), child = menu;
        foreach (string name in new[] { "SafeZone", "GenericMenuButtonPanel", "JuicePanel", button })
        {
            Transform parent = child.transform;
            child = new GameObject(name);
            child.transform.parent = parent;
        }
        child.AddComponent<HGButton>().onClick.AddListener(() => Console.WriteLine("Starting singleplayer"));
        child.AddComponent<LanguageTextMeshController>().token = "TITLE_SINGLEPLAYER";
        menu.AddComponent<RoR2.UI.MainMenu.BaseMainMenuScreen>();
        return menu.transform.Find("SafeZone/GenericMenuButtonPanel");
    }

    // As a player does: reads and clicks each button on the panel.
    public static void ClickButtons(Transform panel)
    {
        foreach (Transform button in panel)
        {
            HGButton hg = button.GetComponent<HGButton>();
            if (hg)
            {
                Console.WriteLine($"{button.GetComponent<LanguageTextMeshController>().token} | {hg.hoverToken} | {button.localPosition} x {button.localScale}");
                hg.onClick.Invoke();
            }
        }
    }
}
