using System.Linq;
using BepInEx;
using Menu.Remix;
using UnityEngine;
using Xunit;

public class PluginTests
{
    static PluginTests()
    {
        PluginLoader.Load("RemixMenuTweaks.Plugin, RemixMenuTweaks");
        new RainWorld().PostModsInit();
    }

    // No mod of the name focused: no mod button has the focus.
    private static string Hold(MenuModList list, string focus, KeyCode key, int milliseconds)
    {
        ConfigContainer.FocusedElement = list.modButtons.FirstOrDefault(button => button.name == focus);
        // At 0 ms this runs one frame with the key held and one after release; at 300 ms, thirteen
        // frames with the key held (time 0 to 300 in steps of 25).
        Input.Hold(key, milliseconds, new ConfigContainer().Update);
        return list.ToString();
    }

    [Fact]
    public void ShiftUpSwapsWithTheModAboveAndScrollsToShowTheOneAboveIt()
    {
        MenuModList list = new MenuModList("A B C D".Split()) { scrollPos = 2 };
        Assert.Equal("A C B D", Hold(list, "C", KeyCode.KeypadPlus, 0));
        Assert.Equal(0, list.scrollPos);
    }

    [Fact]
    public void ShiftDownSwapsWithTheModBelowAndKeepsThreeRowsSpare()
    {
        MenuModList list = new MenuModList("A B C D E F G H I J".Split());
        Assert.Equal("A B C D E F H G I J", Hold(list, "G", KeyCode.KeypadMinus, 0));
        Assert.Equal(2, list.scrollPos);
    }

    [Fact]
    public void HoldingPastHalfASecondRepeatsTheMove()
    {
        MenuModList list = new MenuModList("A B C D E F G H I J".Split());
        Assert.Equal("A B C D E F G H J I", Hold(list, "J", KeyCode.KeypadPlus, 300));
        Hold(list, "J", KeyCode.KeypadPlus, 1000);
        // modButtons keeps the constructor's order, so Last() is J wherever sorting puts it.
        Assert.True(list.modButtons.Last().index < 7);
    }

    [Fact]
    public void TheMenusOwnScrollToShowIsOff()
    {
        MenuModList list = new MenuModList("A B C D E F G H I J".Split());
        list.ScrollToShow(9);
        Assert.Equal(0, list.scrollPos);
    }

    [Fact]
    public void NothingMovesWithoutAnEnabledModThatHasAPlaceToGo()
    {
        MenuModList list = new MenuModList("A B !C".Split());
        Assert.Equal("A B C", Hold(list, "none", KeyCode.KeypadPlus, 0));
        Assert.Equal("A B C", Hold(list, "C", KeyCode.KeypadPlus, 0));
        Assert.Equal("A B C", Hold(list, "A", KeyCode.KeypadPlus, 0));
        Assert.Equal("A B C", Hold(list, "B", KeyCode.KeypadMinus, 0));
    }
}
