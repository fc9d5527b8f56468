/*
 * Checks edge rules of play, from the pitch limit and a bought recipe to what stations accept,
 * knife reach and pouring. Each test calls StartGame itself.
 */
using UnityEngine;
using Xunit;

public class RulesTests : Play
{
    [Fact]
    public void PitchStaysWithinNinetyDegrees()
    {
        StartGame();
        // -200 pitches the view to 80 degrees; the further -50 would reach 100, yet the pitch is
        // expected to stay at 80.
        Do("drag Canvas/ViewPanel 0 -200", "drag Canvas/ViewPanel 0 -50");
        Assert.Equal(80, Find("Player/view").transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void BoughtRecipeIsUnlockedAtStart()
    {
        // Calling budan on the title screen before starting adds recipe 12 after the defaults.
        Get<Main>("Canvas/Main").budan();
        StartGame();
        Assert.Equal(new[] { 0, 1, 2, 12 }, Configs.UnlockGreens);
    }

    [Fact]
    public void CutPiecesHeatOnAnOven()
    {
        StartGame();
        Take(Knife);
        Aim(Potato);
        Do("key Space", "wait 0.5", "key Space", "wait 0.5", "key X", "wait 0.5");
        Take(Table);
        // After the cut and putting the knife on the table, (-11, 36) picks up the piece holding
        // slice 0.
        Take((-11, 36));
        Transform piece = Held.transform;
        Take(Toast);
        Take(WareSwitch(1));
        Do("wait 2");
        Assert.Equal("0", piece.GetChild(0).name);
        Assert.InRange(piece.GetComponent<Temperature>().temperature, 2, 3);
    }

    [Fact]
    public void FoodTakenOffAnOvenIsNoLongerHeatedByIt()
    {
        StartGame();
        Take(Potato);
        Take(Toast);
        Take(WareSwitch(1));
        Take((90, 8));
        Temperature potato = Held.GetComponent<Temperature>();
        int heat = potato.temperature;
        // The switch is turned off and on again; the potato, now in hand, must not warm.
        Take(WareSwitch(1));
        Take(WareSwitch(1));
        Do("wait 2");
        Assert.Equal(heat, potato.temperature);
    }

    [Fact]
    public void FoodTakenOutOfAContainerLeavesItsList()
    {
        StartGame();
        Take(Potato);
        Take(Pot);
        Pot pot = Get<Pot>("Items/PotPivot/Pot");
        Assert.Single(pot.lst);
        Take((-80, 2));
        Assert.Equal("Potato", Held.name);
        Assert.Empty(pot.lst);
    }

    [Fact]
    public void CookerTakesOnlyPansAndThePoolOnlyThePot()
    {
        StartGame();
        Take(Bowl);
        Take(Gas);
        Assert.Equal("BowlPivot", Held.name);
        Take(Pool);
        Assert.Equal("BowlPivot", Held.name);
    }

    [Fact]
    public void APotOnThePassIsOnlyPutDown()
    {
        StartGame();
        Greens order = Get<Greens>("Canvas/Order/0");
        Take(Pot);
        Take(Pass);
        // Longer than a dish takes to be served, yet the pot and the order stay.
        Do("wait 2");
        Assert.NotNull(GameObject.Find("PotPivot"));
        Assert.True(order != null);
    }

    [Fact]
    public void ThrowingThePotAwayEmptiesItAndKeepsIt()
    {
        StartGame();
        Take(Pot);
        Take(Pool);
        Take(WareSwitch(3));
        // The second press turns the water off; (130, 0) then takes the pot off the pool before it
        // is thrown away.
        Take(WareSwitch(3));
        Take((130, 0));
        Take(Trash);
        Transform water = Held.transform.GetChild(0).Find("water");
        Assert.False(water.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, -0.7f, 0), water.localPosition);
    }

    [Fact]
    public void KnifeMovesOnlyNearWhereTheCutBegan()
    {
        StartGame();
        Take(Knife);
        Aim(Potato);
        Do("key Space", "wait 0.5");
        Transform knife = Held.transform;
        Do("drag Canvas/ViewPanel 150 0");
        Assert.Equal(0, knife.position.x, 3);
        Do("drag Canvas/ViewPanel 50 0");
        // A 60-degree turn leaves the knife where the cut began; 80 degrees moves it one unit.
        Assert.Equal(1, knife.position.x, 3);
    }

    [Fact]
    public void LiquidPoursWhileSpaceIsHeld()
    {
        StartGame();
        Take(Oil);
        Aim(Potato);
        Assert.Equal("Liquid", Centre);
        Do("key Space", "wait 0.5", "hold Space 0.7");
        // 0.7 seconds of held Space is expected to pour between 9 and 12 units, and the effect
        // stops on release.
        Assert.InRange(Assert.Single(Get<ItemList>("Items/Potato").itemLst).count, 9, 12);
        Assert.False(Held.GetComponent<Liquid>().effect.isPlaying);
    }
}
