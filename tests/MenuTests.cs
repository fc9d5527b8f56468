/*
 * Checks the menus of the running game: the pause menu panels, the cookbook, locked recipes,
 * skins, help pages and saving. Billing and ad calls are seen only through the text they write to
 * log, and the save test restarts the program over the same data folder to read its file back.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    public MenuTests() => StartGame();

    [Fact]
    public void PauseMenuSwitchesItsPanels()
    {
        Do("click Canvas/MenuBtn");
        Menu menu = Get<Menu>("Canvas/Menu");
        Do("click Canvas/Menu/HelpBtn");
        Assert.True(menu.Help.activeSelf && !menu.cookBook.activeSelf);
        Do("click Canvas/Menu/SkinBtn");
        // Switching panels also swaps which open-state button is shown.
        Assert.True(menu.skin.activeSelf && menu.btn_SkinOpen.activeSelf && !menu.Help.activeSelf && !menu.btn_CookBookOpen.activeSelf);
        Do("click Canvas/Menu/CookBookBtn");
        Assert.True(menu.cookBook.activeSelf && menu.btn_CookBookOpen.activeSelf && !menu.skin.activeSelf);
        Do("click Canvas/Menu/ResumeBtn");
        Assert.False(menu.gameObject.activeSelf);
    }

    [Fact]
    public void CookbookListsTheRecipesAndOpensOne()
    {
        Do("click Canvas/MenuBtn");
        // One entry per recipe in the cookbook list; child 4 is opened next.
        Assert.Equal(13, Find("Canvas/Menu/CookBookPanel/GreensPar").transform.childCount);
        Do("click Canvas/Menu/CookBookPanel/GreensPar/4");
        CookBook cb = Get<CookBook>("Canvas/CookBook");
        Assert.Equal("猪里脊配焦糖蔬菜", cb.menuName.text);
        Assert.Equal("Greens/猪里脊配焦糖蔬菜", cb.menuTexture.sprite.name);
        Assert.StartsWith("胡萝卜\n甜菜\n猪里脊\n", cb.menuSeasoning.text);
        Assert.StartsWith("取出猪里脊-250g\n调味：\n", cb.menuCooking.text);
        Do("click Canvas/CookBook/CloseBtn");
        Assert.False(cb.gameObject.activeSelf);
    }

    [Fact]
    public void LockedRecipeStaysLockedWhenBillingAnswersUnpaid()
    {
        // Recipe 12 is locked at start because Restart clears UnlockGreens.
        Do("click Canvas/MenuBtn", "click Canvas/Menu/CookBookPanel/GreensPar/12/lock");
        GreenTip tip = Get<GreenTip>("Canvas/GreenTip");
        Assert.True(tip.GreenTipFrame.activeSelf);
        Do("click Canvas/GreenTip/GreenTipFrame/YesBtn");
        // The billing call is logged as pay(0), and as no paid answer arrives the lock remains.
        Assert.Contains("pay(0)", log.ToString());
        Assert.NotNull(Find("Canvas/Menu/CookBookPanel/GreensPar/12/lock"));
        Do("click Canvas/GreenTip/GreenTipFrame/NoBtn");
        Assert.False(tip.GreenTipFrame.activeSelf);
        // Calling buySuccess directly acts as the paid answer: it hides the lock and adds 12 to
        // UnlockGreens.
        tip.buySuccess();
        Assert.False(Find("Canvas/Menu/CookBookPanel/GreensPar/12").transform.Find("lock").gameObject.activeSelf);
        Assert.Contains(12, Configs.UnlockGreens);
    }

    [Fact]
    public void SkinsPreviewWearAndUnlock()
    {
        Do("click Canvas/MenuBtn", "click Canvas/Menu/SkinBtn", "click Canvas/Menu/SkinPanel/Thumbs/2");
        Assert.Contains("插屏广告", log.ToString());
        // Only the previewed skin page is expected to be found.
        Assert.Null(Find("Canvas/Menu/SkinPanel/skins/0"));
        Do("click Canvas/Menu/SkinPanel/skins/2/Wear");
        Assert.Equal("Skin/2/dimian", Get<MeshRenderer>("Dimian").material.mainTexture.name);
        SkinTip tip = Get<SkinTip>("Canvas/SkinTip");
        // No closes the unlock prompt; a second Unlock opens it again for the Yes path.
        Do("click Canvas/Menu/SkinPanel/skins/2/Unlock", "click Canvas/SkinTip/TipFrame/NoBtn");
        Assert.False(tip.TipFrame.activeSelf);
        Do("click Canvas/Menu/SkinPanel/skins/2/Unlock");
        Assert.True(tip.TipFrame.activeSelf);
        Do("click Canvas/SkinTip/TipFrame/YesBtn");
        Assert.Contains("视频广告Skin", log.ToString());
        Assert.False(tip.TipFrame.activeSelf);
        Assert.NotNull(Find("Canvas/Menu/SkinPanel/skins/2"));
    }

    [Fact]
    public void HelpShowsAPageUntilClosed()
    {
        // Opening a help page logs the same message as the skin preview.
        Do("click Canvas/MenuBtn", "click Canvas/Menu/HelpBtn", "click Canvas/Menu/Help/Page1");
        Assert.NotNull(Find("Canvas/Menu/Help/pages/1"));
        Assert.Contains("插屏广告", log.ToString());
        Do("click Canvas/Menu/Help/CloseBtn");
        Assert.False(Get<GameHelp>("Canvas/Menu/Help").help.activeSelf);
    }

    [Fact]
    public void JSavesTheBoughtItemsAndANewStartLoadsThem()
    {
        Take(Sell(0));
        Take(Table);
        Take(Sell(1));
        Do("key J");
        string file = Path.Combine(Application.persistentDataPath, "InfomationItem.json");
        // The saved list holds an entry named "null" before the bought items, here the potato left
        // on the table and the lemon in hand.
        Assert.Equal(new[] { "null", "Potato", "Lemon" }, JsonUtility.FromJson<AllInfomation>(File.ReadAllText(file)).data.Select(i => i.name));
        Take(Trash);
        Do("key J");
        // Throwing the lemon away and saving again drops it from the file.
        Assert.Equal(new[] { "null", "Potato" }, JsonUtility.FromJson<AllInfomation>(File.ReadAllText(file)).data.Select(i => i.name));
        // Restart keeps persistentDataPath, so the new start finds the saved file and loads its
        // two entries.
        Restart();
        StartGame();
        Assert.Contains("有文件", log.ToString());
        Assert.Equal(2, SaveCtrl.Instance.allInfomation.data.Count);
    }
}
