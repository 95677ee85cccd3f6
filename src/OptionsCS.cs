/*
 * Builds the Remix options page where the player picks a controller type and a pickup-instructions
 * checkbox, and applies those saved choices when the pause-menu control map is built. The
 * constructor has the plugin load four images, creates one sprite per image and binds two
 * configurables. Initialize lays out the tab, attaches the sprites and hooks ControlMap's
 * constructor. Update keeps the one sprite that matches the chosen list entry visible. ControlInit
 * runs whenever the game builds a ControlMap and calls the original with the chosen preset and
 * checkbox value.
 */
using System;
using System.Collections.Generic;
using BepInEx;
using BepInEx.Logging;
using Menu;
using Menu.Remix.MixedUI;
using On;
using UnityEngine;
using static RainWorld;
using System.Security.Policy;
using On.Menu;

namespace Pause_Controller_Switcher
{
	public class  OptionsCS : OptionInterface
	{
        /// <summary>
        /// Owner plugin, kept so the constructor can have it load the controller images.
        /// </summary>
        public PauseControllerSwitcher plugin;


        /// <summary>
        /// Controller name chosen in the list box, defaulting to "Xbox"; it is compared against the
        /// same four strings in SpriteUpdate and ControlInit.
        /// </summary>
        public readonly Configurable<string> options;
        /// <summary>
        /// Checkbox value passed as showPickupInstructions to every ControlMap built through
        /// ControlInit; defaults to true.
        /// </summary>
        public readonly Configurable<bool> selector;

        /// <summary>
        /// Four preview sprites that share one position and size, so they overlap and only their
        /// visibility decides which one shows.
        /// </summary>
        public FSprite PS5S;
        public FSprite XboxS;
        public FSprite PS4S;
        public FSprite NSPS;


        public OptionsCS(PauseControllerSwitcher plugin)
        {
            this.plugin = plugin;
            //sprites
            plugin.SetImages();
            // The images were loaded into Futile's atlas manager just above, so these sprites can
            // look up their elements by the same paths.
            this.XboxS = new FSprite("atlases/Garnotra_Melnetec/Xbox", true) { x = 270f, y = 500f, width = 600f, height = 600f };
            this.PS5S = new FSprite("atlases/Garnotra_Melnetec/PS5", true) { x = 270f, y = 500f, width = 600f, height = 600f };
            this.PS4S = new FSprite("atlases/Garnotra_Melnetec/PS4", true) { x = 270f, y = 500f, width = 600f, height = 600f };
            this.NSPS = new FSprite("atlases/Garnotra_Melnetec/NSP", true) { x = 270f, y = 500f, width = 600f, height = 600f };

            //configuration
            options = config.Bind<string>("PauseControllerSwitcher_String_ListBox", "Xbox");
            selector = config.Bind<bool>("YourModNameHere_Bool_Checkbox", true);



        }
        public override void Initialize()
        {
            //vars
            OpTab tab = new OpTab(this, "Pause Controller Switcher Configuration");
            // The page has a single tab.
            this.Tabs = new OpTab[] { tab };

            // Container at the origin whose Futile container holds the raw sprites, because an
            // FSprite is not a UIelement that AddItems accepts.
            OpContainer opContainer = new OpContainer(new Vector2(0f, 0f));
            tab.AddItems(new UIelement[]
            {
                opContainer
            });

            // The list entry names are the exact strings stored in options and matched by
            // SpriteUpdate and ControlInit.
            tab.AddItems(new UIelement[]
            {
                new OpLabel(0f, 570f, "Pause Controller Switcher", true),
                new OpLabelLong(new Vector2(140f, -30f), new Vector2(300f, 150f),"Show Pick up / Eat button interactions" , true, FLabelAlignment.Left),
                new OpCheckBox(this.selector, 100f, 100f),
                new OpListBox(this.options, new Vector2(200f, 150f), 160f, new List<ListItem>
                {
                    new ListItem("Xbox", int.MaxValue),
                    new ListItem("PS5 Dual Sense", int.MaxValue),
                    new ListItem("PS4 Dual Shock", int.MaxValue),
                    new ListItem("Switch Pro Controller", int.MaxValue)
                }, 5, true),
                new OpLabelLong(new Vector2(0, 450), new Vector2(100f, 100f), "Select a controller", true)

            });
            //adding Sprites

            opContainer.container.AddChild(XboxS);
            opContainer.container.AddChild(PS5S);
            opContainer.container.AddChild(PS4S);
            opContainer.container.AddChild(NSPS);

          
           
            // ControlInit is taken off first, so initializing the page again never stacks it on the
            // hook added at mod init; ControlMap keeps exactly one.
            On.Menu.ControlMap.ctor -= ControlInit;
            On.Menu.ControlMap.ctor += ControlInit;

            //set the the active sprite based on the string
            SpriteUpdate(options.Value);
           

        }
        /// <summary>
        /// Re-reading options.Value on each update keeps the preview sprite in line with the stored
        /// choice.
        /// </summary>
        public override void Update()
        {
            base.Update();

            //make sure option menu updates the sprite
            SpriteUpdate(options.Value);

        }

        /// <summary>
        /// Makes only the sprite named by value visible, and a string that matches none of the four
        /// cases leaves every sprite as it was. For example, "PS4 Dual Shock" shows PS4S and hides
        /// the other three.
        /// </summary>
        public void SpriteUpdate(string value)
        {
            //set the the active sprite based on the string
            if (value == "Xbox")
            {
                XboxS.isVisible = true;
                PS5S.isVisible = false;
                PS4S.isVisible = false;
                NSPS.isVisible = false;
            }
            else if (value == "PS5 Dual Sense")
            {
                XboxS.isVisible = false;
                PS5S.isVisible = true;
                PS4S.isVisible = false;
                NSPS.isVisible = false;
            }
            else if (value == "PS4 Dual Shock")
            {
                XboxS.isVisible = false;
                PS5S.isVisible = false;
                PS4S.isVisible = true;
                NSPS.isVisible = false;
            }
            else if (value == "Switch Pro Controller")
            {
                XboxS.isVisible = false;
                PS5S.isVisible = false;
                PS4S.isVisible = false;
                NSPS.isVisible = true;

            }
        }

      
        /// <summary>
        /// Replaces ControlMap's constructor. It ignores the preset and pickup flag the game passes
        /// and calls the original with the preset that matches options.Value and with
        /// selector.Value. Only the PS5 case also replaces pos with the fixed adjPos (525, 350).
        /// </summary>
        public void ControlInit(On.Menu.ControlMap.orig_ctor orig, Menu.ControlMap self, Menu.Menu menu, Menu.MenuObject owner, Vector2 pos, Options.ControlSetup.Preset preset, bool showPickupInstructions)
        {

            Vector2 adjPos = new Vector2(525f, 350f);
           
            // An exception from the original constructor is logged here rather than rethrown, so
            // it does not reach the menu code that created the map.
            try
            {
                
                if (options.Value == "Xbox")
                {
                    orig.Invoke(self, menu, owner, pos, Options.ControlSetup.Preset.XBox, selector.Value);
                }
                else if (options.Value == "PS5 Dual Sense")
                {
                    orig.Invoke(self, menu, owner, adjPos, Options.ControlSetup.Preset.PS5DualSense, selector.Value);
                }
                else if (options.Value == "PS4 Dual Shock")
                {
                    orig.Invoke(self, menu, owner, pos, Options.ControlSetup.Preset.PS4DualShock, selector.Value);
                }
                else if (options.Value == "Switch Pro Controller")
                {
                    orig.Invoke(self, menu, owner, pos, Options.ControlSetup.Preset.SwitchProController, selector.Value);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log($"Pause Controller Switcher: Hook_ControlMapSkin options failed init error {orig}{e}");
            }
        }
        

    }

}
