// Stand-in for Rain World: RainWorld and the Remix menu's ConfigContainer and MenuModList, run inside the On hooks.
using System;
using System.Linq;

/// <summary>
/// The game's own PostModsInit does its own setup inside the hooks; here the innermost body is
/// empty, so the call only runs the hooks that plug-ins have added.
/// </summary>
public class RainWorld
{
    public void PostModsInit()
    {
        On.RainWorld.Chain(self => { })(this);
    }
}

namespace Menu.Remix
{
    public class ConfigContainer
    {
        public static object FocusedElement;

        /// <summary>
        /// The game's Update does its own menu work inside the hooks; here the innermost body is
        /// empty, so a frame does only what the hooks on On.Menu.Remix.ConfigContainer.Update do.
        /// </summary>
        public void Update()
        {
            On.Menu.Remix.ConfigContainer.Chain(self => { })(this);
        }
    }

    public class MenuModList
    {
        public static int _scrollVisible = 8;
        public ModButton[] modButtons;
        public ModButton[] sortedModButtons;
        public int scrollPos;

        // '!' before a name: a mod not enabled.
        public MenuModList(params string[] names)
        {
            int order = 0;
            modButtons = names.Select(name => new ModButton { _list = this, name = name.TrimStart('!'), selectOrder = name.StartsWith("!") ? -1 : ++order }).ToArray();
            RefreshAllButtons();
        }

        public void RefreshAllButtons()
        {
            sortedModButtons = modButtons.OrderBy(button => button.selectEnabled ? button.selectOrder : int.MaxValue).ToArray();
            for (int row = 0; row < sortedModButtons.Length; row++)
            {
                sortedModButtons[row].index = row;
            }
        }

        public override string ToString()
        {
            return string.Join(" ", sortedModButtons.Select(button => button.name));
        }

        public void SwitchSelectMode(bool selectMode)
        {
        }

        public void ScrollToShow(int targetIndex)
        {
            On.Menu.Remix.MenuModList.Chain((self, target) => self.scrollPos = Math.Min(Math.Max(self.scrollPos, target - _scrollVisible + 1), target))(this, targetIndex);
        }

        public class ModButton
        {
            public MenuModList _list;
            public string name;
            public int selectOrder;
            public int index;

            public bool selectEnabled => selectOrder > 0;
        }
    }
}
