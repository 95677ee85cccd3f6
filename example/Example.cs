// Does the host's part: starts the plug-in as the loader and the game do, opens its options page,
// picks the layout and pick-up flag given as arguments, and builds the pause screen's control map.
using System;
using System.IO;
using System.Linq;
using Menu.Remix;
using Menu.Remix.MixedUI;
using Pause_Controller_Switcher;
using UnityEngine;
using Preset = Options.ControlSetup.Preset;

/// <summary>
/// Takes two arguments: a layout name as the options list shows it, such as "Xbox" or "PS5 Dual
/// Sense", and "true" or "false" for the pick-up checkbox, since bool.Parse throws on anything
/// else.
/// </summary>
public static class Example
{
    public static void Main(string[] args)
    {
        // Set before anything else: an FSprite throws unless its image was loaded through this
        // manager, which reads each image as a PNG from the mod folder four levels above the
        // program's directory.
        Futile.atlasManager = new FAtlasManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../mod"));
        // The plug-in is enabled before mods init, in the order the loader and the game use. The
        // page is looked up only afterwards, and the lookup throws if nothing was registered under
        // that id.
        new PauseControllerSwitcher().OnEnable();
        new RainWorld().OnModsInit();
        OptionsCS page = (OptionsCS)MachineConnector.GetRegisteredOI("garnotra.PauseControllerSwitcher");
        Console.WriteLine($"Registered under garnotra.PauseControllerSwitcher: {page}");

        page.Initialize();
        page.Update();
        Console.WriteLine($"Preview of the saved layout: {Visible(page)}");
        // Single throws unless the first tab holds exactly one list box, and below, exactly one
        // checkbox. Writing the bound value is how a player's pick reaches the page, and the
        // previews follow it only at the next Update.
        page.Tabs[0].items.OfType<OpListBox>().Single().configurable.Value = args[0];
        page.Tabs[0].items.OfType<OpCheckBox>().Single().configurable.Value = bool.Parse(args[1]);
        page.Update();
        Console.WriteLine($"Preview after picking \"{args[0]}\": {Visible(page)}");

        // Asks for a layout other than the picked one, so the printout shows whether the saved
        // choice replaced it: picking "Xbox" asks for PS4DualShock, and any other pick asks for
        // XBox.
        Preset given = args[0] == "Xbox" ? Preset.PS4DualShock : Preset.XBox;
        Console.WriteLine($"Pause screen asks for {given} at (100, 200), pick-up shown");
        // The hooked constructor may replace the asked layout, position and flag; a preset left
        // null means the body never ran, as with a name that is no layout.
        var map = new Menu.ControlMap(new Menu.Menu(), null!, new Vector2(100f, 200f), given, true);
        Console.WriteLine(map.preset == null ? "Control map: the game's body did not run"
            : $"Control map: {map.preset} at {map.pos}, pick-up shown: {map.showPickupInstructions}");
    }

    /// <summary>
    /// Gives the names of the visible previews, comma-separated and in a fixed order, or an empty
    /// string when none is visible.
    /// </summary>
    private static string Visible(OptionsCS page) =>
        string.Join(", ", new[] { ("Xbox", page.XboxS), ("PS5", page.PS5S), ("PS4", page.PS4S), ("NSP", page.NSPS) }
            .Where(preview => preview.Item2.isVisible).Select(preview => preview.Item1));
}
