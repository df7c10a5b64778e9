/*
 * Passes in-app purchases between the game and the store. Awake makes this the shared instance and
 * hooks the store's purchase and restore callbacks. Buy requests go to the store, and each product
 * the store reports as paid or restored is granted by Grant. Ships are granted through
 * BoostersManager; extra lives and boosters through GUI_Manager. A booster's product id becomes an
 * index into the booster arrays.
 */
using UnityEngine;
using System.Collections;

public class PurchaseManager : MonoBehaviour
{
    public static PurchaseManager instance;

    // The booster products, in the order of GUI_Manager.BoosterMethodName and BoosterTypeSprties.
    string[] boosterProducts = { "LifeBooster", "InvisibilityBooster", "ShieldBooster", "FireRocket", "FriendBooster", "DoubleCoins", "BulletBooster", "SlowMotionBooster", "MissileBooster", "AutoPilot", "RocketBooster", "FiveHundredMeterBooster", "BombBooster", "MachineGunBooster" };

    void Awake()
    {
        // The PurchaseManager that wakes last becomes the shared instance.
        instance = this;
        // Assigned, not added, so the manager of a reloaded scene takes over from the old one.
        SA_Singleton<UM_InAppPurchaseManager>.instance.OnPurchaseFinished = OnPurchaseFinished;
        SA_Singleton<UM_InAppPurchaseManager>.instance.OnRestoreFinished = OnRestoreFinished;
    }

    /// <summary>
    /// Both kinds of request reach the store the same way. The result comes back through
    /// OnPurchaseFinished, not as a return value.
    /// </summary>
    public void PurchaseConsumableItem(string productId)
    {
        SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(productId);
    }

    public void PurchaseNonConsumableItem(string productId)
    {
        SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(productId);
    }

    // A refused purchase grants nothing.
    void OnPurchaseFinished(string productId, bool paid)
    {
        if (paid)
        {
            Grant(productId);
        }
    }

    // The store restores the ships it says are owned.
    void OnRestoreFinished(string[] productIds)
    {
        foreach (string productId in productIds)
        {
            // Only ship products are granted again on restore; "ThreeLife" and the boosters are
            // skipped.
            if (productId.StartsWith("SpaceShip"))
            {
                Grant(productId);
            }
        }
    }

    void Grant(string productId)
    {
        switch (productId)
        {
            case "SpaceShip1":
                BoostersManager.instance.SetSpaceShip1();
                break;
            case "SpaceShip2":
                BoostersManager.instance.SetSpaceShip2();
                break;
            case "SpaceShip3":
                BoostersManager.instance.SetSpaceShip3();
                break;
            case "SpaceShip4":
                BoostersManager.instance.SetSpaceShip4();
                break;
            case "ThreeLife":
                GUI_Manager.instance.ReviveAfterPurchaseThreeLife();
                break;
            default:
                // A booster fills the bought-booster slot.
                GUI_Manager.instance.BoughtBoosterNumber = System.Array.IndexOf(boosterProducts, productId);
                GUI_Manager.instance.boosterAvailable = true;
                GUI_Manager.instance.EnableBoughtBooster();
                break;
        }
    }
}
