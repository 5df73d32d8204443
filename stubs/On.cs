// Stand-in for HookGen's On hooks: a stood-in game method runs its event's hooks, last added outermost, around its own body.
using System;

namespace On
{
    internal static class Hooks
    {
        internal static TOrig Chain<THook, TOrig>(THook hooks, TOrig body, Func<THook, TOrig, TOrig> wrap) where THook : Delegate
        {
            foreach (THook hook in hooks?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                body = wrap(hook, body);
            }
            return body;
        }
    }

    public static class RainWorld
    {
        public delegate void orig_PostModsInit(global::RainWorld self);
        public delegate void hook_PostModsInit(orig_PostModsInit orig, global::RainWorld self);
        public static event hook_PostModsInit PostModsInit;

        internal static orig_PostModsInit Chain(orig_PostModsInit body)
        {
            return Hooks.Chain(PostModsInit, body, (hook, orig) => self => hook(orig, self));
        }
    }
}

namespace On.Menu.Remix
{
    public static class ConfigContainer
    {
        public delegate void orig_Update(global::Menu.Remix.ConfigContainer self);
        public delegate void hook_Update(orig_Update orig, global::Menu.Remix.ConfigContainer self);
        public static event hook_Update Update;

        internal static orig_Update Chain(orig_Update body)
        {
            return Hooks.Chain(Update, body, (hook, orig) => self => hook(orig, self));
        }
    }

    public static class MenuModList
    {
        public delegate void orig_ScrollToShow(global::Menu.Remix.MenuModList self, int targetIndex);
        public delegate void hook_ScrollToShow(orig_ScrollToShow orig, global::Menu.Remix.MenuModList self, int targetIndex);
        public static event hook_ScrollToShow ScrollToShow;

        internal static orig_ScrollToShow Chain(orig_ScrollToShow body)
        {
            return Hooks.Chain(ScrollToShow, body, (hook, orig) => (self, targetIndex) => hook(orig, self, targetIndex));
        }
    }
}
