/*
 * Exercises the gun shop and the vehicle shop by building their objects with the Scene helpers,
 * saving a score or cash amount in PlayerPrefs and clicking the arrow, buy, select and back
 * buttons. The gun tests check which gun is shown, the saved unlock flags and the level that
 * loads. The vehicle tests go through OpenVehicleShop, which resets Engine, stores the cash and
 * builds the shop as scene 5 loads. They read the static excavatorselectionscript.bus to know
 * which vehicle is current.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    static GunSelection GunShop()
    {
        Scene.MainCamera();
        var go = Scene.Obj("GunShop");
        go.AddComponent<AudioSource>();
        var shop = go.AddComponent<GunSelection>();
        shop.txTotalSocre = Scene.Obj("TotalScore").AddComponent<TextMesh>();
        shop.Locked = Scene.Obj("Locked");
        // Gun1 starts hidden, so only Gun0 is on show when the shop opens.
        shop.Guns = new[] { Scene.Obj("Gun0"), Scene.Hidden("Gun1") };
        shop.left = Scene.Button("left", -5, 0);
        shop.right = Scene.Button("right", 5, 0);
        shop.Select = Scene.Button("Select", 0, -5);
        shop.buyButton = Scene.Button("buy", 0, 5);
        shop.backButton = Scene.Button("back", -5, -5);
        return shop;
    }

    [Fact]
    public void GunShopStepsThroughTheGunsAndBuysWithEnoughScore()
    {
        Engine.Reset();
        Engine.Platform = RuntimePlatform.Android;
        PlayerPrefs.SetInt("Score", 3000);
        GunSelection shop = GunShop();
        Engine.Step();
        Assert.Equal("Total Score = 3000", shop.txTotalSocre.text);
        // Gun0 is saved as owned on start, although the test never sets it.
        Assert.Equal(1, PlayerPrefs.GetInt("Gun0"));

        // Two right clicks end with Gun1 shown and Gun0 hidden, and two left clicks later bring
        // Gun0 back.
        Scene.Click(shop.right);
        Scene.Click(shop.right);
        Assert.False(shop.Guns[0].activeSelf);
        Assert.True(shop.Guns[1].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun1"));
        // A score of 3000 buys Gun1: its saved flag becomes 1 and the Locked marker is hidden.
        Scene.Click(shop.buyButton);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun1"));
        Assert.False(shop.Locked.activeSelf);

        Scene.Click(shop.left);
        Scene.Click(shop.left);
        Assert.True(shop.Guns[0].activeSelf);
        Assert.False(shop.Guns[1].activeSelf);
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.Equal("Java com.unity.exitdialog.MainActivity.ShowExitDialog", Engine.Calls[Engine.Calls.Count - 1]);
        Scene.Click(shop.Select);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GunShopRefusesAScoreOf2500AndGoesBackToTheMenu()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Score", 2500);
        // The shop is built only when scene 1 loads; Engine.Platform is left unset, so the back
        // button is used to leave, and it leads to scene 0.
        Engine.SceneLoaded = i => { if (i == 1) GunShop(); };
        Application.LoadLevel(1);
        Engine.Step();
        Engine.Step();
        Scene.Click(GameObject.Find("right"));
        Scene.Click(GameObject.Find("buy"));
        // At 2500 the purchase is refused, so together with the previous test the Gun1 price lies
        // between 2501 and 3000.
        Assert.Equal(0, PlayerPrefs.GetInt("Gun1"));
        Scene.Click(GameObject.Find("back"));
        Assert.Equal(0, Application.loadedLevel);
    }

    static excavatorselectionscript VehicleShop()
    {
        Scene.MainCamera();
        var shop = Scene.Obj("VehicleShop").AddComponent<excavatorselectionscript>();
        // WireAll fills every vehicle and marker field with a new active object. left and right
        // are then replaced by clickable buttons, and Select and Back are reached only through
        // GameObject.Find.
        Scene.WireAll(shop);
        shop.left = Scene.Button("left", -5, 0);
        shop.right = Scene.Button("right", 5, 0);
        Scene.Button("Select", 0, -5);
        Scene.Button("Back", 0, 5);
        shop.prices = Scene.Obj("prices").AddComponent<TextMesh>();
        shop.totalSCore = Scene.Obj("totalSCore").AddComponent<TextMesh>();
        return shop;
    }

    static excavatorselectionscript OpenVehicleShop(int cash)
    {
        Engine.Reset();
        PlayerPrefs.SetInt("myCash", cash);
        Engine.SceneLoaded = i => VehicleShop();
        Application.LoadLevel(5);
        Engine.Step();
        Engine.Step();
        // The instance is looked up because VehicleShop runs inside the SceneLoaded callback and
        // its return value is not kept.
        return (excavatorselectionscript)Object.FindObjectOfType(typeof(excavatorselectionscript));
    }

    [Fact]
    public void VehicleShopUnlocksVehiclesByCash()
    {
        excavatorselectionscript shop = OpenVehicleShop(500);
        Assert.Equal("500", shop.totalSCore.text);
        Assert.True(shop.yellow.activeSelf);
        Assert.False(shop.textLocked.activeSelf);

        // The first left click moves bus to 2, the red vehicle, which 500 cash unlocks.
        Scene.Click(shop.left);
        Engine.Step();
        Assert.Equal(2, excavatorselectionscript.bus);
        Assert.True(shop.red.activeSelf);
        Assert.False(shop.yellow.activeSelf || shop.textLocked.activeSelf || shop.prizeObj.activeSelf);

        // Three more left clicks stop bus at 4, priced 2000 and locked; one right click goes back
        // to 3 at 1000.
        Scene.Click(shop.left);
        Scene.Click(shop.left);
        Scene.Click(shop.left);
        Engine.Step();
        Assert.Equal(4, excavatorselectionscript.bus);
        Assert.True(shop.four.activeSelf && shop.textLocked.activeSelf && shop.prizeObj.activeSelf);
        Assert.Equal("2000 $", shop.prices.text);
        Scene.Click(shop.right);
        Engine.Step();
        Assert.True(shop.three.activeSelf && shop.textLocked.activeSelf);
        Assert.Equal("1000 $", shop.prices.text);
        // Select on a locked vehicle keeps scene 5; stepping right to bus 2 and selecting loads
        // scene 6.
        Scene.Click(GameObject.Find("Select"));
        Assert.Equal(5, Application.loadedLevel);

        Scene.Click(shop.right);
        Scene.Click(GameObject.Find("Select"));
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void VehicleShopShowsThePriceOfALockedVehicleAndGoesBack()
    {
        // At 299 cash, one short of the 300 shown, the red vehicle stays locked, while 500 in the
        // previous test unlocks it.
        excavatorselectionscript shop = OpenVehicleShop(299);
        Scene.Click(shop.left);
        Engine.Step();
        Assert.True(shop.textLocked.activeSelf);
        Assert.Equal("300 $", shop.prices.text);
        Scene.Click(GameObject.Find("Back"));
        Assert.Equal(4, Application.loadedLevel);

        // The platform is set after OpenVehicleShop because that helper resets Engine; Escape on
        // Android then leads to scene 4, the same as Back.
        shop = OpenVehicleShop(0);
        Engine.Platform = RuntimePlatform.Android;
        Engine.Release(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(4, Application.loadedLevel);
    }
}
