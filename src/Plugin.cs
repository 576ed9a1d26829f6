/*
 * Adds two donation buttons to the game's main menu by hooking each main menu screen's Awake. The
 * plugin's own Awake registers the hook once. After the game's original Awake runs, the hook
 * clones the singleplayer menu button twice onto the button panel, relabels each clone and rewires
 * it to open a web page. Nothing is added unless the whole expected child path exists.
 */
using BepInEx;
using RoR2;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using RoR2.UI;
using RoR2.UI.MainMenu;

namespace DonationButton
{

    [BepInPlugin(MODUID, "DonationButton", "1.0.2")]
    public class Plugin : BaseUnityPlugin
    {
        public const string MODUID = "com.alex.DonationButton";

        private void Awake()
        {
            // The generated hook fires for every BaseMainMenuScreen instance that awakes, so each
            // new screen gets its own pair of buttons.
            On.RoR2.UI.MainMenu.BaseMainMenuScreen.Awake += BaseMainMenuScreen_Awake;
        }

        private void BaseMainMenuScreen_Awake(On.RoR2.UI.MainMenu.BaseMainMenuScreen.orig_Awake orig, BaseMainMenuScreen self)
        {
            // The original runs first so the menu hierarchy it sets up exists before it is
            // searched.
            orig(self);

            // Unity's overloaded bool test treats a destroyed object as false, not only a null
            // one.
            if (self)
            {
                if (self.transform.Find("SafeZone"))
                {
                    if (self.transform.Find("SafeZone/GenericMenuButtonPanel"))
                    {
                        if (self.transform.Find("SafeZone/GenericMenuButtonPanel/JuicePanel"))
                        {
                            // Each path level is checked in turn, so a changed hierarchy skips the
                            // buttons instead of failing on a null Find result.
                            if (self.transform.Find("SafeZone/GenericMenuButtonPanel/JuicePanel/GenericMenuButton (Singleplayer)"))
                            {
                                // The clone keeps the original's components, which is why the
                                // HGButton and LanguageTextMeshController lookups below expect to
                                // find them.
                                GameObject button1 = UnityEngine.Object.Instantiate(self.transform.Find("SafeZone/GenericMenuButtonPanel/JuicePanel/GenericMenuButton (Singleplayer)").gameObject);
                                button1.transform.parent = self.transform.Find("SafeZone/GenericMenuButtonPanel");
                                RectTransform rect1 = button1.GetComponent<RectTransform>();
                                // The position is relative to the new parent panel, and the scale
                                // doubles the button's size.
                                rect1.localPosition = new Vector3(500f, -800f, 0f);
                                rect1.localScale = Vector3.one * 2f;

                                HGButton hg1 = button1.GetComponent<HGButton>();
                                hg1.hoverToken = "Open up Alex's Ko-fi in your default web browser.";

                                LanguageTextMeshController text1 = button1.GetComponent<LanguageTextMeshController>();
                                text1.token = "Donate to Alex";
                                // A fresh event drops the singleplayer listeners copied with the
                                // clone, so a click only opens the page.
                                hg1.onClick = new Button.ButtonClickedEvent();
                                hg1.onClick.AddListener(OpenDonationPage);

                                // The second button repeats the same steps and differs only in its
                                // position.
                                GameObject button2 = UnityEngine.Object.Instantiate(self.transform.Find("SafeZone/GenericMenuButtonPanel/JuicePanel/GenericMenuButton (Singleplayer)").gameObject);
                                button2.transform.parent = self.transform.Find("SafeZone/GenericMenuButtonPanel");
                                RectTransform rect2 = button2.GetComponent<RectTransform>();
                                rect2.localPosition = new Vector3(1000, -500f, 0f);
                                rect2.localScale = Vector3.one * 2f;

                                HGButton hg2 = button2.GetComponent<HGButton>();
                                hg2.hoverToken = "Open up Alex's Ko-fi in your default web browser.";

                                LanguageTextMeshController text2 = button2.GetComponent<LanguageTextMeshController>();
                                text2.token = "Donate to Alex";
                                hg2.onClick = new Button.ButtonClickedEvent();
                                hg2.onClick.AddListener(OpenDonationPage);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Application.OpenURL hands the address to the system's default handler, normally the web
        /// browser.
        /// </summary>
        internal static void OpenDonationPage()
        {
            Application.OpenURL("https://ko-fi.com/alexsample");
        }
    }
}
