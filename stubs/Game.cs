// Stand-in for the game: its mods init, the pause screen's control map and their hook events,
// which chain as HookGen's do: the last handler added runs first, and its orig runs the rest.
using System;
using System.Linq;
using UnityEngine;

public class RainWorld
{
    public void OnModsInit() => On.RainWorld.Chain(self => { })(this);
}

public class Options
{
    public class ControlSetup
    {
        public enum Preset
        {
            XBox,
            PS5DualSense,
            PS4DualShock,
            SwitchProController
        }
    }
}

namespace Menu
{
    public class Menu
    {
    }

    public class MenuObject
    {
    }

    public class ControlMap
    {
        // What the pause screen draws; preset stays null when the game's own body did not run.
        public Options.ControlSetup.Preset? preset;
        public Vector2 pos;
        public bool showPickupInstructions;

        public ControlMap(Menu menu, MenuObject owner, Vector2 pos, Options.ControlSetup.Preset preset, bool showPickupInstructions)
        {
            On.Menu.ControlMap.Chain(Body)(this, menu, owner, pos, preset, showPickupInstructions);
        }

        /// <summary>
        /// Only stores three of its arguments; the game's constructor goes on to build the map's
        /// sprites and labels.
        /// </summary>
        private static void Body(ControlMap self, Menu menu, MenuObject owner, Vector2 pos, Options.ControlSetup.Preset preset, bool showPickupInstructions)
        {
            self.preset = preset;
            self.pos = pos;
            self.showPickupInstructions = showPickupInstructions;
        }
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);

        public static event hook_OnModsInit OnModsInit;

        internal static orig_OnModsInit Chain(orig_OnModsInit body) =>
            (OnModsInit?.GetInvocationList() ?? new Delegate[0]).Cast<hook_OnModsInit>()
                .Aggregate(body, (orig, hook) => self => hook(orig, self));
    }
}

namespace On.Menu
{
    public static class ControlMap
    {
        public delegate void orig_ctor(global::Menu.ControlMap self, global::Menu.Menu menu, global::Menu.MenuObject owner, Vector2 pos, Options.ControlSetup.Preset preset, bool showPickupInstructions);
        public delegate void hook_ctor(orig_ctor orig, global::Menu.ControlMap self, global::Menu.Menu menu, global::Menu.MenuObject owner, Vector2 pos, Options.ControlSetup.Preset preset, bool showPickupInstructions);

        public static event hook_ctor ctor;

        internal static orig_ctor Chain(orig_ctor body) =>
            (ctor?.GetInvocationList() ?? new Delegate[0]).Cast<hook_ctor>()
                .Aggregate(body, (orig, hook) => (self, menu, owner, pos, preset, show) => hook(orig, self, menu, owner, pos, preset, show));
    }
}
