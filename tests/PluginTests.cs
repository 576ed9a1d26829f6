/*
 * Checks that the loaded plugin adds two donate buttons to a singleplayer title menu, each opening
 * a Ko-fi page, and adds none to a menu with another button, by comparing all console output.
 */
using System;
using System.IO;
using RoR2.UI;
using UnityEngine;
using Xunit;

public class PluginTests
{
    private StringWriter output = new StringWriter();

    // BepInEx loads the plugin once; a second load would add a second hook.
    static PluginTests() => Host.LoadPlugin();

    /// <summary>
    /// xUnit builds an instance per test, so each test writes to its own writer; the static
    /// constructor's loading line comes first and is not captured.
    /// </summary>
    public PluginTests() => Console.SetOut(output);

    [Fact]
    public void TitleMenuGetsTwoDonateButtonsThatOpenKofi()
    {
        Transform panel = Host.OpenMenu("GenericMenuButton (Singleplayer)");
        Host.ClickButtons(panel);
        // The original button sits under JuicePanel, so ClickButtons never reaches it, and
        // invoking it here shows its own listener still runs.
        panel.Find("JuicePanel/GenericMenuButton (Singleplayer)").GetComponent<HGButton>().onClick.Invoke();
        string donate = "Donate to Alex | Open up Alex's Ko-fi in your default web browser. | ";
        string kofi = " x (2, 2, 2)\nOpenURL: https://ko-fi.com/alexsample\n";
        Assert.Equal(donate + "(500, -800, 0)" + kofi + donate + "(1000, -500, 0)" + kofi + "Starting singleplayer\n", output.ToString());
    }

    [Fact]
    public void MenuWithoutSingleplayerButtonGetsNoButtons()
    {
        Host.ClickButtons(Host.OpenMenu("GenericMenuButton (Settings)"));
        Assert.Equal("", output.ToString());
    }
}
