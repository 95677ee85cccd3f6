/*
 * xUnit tests that start the plug-in once, as the loader and the game do, and then check the
 * options page it registers and the pause screen's control map that its hook reshapes. Every test
 * reaches the one registered page through MachineConnector, so all tests share its settings and
 * widgets. A test that depends on a setting writes that setting itself before acting. The control
 * map tests ask for one layout and check the preset, position and pick-up flag that come out after
 * the hook chain and the constructor body have run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using Menu.Remix;
using Menu.Remix.MixedUI;
using Pause_Controller_Switcher;
using UnityEngine;
using Xunit;
using Preset = Options.ControlSetup.Preset;

public class JobTests
{
    /// <summary>
    /// Same relative mod folder as the example host, so images and modinfo.json are read from the
    /// project's mod directory.
    /// </summary>
    private static readonly string ModFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../mod");
    /// <summary>
    /// Read from the plug-in's own attribute, so the tests follow whatever id the plug-in declares.
    /// </summary>
    private static readonly string Guid = typeof(PauseControllerSwitcher).GetCustomAttribute<BepInPlugin>().GUID;
    private static readonly RainWorld Game = new RainWorld();
    // Hooks, Futile and the registry are static, so the plug-in starts once for the whole run, as in the game;
    // the pause screen then builds a control map before the options page is ever opened.
    private static readonly Menu.ControlMap MapAfterStart = Start();

    /// <summary>
    /// The cast throws if anything other than the plug-in's page is registered under the id.
    /// </summary>
    private static OptionsCS Page => (OptionsCS)MachineConnector.GetRegisteredOI(Guid);

    /// <summary>
    /// The test of the start expects this map to come out as XBox with pick-up shown, so the asked
    /// PS4DualShock and false must be replaced by the page's defaults before the page is ever
    /// opened.
    /// </summary>
    private static Menu.ControlMap Start()
    {
        Futile.atlasManager = new FAtlasManager(ModFolder);
        new PauseControllerSwitcher().OnEnable();
        Game.OnModsInit();
        return new Menu.ControlMap(new Menu.Menu(), null!, new Vector2(10f, 20f), Preset.PS4DualShock, false);
    }

    /// <summary>
    /// Same order as the list's items, so preview i belongs to item i, which the Update test relies
    /// on.
    /// </summary>
    private static FSprite[] Previews(OptionsCS page) => new[] { page.XboxS, page.PS5S, page.PS4S, page.NSPS };

    [Fact]
    public void StartRegistersOnePageUnderTheModsId()
    {
        OptionInterface page = MachineConnector.GetRegisteredOI(Guid);
        Assert.IsType<OptionsCS>(page);
        // Running mods init a second time must leave the same page object registered, not a new
        // one.
        Game.OnModsInit();
        Assert.Same(page, MachineConnector.GetRegisteredOI(Guid));
        Assert.Equal(Preset.XBox, MapAfterStart.preset);
        Assert.True(MapAfterStart.showPickupInstructions);
        // A plain text match, so the JSON must write the id as "id", a colon, one space, then the
        // quoted id.
        Assert.Contains($"\"id\": \"{Guid}\"", File.ReadAllText(Path.Combine(ModFolder, "modinfo.json")));
    }

    [Fact]
    public void InitializeBindsTheWidgetsAndShowsTheSavedLayout()
    {
        OptionsCS page = Page;
        // Sets a saved layout and makes every preview visible first, so that the checks below
        // prove Initialize, run twice, rebinds the widgets and hides all but the saved layout's
        // preview.
        page.options.Value = "Switch Pro Controller";
        Array.ForEach(Previews(page), preview => preview.isVisible = true);
        page.Initialize();
        page.Initialize();
        OpTab tab = Assert.Single(page.Tabs);
        OpListBox list = tab.items.OfType<OpListBox>().Single();
        Assert.Same(page.options, list.configurable);
        Assert.Equal(4, list.items.Count);
        Assert.Same(page.selector, tab.items.OfType<OpCheckBox>().Single().configurable);
        Assert.Equal(new[] { page.NSPS }, Previews(page).Where(preview => preview.isVisible));
        // Opening the page again stacks no second ControlInit on the one added at the start.
        var hooks = (Delegate)typeof(On.Menu.ControlMap).GetField("ctor", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // Exactly one handler may have this page as its target, however often the page was
        // initialized.
        Assert.Single(hooks.GetInvocationList(), hook => hook.Target == page);
    }

    [Fact]
    public void UpdateShowsThePreviewOfThePickedItemOnly()
    {
        OptionsCS page = Page;
        page.Initialize();
        OpListBox list = page.Tabs[0].items.OfType<OpListBox>().Single();
        FSprite[] previews = Previews(page);
        // Picking each item by its name must leave only the preview at the same index visible, for
        // example item 1, "PS5 Dual Sense", shows only PS5S.
        for (int i = 0; i < list.items.Count; i++)
        {
            list.configurable.Value = list.items[i].name;
            page.Update();
            Assert.Equal(new[] { previews[i] }, previews.Where(preview => preview.isVisible));
        }
        // A name that matches no item falls back to showing the last preview, the Switch one.
        list.configurable.Value = "Not a layout";
        page.Update();
        Assert.Equal(new[] { previews[3] }, previews.Where(preview => preview.isVisible));
    }

    // A null preset: the game's own constructor body does not run.
    [Theory]
    [InlineData("Xbox", Preset.XBox, 10f, 20f)]
    [InlineData("PS5 Dual Sense", Preset.PS5DualSense, 525f, 350f)]
    [InlineData("PS4 Dual Shock", Preset.PS4DualShock, 10f, 20f)]
    [InlineData("Switch Pro Controller", Preset.SwitchProController, 10f, 20f)]
    [InlineData("Not a layout", null, 0f, 0f)]
    public void ControlMapTakesTheSavedLayoutAndFlag(string layout, Preset? preset, float x, float y)
    {
        Page.options.Value = layout;
        Page.selector.Value = false;
        // Asks for a layout that differs from the expected one, so a passing test shows the saved
        // layout replaced it: an expected XBox asks for PS4DualShock, every other row asks for
        // XBox.
        Preset given = preset == Preset.XBox ? Preset.PS4DualShock : Preset.XBox;
        var map = new Menu.ControlMap(new Menu.Menu(), null!, new Vector2(10f, 20f), given, true);
        // In the last row the preset stays null and the position stays the default (0, 0), because
        // for an unknown name the constructor body never runs.
        Assert.Equal(preset, map.preset);
        // Only the PS5 layout moves the map, to (525, 350); the others keep the asked (10, 20).
        Assert.Equal(new Vector2(x, y), map.pos);
        // The saved false overrides the true the pause screen asked for, in every row.
        Assert.False(map.showPickupInstructions);
    }
}
