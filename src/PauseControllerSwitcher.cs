/*
 * Plugin entry point that, after the game's mods finish initializing, creates the options page,
 * registers it with Remix and hooks the ControlMap constructor so the pause menu uses the chosen
 * controller layout. It also loads the four controller images that the options page draws.
 */
using BepInEx;
using UnityEngine;
using Menu.Remix.MixedUI;
using Menu;
using System;
using System.Security.Permissions;
using System.Security;
using Menu.Remix;
using On;

namespace Pause_Controller_Switcher
{
    [BepInPlugin("garnotra.PauseControllerSwitcher", "Pause Controller Switcher", "1.0.0")]

    public class PauseControllerSwitcher : BaseUnityPlugin
    {
        /// <summary>
        /// Set on the first OnModsInit so that later calls don't create a second options page or
        /// add a second hook.
        /// </summary>
        bool init = false;
      


        private OptionsCS CSMenu = null!;

        public void OnEnable()
        {
       
            On.RainWorld.OnModsInit += RainWorld_OnModsInit;
   

          }


        private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {

            // The original runs first on every call, before the guard is checked.
            orig(self);
            if (init)
            {
                return;
            }
            else
            {
                init = true;

                CSMenu = new OptionsCS(this);


                try
                {
                    // Registered under the same id as the BepInPlugin GUID.
                    MachineConnector.SetRegisteredOI("garnotra.PauseControllerSwitcher", CSMenu);
                    On.Menu.ControlMap.ctor += CSMenu.ControlInit;
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log($"Pause Controller Switcher: Hook_OnModsInit options failed init error {CSMenu}{e}");
                    Logger.LogError(e);
                    Logger.LogMessage("WHOOPS");
                }



            }
        }


        /// <summary>
        /// Loads each image into Futile's atlas manager under its path, which OptionsCS then uses
        /// as the FSprite element name.
        /// </summary>
        public void SetImages()
        {
            Futile.atlasManager.LoadImage("atlases/Garnotra_Melnetec/Xbox");
            Futile.atlasManager.LoadImage("atlases/Garnotra_Melnetec/PS5");
            Futile.atlasManager.LoadImage("atlases/Garnotra_Melnetec/PS4");
            Futile.atlasManager.LoadImage("atlases/Garnotra_Melnetec/NSP");
        }

      


    }

}
