/*
 * Checks the title scene that Play's constructor loads, before any start: phone calls, the start
 * flow and the contact and more buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void TitleScreenTellsThePhoneSide()
    {
        Assert.Contains("changeState(1)", log.ToString());
        Assert.False(Get<Main>("Canvas/Main").loading.activeSelf);
    }

    [Fact]
    public void StartShowsLoadingAndLoadsTheKitchen()
    {
        Main main = Get<Main>("Canvas/Main");
        // Invoking onClick without a frame shows the loading panel and hides the other buttons;
        // the next frame replaces the scene and destroys Main.
        Get<Button>("Canvas/Main/Start").onClick.Invoke();
        Assert.True(main.loading.activeSelf);
        Assert.False(main.Contact.gameObject.activeSelf || main.More.gameObject.activeSelf);
        Engine.Frame();
        Assert.True(main == null);
        Assert.NotNull(Find("Player/view"));
    }

    [Fact]
    public void ContactCallsCustomerServiceOnAKeptObject()
    {
        Do("click Canvas/Main/Contact");
        Assert.Contains("Kefu", log.ToString());
        StartGame();
        // The phone object made for Contact is expected to survive the scene change.
        Assert.NotNull(GameObject.Find("AndroidObj"));
    }

    [Fact]
    public void MoreShowsMoreGames()
    {
        Do("click Canvas/Main/More");
        Assert.Contains("MoreGame", log.ToString());
    }
}
