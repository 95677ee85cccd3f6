// Stand-in for the game's options menu: it draws nothing, but its widgets keep the settings
// that they are bound to, so that the host can pick a value as a player would.
using System.Collections.Generic;
using UnityEngine;

namespace Menu.Remix
{
    public static class MachineConnector
    {
        private static readonly Dictionary<string, MixedUI.OptionInterface> registered = new Dictionary<string, MixedUI.OptionInterface>();

        public static void SetRegisteredOI(string modID, MixedUI.OptionInterface oi) => registered[modID] = oi;

        public static MixedUI.OptionInterface GetRegisteredOI(string modID) => registered[modID];
    }
}

namespace Menu.Remix.MixedUI
{
    public class OptionInterface
    {
        public readonly ConfigHolder config = new ConfigHolder();
        public OpTab[] Tabs = null!;

        public virtual void Initialize()
        {
        }

        public virtual void Update()
        {
        }
    }

    public class ConfigHolder
    {
        /// <summary>
        /// The key is ignored here, so each call gives a new in-memory setting holding the default
        /// and nothing is saved or loaded; the game's Bind ties the setting to its key in the mod's
        /// config.
        /// </summary>
        public Configurable<T> Bind<T>(string key, T defaultValue) => new Configurable<T> { Value = defaultValue };
    }

    public class Configurable<T>
    {
        public T Value { get; set; } = default!;
    }

    public class UIelement
    {
    }

    public class OpTab
    {
        public readonly List<UIelement> items = new List<UIelement>();

        public OpTab(OptionInterface oi, string name)
        {
        }

        public void AddItems(UIelement[] elements) => items.AddRange(elements);
    }

    public class OpContainer : UIelement
    {
        public readonly FContainer container = new FContainer();

        public OpContainer(Vector2 pos)
        {
        }
    }

    public class OpLabel : UIelement
    {
        public OpLabel(float x, float y, string text, bool bigText)
        {
        }
    }

    public class OpLabelLong : UIelement
    {
        public OpLabelLong(Vector2 pos, Vector2 size, string text, bool autoWrap, FLabelAlignment alignment = FLabelAlignment.Center)
        {
        }
    }

    public class OpCheckBox : UIelement
    {
        public readonly Configurable<bool> configurable;

        public OpCheckBox(Configurable<bool> configurable, float x, float y)
        {
            this.configurable = configurable;
        }
    }

    public class OpListBox : UIelement
    {
        public readonly Configurable<string> configurable;
        public readonly List<ListItem> items;

        public OpListBox(Configurable<string> configurable, Vector2 pos, float width, List<ListItem> items, int lineCount, bool downward)
        {
            this.configurable = configurable;
            this.items = items;
        }
    }

    public class ListItem
    {
        public readonly string name;

        /// <summary>
        /// The value is dropped here; the game's ListItem keeps it alongside the name.
        /// </summary>
        public ListItem(string name, int value)
        {
            this.name = name;
        }
    }
}
