using System;
using UnityEngine;

/// <summary>
/// In-app purchases. Each method asks the store to buy its own product; a paid purchase is granted
/// through the PlayerPrefs keys that the menu reads.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public static Purchaser instace;

    void Awake()
    {
        instace = this;
    }

    public void RemoveAds()
    {
        BuyProductID("removeads", () => PlayerPrefs.SetInt("Removeads", 1));
    }

    public void UnlocklevelsId()
    {
        BuyProductID("unlockalllevels", UnlockAllLevels);
    }

    public void UnlockCarsId()
    {
        BuyProductID("unlockallcars", UnlockAllCars);
    }

    public void unlockCarsLevelsId()
    {
        BuyProductID("unlockallcarslevels", () => { UnlockAllLevels(); UnlockAllCars(); });
    }

    public void OntToFiveId()
    {
        BuyProductID("levels1to5", () => UnlockChunk("firstfive"));
    }

    public void SixTotenId()
    {
        BuyProductID("levels6to10", () => UnlockChunk("secondfive"));
    }

    public void ElevenToFifteenId()
    {
        BuyProductID("levels11to15", () => UnlockChunk("thirdfive"));
    }

    public void SixteenToTwentyId()
    {
        BuyProductID("levels16to20", () => UnlockChunk("fourthfive"));
    }

    public void TwentyOnetoFiveId()
    {
        BuyProductID("levels21to25", () => UnlockChunk("fifthfive"));
    }

    public void TwentySixToThirtyId()
    {
        BuyProductID("levels26to30", () => UnlockChunk("sixthfive"));
    }

    public void SecondCarId()
    {
        BuyProductID("car2", () => UnlockCar(1));
    }

    public void ThirdCarId()
    {
        BuyProductID("car3", () => UnlockCar(2));
    }

    public void FourthCarId()
    {
        BuyProductID("car4", () => UnlockCar(3));
    }

    public void FifthCarId()
    {
        BuyProductID("car5", () => UnlockCar(4));
    }

    public void TwentytCoinsId()
    {
        BuyProductID("coins20000", () => AddCoins(20000));
    }

    public void ThirtytCoinsId()
    {
        BuyProductID("coins30000", () => AddCoins(30000));
    }

    public void FourtytCoinsId()
    {
        BuyProductID("coins40000", () => AddCoins(40000));
    }

    public void FiftytCoinsId()
    {
        BuyProductID("coins50000", () => AddCoins(50000));
    }

    public void SixtytCoinsId()
    {
        BuyProductID("coins60000", () => AddCoins(60000));
    }

    public void ThirtyStarId()
    {
        BuyProductID("stars30", () => AddStars(30));
    }

    public void SixtyStarId()
    {
        BuyProductID("stars60", () => AddStars(60));
    }

    public void HundradStarId()
    {
        BuyProductID("stars100", () => AddStars(100));
    }

    void BuyProductID(string productId, Action grant)
    {
        // The grant runs only when Buy returns true. A failed purchase grants nothing and only
        // prints.
        if (Store.Buy(productId))
        {
            grant();
        }
        else
        {
            print("Purchase failed: " + productId);
        }
    }

    void UnlockAllLevels()
    {
        // A value of N opens levels 1 to N + 1, so 29 opens all 30.
        PlayerPrefs.SetInt("levels", 29);
    }

    void UnlockAllCars()
    {
        // Vehicles 1 to 4 carry an unlock flag. Vehicle 0 needs none.
        for (int i = 1; i <= 4; i++)
        {
            PlayerPrefs.SetInt("unlock" + i, 1);
        }
        // "car" counts bought vehicles, and 4 means all of them. At that count the level list
        // stops offering all cars.
        PlayerPrefs.SetInt("car", 4);
    }

    /// <summary>
    /// The level list opens the chunk's buttons at once.
    /// </summary>
    void UnlockChunk(string key)
    {
        // The keys firstfive to sixthfive stand for levels 1–5 up to 26–30. For example, thirdfive
        // opens 11–15.
        PlayerPrefs.SetInt(key, 1);
        // This needs MM_Manager.instance to be set.
        MM_Manager.instance.unlocklevelinchunks();
    }

    /// <summary>
    /// As PurchasBike does with coins: the vehicle's unlockN flag, and one more in the "car" count.
    /// </summary>
    void UnlockCar(int vehicle)
    {
        PlayerPrefs.SetInt("unlock" + vehicle, 1);
        // For example, a "car" count of 1 becomes 2.
        PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
    }

    void AddCoins(int amount)
    {
        PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + amount);
    }

    void AddStars(int amount)
    {
        PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives") + amount);
        MM_Manager.instance.totalstars.text = PlayerPrefs.GetInt("lives").ToString();
    }
}
