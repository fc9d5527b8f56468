/*
 * Drives the kitchen scene as a player would and checks what the scene shows afterwards. Every
 * test starts with the game already begun, then aims with view-panel drags, presses keys or clicks
 * buttons through Do and Take, and reads the result from objects found by scene path. Aim keeps
 * the current yaw and pitch in the base class, so each target is an absolute angle pair from the
 * start view, and the waits after Space let timed motions finish.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : Play
{
    /// <summary>
    /// Runs after Play's constructor has restarted the program, so every test begins with the
    /// kitchen loaded rather than the title screen.
    /// </summary>
    public KitchenTests() => StartGame();

    [Fact]
    public void OrderIsAnUnlockedRecipeWhoseCardOpensIt()
    {
        Greens card = Get<Greens>("Canvas/Order/0");
        // Restart clears UnlockGreens, so the first order must come from the default recipes,
        // which RulesTests sees as 0, 1 and 2.
        Assert.InRange(card.id, 0, 2);
        Do("click Canvas/Order/0");
        Assert.Equal(Configs.MenuName[card.id], Get<CookBook>("Canvas/CookBook").menuName.text);
    }

    [Fact]
    public void KeysAndJoystickWalk()
    {
        Transform player = Find("Player").transform;
        Do("hold W 0.1");
        Assert.Equal(2, player.position.z, 3);
        Do("drag Canvas/JoyStick 50 0 0.1");
        Assert.Equal(2, player.position.x, 3);
        Assert.Equal(Vector2.zero, Get<PlayerMove>("Player").move_dir);
    }

    [Fact]
    public void DragOnTheViewPanelTurnsTheBodyAndPitchesTheView()
    {
        // Aim uses 2.5 drag units per degree: 225 gives a yaw of 90 and -100 a pitch of 40. This
        // drag bypasses Aim, so Play's stored angles stay at zero.
        Do("drag Canvas/ViewPanel 225 -100");
        Assert.Equal(90, Find("Player").transform.eulerAngles.y, 2);
        Assert.Equal(40, Find("Player/view").transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void AimHighlightsAndShowsWhatIsAhead()
    {
        Aim(Potato);
        Assert.True(Get<HighlightableObject>("Items/Potato").highlighted);
        Assert.Equal("Hand", Centre);
        Assert.Equal("土豆", Get<Text>("Canvas/ItemPanel/Name").text);
        Assert.Equal(3, Hand.position.y, 3);
        Aim(Level);
        Assert.Null(Find("Items/Potato").GetComponent<HighlightableObject>());
        Assert.Equal("Point", Centre);
    }

    [Fact]
    public void SpacePicksUpAndTheActionButtonPutsDownOnATable()
    {
        Take(Potato);
        Assert.Equal("Potato", Held.name);
        Aim(Table);
        Do("click Canvas/ActionBtn", "wait 0.5");
        Assert.Null(Held);
        Assert.True(Vector3.Distance(new Vector3(0, 4, -1.678f), Find("Items/Potato").transform.position) < 0.01f);
    }

    [Fact]
    public void BuyingPutsGoodsInTheHandOrInTheHeldContainer()
    {
        // Sell(3) aims at (170, -20); the bought good arrives as a pivot whose first child holds
        // the Pot.
        Take(Sell(3));
        Pot pot = Held.transform.GetChild(0).GetComponent<Pot>();
        Do("key Space");
        Assert.Equal("Point", Centre);
        Assert.DoesNotContain("Exception", log.ToString());
        // Buying while the pot is held sends the lemon into the pot's list instead of the hand.
        Take(Sell(1));
        Assert.Equal("柠檬", Assert.Single(pot.lst).itemName);
        Aim(Potato);
        Assert.Null(Find("Shop/SellLemon").GetComponent<HighlightableObject>());
    }

    [Fact]
    public void HeldContainerTakesTheAimedFood()
    {
        Take(Bowl);
        Take(Potato);
        Assert.Equal("Potato", Assert.Single(Held.transform.GetChild(0).GetComponent<Container>().lst).name);
    }

    [Fact]
    public void KnifeCutsAtTheSliceItMeets()
    {
        Take(Knife);
        Aim(Potato);
        // At this aim the presses leave one cut, giving the pieces named "0" and "12" after their
        // slice children.
        Do("key Space", "wait 0.5", "key Space", "wait 0.5");
        Assert.Equal(new[] { "0", "12" }, Pieces());
        // A drag of 20 turns 8 degrees, so the next cut falls between slices 1 and 2.
        Do("drag Canvas/ViewPanel 20 0", "key Space", "wait 0.5");
        Assert.Equal(new[] { "0", "1", "2" }, Pieces());
        Do("key X", "wait 0.5");
        Assert.True(Configs.IS_CANMOVE);
        Assert.Equal("Knief", Held.name);
    }

    /// <summary>
    /// Lists each cuttable piece under Items as the joined names of its slice children, sorted so
    /// the order of Items' children does not matter. For example, a piece holding slices 1 and 2
    /// reads "12".
    /// </summary>
    static string[] Pieces()
    {
        Transform items = Find("Items").transform;
        return Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i)).Where(t => t.GetComponent<UnContainer>() is UnContainer u && u.isCanBeCut)
            .Select(t => string.Concat(Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name))).OrderBy(s => s).ToArray();
    }

    [Fact]
    public void HoldingSpacePoursSeasoningUntilX()
    {
        Take(Salt);
        Aim(Potato);
        Do("key Space", "wait 0.5");
        Assert.False(Configs.IS_CANMOVE);
        Do("hold Space 1", "key X", "wait 0.5");
        ItemAttribute salt = Assert.Single(Get<ItemList>("Items/Potato").itemLst);
        Assert.Equal("盐", salt.name);
        // The amount poured depends on how long Space is held, so only a range is checked for one
        // second.
        Assert.InRange(salt.count, 2, 6);
        SeasoningUI row = Get<SeasoningUI>("Canvas/ItemPanel/List/0");
        Assert.Equal(salt.count + " g", row.txt_count.text);
        Assert.Equal("ItemIcon/Seasoning/salt", row.img.sprite.name);
        Assert.True(Configs.IS_CANMOVE);
        // After X the view returns to the 36-degree pitch that Aim(Potato) set.
        Assert.Equal(36, Find("Player/view").transform.localEulerAngles.x, 2);
        Assert.Equal("Salt", Held.name);
    }

    [Fact]
    public void GasCookerHeatsWhatIsInThePanWhileOn()
    {
        Take(Pot);
        Take(Potato);
        Aim(Gas);
        // The toast oven must refuse the pot, which stays in hand until it is put on the gas
        // cooker.
        Take(Toast);
        Assert.NotNull(Held);
        Take(Gas);
        Take(WareSwitch(0));
        Do("wait 2");
        Temperature potato = Get<Temperature>("GasCookerStand/PotPivot/Potato");
        Assert.InRange(potato.temperature, 3, 4);
        Assert.Equal(1, Get<MeshRenderer>("GasCookerStand/GasCooker/lamp").materials[1].color.r);
        Take(WareSwitch(0));
        int off = potato.temperature;
        Do("wait 2");
        // With the cooker off, two more seconds must not change the temperature, and the fire must
        // stop.
        Assert.Equal(off, potato.temperature);
        Assert.False(Get<ParticleSystem>("GasCookerStand/GasCooker/fire").isPlaying);
    }

    [Fact]
    public void OvensCookFoodPutOnThemWhileOn()
    {
        Take(Potato);
        Take(Toast);
        // WareSwitch(1) at (90, 28) and WareSwitch(2) at (110, 28) turn on the toast and decoct
        // ovens.
        Take(WareSwitch(1));
        Take(Sell(1));
        Take(Decoct);
        Take(WareSwitch(2));
        Do("wait 2");
        Assert.InRange(Get<Temperature>("ToastOvenStand/Potato").temperature, 4, 5);
        Assert.InRange(Get<Temperature>("DecoctOvenStand/Lemon").temperature, 3, 4);
        Assert.NotNull(Find("ToastOvenStand/ToastOven/lamp"));
        Assert.Equal(0, Get<MeshRenderer>("DecoctOvenStand/DecoctOven/lamp").materials[1].color.g);
    }

    [Fact]
    public void WaterPoolFillsThePotWhileOn()
    {
        Take(Pot);
        Take(Pool);
        Take(WareSwitch(3));
        Do("wait 2");
        Assert.Equal(-0.7f + 0.125f, Find("WaterPoolStand/PotPivot/Pot/water").transform.localPosition.y, 2);
        Assert.True(Get<ParticleSystem>("WaterPoolStand/WaterPool/water").isPlaying);
    }

    [Fact]
    public void LightSwitchTogglesItsLightAndTilts()
    {
        GameObject light = Get<SwitchCtrl>("Switches").lightArr[0];
        // Taking the switch at (-20, -30) turns its light off and tilts it to 290 degrees;
        // OperateBtn, with the same aim, reverses both.
        Take((-20, -30));
        Assert.False(light.activeSelf);
        Assert.Equal(new Vector3(290, 0, 0), Find("Switches/LightSwitches/Switch0").transform.localEulerAngles);
        Do("click Canvas/OperateBtn");
        Assert.True(light.activeSelf);
        Assert.Equal(Vector3.zero, Find("Switches/LightSwitches/Switch0").transform.localEulerAngles);
    }

    [Fact]
    public void DoorOpensAndCloses()
    {
        Door door = Get<Door>("Door");
        Take(Door);
        Do("wait 0.5");
        // Door is also an angle field in Play, so the type is reached through global::.
        Assert.Equal(global::Door.DoorState.Open, door.state);
        Assert.Equal(90, door.transform.eulerAngles.y, 2);
        Do("key Space", "wait 1");
        Assert.Equal(global::Door.DoorState.Close, door.state);
        Assert.Equal(0, Quaternion.Angle(Quaternion.identity, door.transform.rotation), 2);
    }

    [Fact]
    public void DrawerSlidesOpenAndShut()
    {
        Drawer drawer = Get<Drawer>("Cabinet/Drawer");
        Vector3 shut = drawer.transform.localPosition;
        Aim(Drawer);
        Do("key Space");
        Assert.Equal(DrawerState.Moving, drawer.DrawerState);
        // A press while the drawer is moving is expected to be ignored, so after 1.6 seconds it
        // has only finished opening.
        Do("key Space", "wait 1.6");
        Assert.Equal(DrawerState.Open, drawer.DrawerState);
        Assert.Equal(shut + drawer.EndValue, drawer.transform.localPosition);
        Do("key Space", "wait 1.6");
        Assert.Equal(DrawerState.Close, drawer.DrawerState);
        Assert.Equal(shut, drawer.transform.localPosition);
        Aim(Table);
        Do("key Space", "wait 1.6");
        Assert.Equal(DrawerState.Close, drawer.DrawerState);
        Assert.Null(drawer.GetComponent<HighlightableObject>());
    }

    [Fact]
    public void TrashTakesFoodAndBowlsButNotTheKnife()
    {
        Take(Potato);
        Take(Trash);
        Assert.Null(GameObject.Find("Potato"));
        // The knife is refused by the trash and stays in hand; the bowl is then thrown away with
        // its whole pivot.
        Take(Knife);
        Take(Trash);
        Assert.Equal("Knief", Held.name);
        Take(Table);
        Take(Bowl);
        Take(Trash);
        Assert.Null(GameObject.Find("BowlPivot"));
    }

    [Fact]
    public void DishOnThePassIsServedAndTheNextOrderComes()
    {
        Greens order = Get<Greens>("Canvas/Order/0");
        Take(Dish);
        Take(Pass);
        Assert.NotNull(GameObject.Find("DishPivot"));
        // After 1.5 seconds the served dish is gone, its order card is expected to compare equal
        // to null, and a new card fills slot 0.
        Do("wait 1.5");
        Assert.Null(GameObject.Find("DishPivot"));
        Assert.True(order == null);
        Assert.NotNull(Get<Greens>("Canvas/Order/0"));
    }

    [Fact]
    public void SoupLadleFillsFromThePotAndPoursIntoABowl()
    {
        Take(Ladle);
        Transform water = Held.transform.Find("water");
        Aim(Pot);
        Do("key Space");
        Assert.True(water.gameObject.activeSelf);
        // Filling shows the ladle's water in the ladle's own waterColor; pouring into the bowl
        // hides it again.
        Assert.Equal(Get<SoupLadle>("Player/hand/SoupLadle").waterColor.g, water.GetComponent<MeshRenderer>().material.color.g);
        Aim(Bowl);
        Do("key Space");
        Assert.False(water.gameObject.activeSelf);
    }
}
