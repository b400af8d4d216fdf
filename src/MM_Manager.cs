/*
 * Runs the main menu scene, switching between the main menu, vehicle selection, level list, quit
 * and settings panels, and keeps player progress in PlayerPrefs keys such as "totalcoins",
 * "levels", "bike", "car" and "unlockN". Start rebuilds the screen from those keys and from static
 * flags that GameManager sets. Update repaints the coin labels, applies the audio pause and
 * handles the back key, while UI buttons call the public methods. The vehicle choice goes from
 * Next or Previous into "bike" and back out in Start. Purchases raise "car", which
 * levelSelection_btn checks before opening gated levels. Picking a level stores lvlnumber, shows
 * ads unless ads are removed and loads the next scene after a delay, and the in-app buttons
 * forward to Purchaser.instace.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class MM_Manager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the whole menu on every load from PlayerPrefs and from GameManager's static next
    /// and lvlcomplete flags, so the screen shown depends on what the previous scene left behind.
    /// </summary>
    private void Start()
    {
        // The nextToLevel flag sends the player straight to the level list instead of the main
        // menu. CurrentBike is static, so here it still holds the value from the previous scene.
        // It is only reloaded from "bike" further down.
        if (PlayerPrefs.GetInt("nextToLevel") == 1)
        {

            PlayerPrefs.SetInt("nextToLevel", 0);
            // This branch goes straight to levels_panel, so the selection-screen environment and
            // model are turned off; the activeInHierarchy check skips a model that is already
            // hidden.
            rainyenvironment.SetActive(false);

            if (Bikes[CurrentBike].activeInHierarchy)
            {
                Bikes[CurrentBike].SetActive(false);

            }

            selection_panel.SetActive(false);
            levels_panel.SetActive(true);
        }


        // This is set after the nextToLevel block above. Nothing in that block reads instance.
        instance = this;

        // The label named totalstars shows the "lives" count.
        totalstars.text = PlayerPrefs.GetInt("lives").ToString();
        // A stored 2 means muted: the sound button stores 2 when Issound becomes true and 3 when
        // it becomes false, and Update pauses the AudioListener at 2.
        Issound = PlayerPrefs.GetInt("Sound") == 2;
        isinapp = false;
        isstarreward = false;
        iscoinsreward = false;

        // Invoke counts scaled time, and timeScale is set to 1 on the next line, so a slowed time
        // scale left over from before does not hold back the dust effect.
        Invoke("partact", 0.5f);

        // levelSelection_btn can leave timeScale at 0.00001 when a scene load follows, so normal
        // speed is restored here for the menu.
        Time.timeScale = 1f;
        // The selected vehicle index comes from "bike", where Next and Previous save it.
        CurrentBike = PlayerPrefs.GetInt("bike");
        rewardcoins_bool = false;
        inappbool = false;


      
        // While ads are not removed ("Removeads" is 0) the banner is hidden in the menu;
        // levelSelection_btn and levelquit_Ads show it again.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {

            AdsManager.Instance.hideBanner();
        }

        // When GameManager.next is set the menu opens on the selection screen. The unlock checks
        // only switch to the play button, so a locked vehicle keeps whatever buy and play button
        // state the scene already has.
        if (GameManager.next)
        {
            Bikes[CurrentBike].SetActive(true);
            rainyenvironment.SetActive(true);

            selection_panel.SetActive(true);
            Mainmenu_panel.SetActive(false);

            if (CurrentBike == 0)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock4") == 1 && CurrentBike == 4)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }

        // Both branches set the same text, and Update overwrites both labels every frame in the "
        // $" format anyway.
        if (GameManager.lvlcomplete)
        {
            coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
            coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
        }
        else
        {
            coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
            coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
        }
        // Credits the level's "coins" to "totalcoins" once, for example 1200 plus 300 gives 1500;
        // clearing GameManager.lvlcomplete stops a later menu load from crediting the same coins
        // again.
        if (GameManager.lvlcomplete)
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("coins") + PlayerPrefs.GetInt("totalcoins"));
            coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
            coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
            GameManager.lvlcomplete = false;
        }
        // Unlocks level buttons 0 through "levels" inclusive, so with "levels" at 3 the first four
        // children become clickable; levelsObject needs at least "levels" + 1 children or GetChild
        // throws.
        for (int i = 0; i <= PlayerPrefs.GetInt("levels"); i++)
        {


            levelsObject.transform.GetChild(i).GetComponent<Button>().interactable = true;

        }
        // Shows the marker for the saved control scheme; with no key, or a value other than the
        // three names, no marker is activated here.
        if (PlayerPrefs.HasKey("Control"))
        {
            if (PlayerPrefs.GetString("Control") == "steering")
            {
                steeringimg.SetActive(true);
            }
            else if (PlayerPrefs.GetString("Control") == "arrow")
            {
                arrowing.SetActive(true);
            }
            else
                if (PlayerPrefs.GetString("Control") == "tilt")
            {
                tiltimg.SetActive(true);
            }
        }

        // Then opens the level groups bought separately, through the Levels array and independent
        // of the "levels" count.
        unlocklevelinchunks();

        // Only the current vehicle's name object stays active, so CarNames needs an entry for
        // every index from 0 to 4.
        foreach (GameObject Car in CarNames)
        {
            Car.SetActive(false);
        }

        CarNames[CurrentBike].SetActive(true);
    }




    private void Update()
    {
        // Both coin labels are rewritten every frame, so text set elsewhere (Start, PurchasBike)
        // lasts one frame at most, and coin changes made by other scripts show up without any
        // call.
        coins.text = PlayerPrefs.GetInt("totalcoins") + " $";

        coinsmenu.text = PlayerPrefs.GetInt("totalcoins") + " $";


        // Both checks run every frame. Traced: "Sound" at 2 pauses; at 3 it pauses and then
        // unpauses in the same frame, so audio plays; at 0 or 1, or with a missing key read as 0,
        // neither branch runs and the pause state stays as it was.
        if (PlayerPrefs.GetInt("Sound", 0) >= 2)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("Sound", 0) >= 3)
        {
            AudioListener.pause = false;
        }

        // The device back button arrives as KeyCode.Escape. On the main menu it opens the quit
        // dialog and queues the quit ad after 0.4 seconds.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Mainmenu_panel.activeSelf)
            {
                Mainmenu_panel.SetActive(false);
                quit_panel.SetActive(true);
                Invoke("levelquit_Ads", 0.4f);
            }
            else if (quit_panel.activeSelf)
            {
                // Back works as the no button, and the quit ad, if not yet due, is cancelled.
                CancelInvoke("levelquit_Ads");
                MM_Buttons("no");
            }
        }


    }

    /// <summary>
    /// Only sets the static flag, which Start clears on the next menu load.
    /// </summary>
    public void watchrewarded()
    {
        rewardcoins_bool = true;
    }

    /// <summary>
    /// Hides the UI object the event system has selected, which right after a click is the pressed
    /// button; if nothing is selected the property is null and the call throws.
    /// </summary>
    public void closeerror()
    {
        EventSystem.current.currentSelectedGameObject.SetActive(false);
    }

    /// <summary>
    /// Flips the static inappbool, then hides the selected object the same way closeerror does.
    /// </summary>
    public void closeinapppenal()
    {
        inappbool = !inappbool;
        EventSystem.current.currentSelectedGameObject.SetActive(false);
       
    }

    /// <summary>
    /// Dispatches on the button's name string. Every check is a separate if, so each name runs only
    /// its own block and an unknown name does nothing.
    /// </summary>
    public void MM_Buttons(string name)
    {
        if (name == "play")
        {
            selection_panel.SetActive(true);
            Mainmenu_panel.SetActive(false);
            Bikes[CurrentBike].SetActive(true);
            CarNames[CurrentBike].SetActive(true);
            rainyenvironment.SetActive(true);
            // Same unlock checks as Start: vehicle 0 and unlocked vehicles switch to the play
            // button, while a locked one keeps the buttons last set by Next or Previous.
            if (CurrentBike == 0)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("unlock4") == 1 && CurrentBike == 4)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        if (name == "selectionplay")
        {
            rainyenvironment.SetActive(false);

            Bikes[CurrentBike].SetActive(false);

            selection_panel.SetActive(false);
            levels_panel.SetActive(true);
            // "car" counts the vehicles bought; below 4, the offer to unlock all cars appears one
            // second after the level list opens.
            if (PlayerPrefs.GetInt("car", 0) < 4)
            {
                Invoke("showunlockcardialog", 1.0f);
            }
        }
        if (name == "selectionback")
        {
            rainyenvironment.SetActive(false);

            Bikes[CurrentBike].SetActive(false);
            Mainmenu_panel.SetActive(true);
            selection_panel.SetActive(false);
        }
        // Going back from the level list brings back the selection screen, its environment and the
        // current model.
        if (name == "levelsback")
        {
            rainyenvironment.SetActive(true);


            Bikes[CurrentBike].SetActive(true);

            levels_panel.SetActive(false);
            selection_panel.SetActive(true);
        }
        if (name == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.driving.simulator");
        }
        if (name == "more")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.driving.game");
        }
        // The quit ad is queued 0.2 seconds after the dialog opens, while the back key uses 0.4
        // seconds.
        if (name == "quit")
        {
            Mainmenu_panel.SetActive(false);
            quit_panel.SetActive(true);

            Invoke("levelquit_Ads", 0.2f);



        }
        if (name == "yes")
        {

            Application.Quit();
        }
        // Closing the quit dialog hides the banner that levelquit_Ads may have shown, unless ads
        // are removed.
        if (name == "no")
        {
            Mainmenu_panel.SetActive(true);
            quit_panel.SetActive(false);

            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.hideBanner();
            }
        }
        if (name == "inappback")
        {

            inappspanel.SetActive(false);

        }

        if (name == "setting")
        {
            settingpanel.SetActive(true);
        }
        if (name == "settingback")
        {
            settingpanel.SetActive(false);
        }
        if (name == "dailyreward")
        {
            dailyreward_panel.SetActive(true);
        }
        if (name == "share")
        {
            SocialNetworks.ShareURL("Offroad Jeep Driving Fun", "https://play.google.com/store/apps/details?id=com.example.driving.simulator");

        }
       

        // Issound true means muted: the off image shows and "Sound" becomes 2, which Update turns
        // into a paused AudioListener; false stores 3 and audio resumes.
        if (name == "sound")
        {
            Issound = !Issound;


            if (Issound)
            {
                soundoffimag.SetActive(true);
                soundonimg.SetActive(false);
                PlayerPrefs.SetInt("Sound", 2);

            }
            if (!Issound)
            {
                soundoffimag.SetActive(false);
                soundonimg.SetActive(true);
                PlayerPrefs.SetInt("Sound", 3);
                print(PlayerPrefs.GetInt("Sound"));
            }
        }
    }



    public void ad1()
    {
    }

    public void ad2()
    {
    }

    /// <summary>
    /// Takes the 1-based number of the pressed level button. Each number from 1 to 30 that passes
    /// its check shows the interstitial and banner (unless "Removeads" is set), turns on the
    /// loading panel and queues loadlevels after 4 seconds; any other number only records
    /// lvlnumber.
    /// </summary>
    public void levelSelection_btn(int levelnumber)
    {
        // While fewer than 29 levels are cleared, the unlock-all-levels offer appears and time
        // almost stops, yet the level below is still queued. Invoke counts scaled time, so the
        // 4-second wait barely moves until unlockalllevelsfn or closeunlockalllevels sets
        // timeScale back to 1.
        if (PlayerPrefs.GetInt("levels", 0) < 29)
        {
            Time.timeScale = 0.00001f;
            unlockalllevelsdialog.SetActive(true);
        }

        // lvlnumber is static, so the chosen level survives the scene load that loadlevels starts.
        lvlnumber = levelnumber;

        if (lvlnumber == 1)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }


            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 2)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }

            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }
        if (lvlnumber == 3)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }


        if (lvlnumber == 4)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }
        // Levels 5, 10, 15 and 20 need one, two, three and four bought vehicles in "car"; without
        // them only unlockalert is shown and nothing loads.
        if (lvlnumber == 5)
        {
            if (PlayerPrefs.GetInt("car") >= 1)
            {
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowInterstitail();
                    AdsManager.Instance.showBanner();
                }
                loading_panel.SetActive(true);


                Invoke("loadlevels", 4.0f);
            }
            else
            {
               unlockalert.SetActive(true);


            }

        }

        if (lvlnumber == 6)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 7)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }


        if (lvlnumber == 8)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 9)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 10)
        {
            if (PlayerPrefs.GetInt("car") >= 2)
            {
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowInterstitail();
                    AdsManager.Instance.showBanner();
                }
                loading_panel.SetActive(true);


                Invoke("loadlevels", 4.0f);
            }
            else
            {
               unlockalert.SetActive(true);


            }
        }


        if (lvlnumber == 11)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 12)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 13)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }

            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 14)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 15)
        {
            if (PlayerPrefs.GetInt("car") >= 3)
            {
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowInterstitail();
                    AdsManager.Instance.showBanner();
                }
                loading_panel.SetActive(true);


                Invoke("loadlevels", 4.0f);
            }
            else
            {
               unlockalert.SetActive(true);


            }
        }

        if (lvlnumber == 16)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 17)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 18)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 19)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);

            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 20)
        {
            if (PlayerPrefs.GetInt("car") >= 4)
            {
                if (PlayerPrefs.GetInt("Removeads") == 0)
                {
                    AdsManager.Instance.ShowInterstitail();
                    AdsManager.Instance.showBanner();
                }
                loading_panel.SetActive(true);


                Invoke("loadlevels", 4.0f);
            }
            else
            {
               unlockalert.SetActive(true);


            }

        }

        if (lvlnumber == 21)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 22)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 23)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);

            Invoke("loadlevels", 4.0f);

        }
        if (lvlnumber == 24)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 25)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);

            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 26)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 27)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);

            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 28)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);

            Invoke("loadlevels", 4.0f);
        }

        if (lvlnumber == 29)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);

        }

        if (lvlnumber == 30)
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.ShowInterstitail();
                AdsManager.Instance.showBanner();
            }
            loading_panel.SetActive(true);


            Invoke("loadlevels", 4.0f);
        }

    }

    /// <summary>
    /// Every level loads the scene with the next build index; which level actually plays is carried
    /// in the static lvlnumber.
    /// </summary>
    public void loadlevels()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// Steps CurrentBike forward through 0 to 4, wrapping 4 back to 0, shows only that model and
    /// name, saves the index to "bike", then sets stats, price and the buy or play button. Bikes
    /// and CarNames need at least five entries.
    /// </summary>
    public void Next()
    {
        CurrentBike = CurrentBike + 1;

        if (CurrentBike > 4)
        {
            CurrentBike = 0;
        }
        foreach (GameObject bike in Bikes)
        {
            bike.SetActive(false);
        }
        Bikes[CurrentBike].SetActive(true);
        // Start restores the selection from "bike".
        PlayerPrefs.SetInt("bike", CurrentBike);

        foreach (GameObject Car in CarNames)
        {
            Car.SetActive(false);
        }

        CarNames[CurrentBike].SetActive(true);

        // The stat bars grow with the index: for vehicle 2 they read 3 × 15 = 45, 3 × 19 = 57 and
        // 3 × 17 = 51. Vehicle 0 gets 15, 19 and 17 further down, the same as (0 + 1) times each
        // factor.
        if (CurrentBike > 0)
        {
            speedslider.value = (CurrentBike + 1) * 15;
            handlerslider.value = (CurrentBike + 1) * 19;
            brakesslider.value = (CurrentBike + 1) * 17;
        }

        // The price shown is the index × 100000 for vehicles 0 to 3 (vehicle 3 shows 300000) and
        // 500000 for vehicle 4, matching what PurchasBike charges; vehicle 0 shows "0 $".
        if (CurrentBike < 4)
        {
            int cost = CurrentBike * 100000;
            vehicleprice.text = cost.ToString() + " $";
        }
        else
            if (CurrentBike > 3)
        {
            int cost = CurrentBike * 100000 + 100000;
            vehicleprice.text = cost.ToString() + " $";
        }
        // Vehicle 0 never needs a purchase, so it always gets the play button.
        if (CurrentBike == 0)
        {

            buybutton.SetActive(false);
            playbutton.SetActive(true);



            speedslider.value = 15;
            handlerslider.value = 19;
            brakesslider.value = 17;
        }

        // For each of vehicles 1 to 4 the saved "unlockN" flag picks play over buy; only the block
        // matching CurrentBike changes the buttons.
        if (PlayerPrefs.GetInt("unlock1") == 1)
        {
            if (CurrentBike == 1)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 1)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock2") == 1)
        {
            if (CurrentBike == 2)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 2)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock3") == 1)
        {
            if (CurrentBike == 3)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 3)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock4") == 1)
        {
            if (CurrentBike == 4)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 4)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
    }

    /// <summary>
    /// Mirror of Next stepping backward, wrapping 0 round to 4; the sliders, price and buttons are
    /// set the same way.
    /// </summary>
    public void Previous()
    {
        CurrentBike = CurrentBike - 1;


        // This keeps the index inside 0 to 4, the range Bikes, CarNames and the price rules use.
        if (CurrentBike < 0)
        {
            CurrentBike = 4;
        }
        foreach (GameObject bike in Bikes)
        {
            bike.SetActive(false);
        }
        Bikes[CurrentBike].SetActive(true);
        PlayerPrefs.SetInt("bike", CurrentBike);

        foreach (GameObject Car in CarNames)
        {
            Car.SetActive(false);
        }

        CarNames[CurrentBike].SetActive(true);

        if (CurrentBike > 0)
        {
            speedslider.value = (CurrentBike + 1) * 15;
            handlerslider.value = (CurrentBike + 1) * 19;
            brakesslider.value = (CurrentBike + 1) * 17;
        }

        if (CurrentBike < 4)
        {
            int cost = CurrentBike * 100000;
            vehicleprice.text = cost.ToString() + " $";
        }
        else
            if (CurrentBike > 3)
        {
            int cost = CurrentBike * 100000 + 100000;
            vehicleprice.text = cost.ToString() + " $";
        }
        if (CurrentBike == 0)
        {

            buybutton.SetActive(false);
            playbutton.SetActive(true);



            speedslider.value = 15;
            handlerslider.value = 19;
            brakesslider.value = 17;
        }


        if (PlayerPrefs.GetInt("unlock1") == 1)
        {
            if (CurrentBike == 1)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 1)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock2") == 1)
        {
            if (CurrentBike == 2)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 2)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock3") == 1)
        {
            if (CurrentBike == 3)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 3)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
        if (PlayerPrefs.GetInt("unlock4") == 1)
        {
            if (CurrentBike == 4)
            {

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
        }
        else
        if (CurrentBike == 4)
        {
            buybutton.SetActive(true);
            playbutton.SetActive(false);

        }
    }

    /// <summary>
    /// Swaps the not-enough-coins message for the dialog that offers ways to get coins.
    /// </summary>
    public void close_nocoinsdialog()
    {
        nocoins.SetActive(false);
        getcoinsdialog.SetActive(true);
    }

    /// <summary>
    /// Leaves a gated level the player cannot enter and returns to the selection screen with the
    /// current vehicle shown, where another vehicle can be bought.
    /// </summary>
    public void close_unlockalert()
    {
        unlockalert.SetActive(false);
        levels_panel.SetActive(false);
        selection_panel.SetActive(true);

        foreach (GameObject Car in CarNames)
        {
            Car.SetActive(false);
        }

        CarNames[CurrentBike].SetActive(true);
        Bikes[CurrentBike].SetActive(true);

    }

    /// <summary>
    /// Charges the shown price for vehicles 1 to 4 when "totalcoins" covers it, sets "unlockN",
    /// adds one to "car" and switches to the play button; otherwise it shows nocoins. Example:
    /// 250000 coins buying vehicle 2 leaves 50000 and sets "unlock2". For vehicle 0 only the labels
    /// are refreshed.
    /// </summary>
    public void PurchasBike()
    {
        if (CurrentBike == 1)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 100000)
            {
                // The check above keeps "totalcoins" from going below zero, because the charge is
                // written straight back to PlayerPrefs.
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 100000);
                PlayerPrefs.SetInt("unlock1", 1);
                // "car" counts purchases in order, so the gated levels depend on it.
                PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            else
            {
                nocoins.SetActive(true);
            }
        }
        else
        if (CurrentBike == 2)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 200000)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 200000);
                PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
                PlayerPrefs.SetInt("unlock2", 1);
                CheckCarsAchievmenttoUnlock();
                buybutton.SetActive(false);
                playbutton.SetActive(true);

            }
            else
            {
                nocoins.SetActive(true);
            }
        }
        else
        if (CurrentBike == 3)
        {
            if (PlayerPrefs.GetInt("totalcoins") >= 300000)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 300000);
                PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
                PlayerPrefs.SetInt("unlock3", 1);
                CheckCarsAchievmenttoUnlock();

                buybutton.SetActive(false);
                playbutton.SetActive(true);

            }
            else
            {
                nocoins.SetActive(true);
            }
        }
        else
        if (CurrentBike == 4)
        {
            // Vehicle 4 costs 500000 rather than 4 × 100000, in line with the price label set in
            // Next and Previous.
            if (PlayerPrefs.GetInt("totalcoins") >= 500000)
            {
                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500000);
                PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
                PlayerPrefs.SetInt("unlock4", 1);
                CheckCarsAchievmenttoUnlock();

                buybutton.SetActive(false);
                playbutton.SetActive(true);
            }
            else
            {
                nocoins.SetActive(true);
            }

        }
        // These labels are set without " $", and Update rewrites them in that format on the next
        // frame.
        coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
        coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString();


    }

    /// <summary>
    /// Queued from the quit dialog by MM_Buttons and Update; it shows the ad and the banner only
    /// while ads are not removed.
    /// </summary>
    public void levelquit_Ads()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.showUnityAdmob();
            AdsManager.Instance.showBanner();
        }
    }

    public void closesorrypanle()
    {
        EventSystem.current.currentSelectedGameObject.SetActive(false);
    }



    /// <summary>
    /// This method and the in-app button methods below each forward to one Purchaser.instace
    /// method, and the purchase itself is handled there.
    /// </summary>
    public void removeadsfn()
    {
        Purchaser.instace.RemoveAds();
    }

    /// <summary>
    /// Also restores the timeScale that levelSelection_btn lowered, so a queued level load can go
    /// on, and closes the offer.
    /// </summary>
    public void unlockalllevelsfn()
    {
        Time.timeScale = 1;
        Purchaser.instace.UnlocklevelsId();
        unlockalllevelsdialog.SetActive(false);
    }

    public void unlockalcarsfn()
    {
        Time.timeScale = 1;
        Purchaser.instace.UnlockCarsId();
        unlockallcarsdialog.SetActive(false);

    }

    /// <summary>
    /// Unlike the levels and cars offers, this one leaves timeScale and the dialogs as they are.
    /// </summary>
    public void unlockalcars_alllevelsfn()
    {
        Purchaser.instace.unlockCarsLevelsId();

    }

    public void unlockonetofivefn()
    {
        Purchaser.instace.OntToFiveId();
    }

    public void unlocksixtoten()
    {
        Purchaser.instace.SixTotenId();
    }
    public void unlockeleventofitteen()
    {
        Purchaser.instace.ElevenToFifteenId();
    }
    public void unlocksixteentotweety()
    {
        Purchaser.instace.SixteenToTwentyId();
    }

    public void unlocktweetyonetofive()
    {
        Purchaser.instace.TwentyOnetoFiveId();
    }

    public void unlocktweetysixtothirty()
    {
        Purchaser.instace.TwentySixToThirtyId();
    }

    public void unlocksecondcar()
    {
        Purchaser.instace.SecondCarId();
    }

    public void unlockthirdcar()
    {
        Purchaser.instace.ThirdCarId();
    }

    public void unlockfourthcar()
    {
        Purchaser.instace.FourthCarId();
    }

    /// <summary>
    /// Cleans up like unlockalcarsfn: timeScale goes back to 1 and the all-cars offer closes.
    /// </summary>
    public void unlockfifthcar()
    {
        Time.timeScale = 1;
        Purchaser.instace.FifthCarId();
        unlockallcarsdialog.SetActive(false);
    }

    
    public void tweetykcoins()
    {
        Purchaser.instace.TwentytCoinsId();
    }

    public void thirtykcoins()
    {
        Purchaser.instace.ThirtytCoinsId();
    }

    public void fourtykcoin()
    {
        Purchaser.instace.FourtytCoinsId();
    }

    public void fiftykcoins()
    {
        Purchaser.instace.FiftytCoinsId();
    }

    public void sixtykcoins()
    {
        Purchaser.instace.SixtytCoinsId();
    }

    public void Getthirtystars()
    {
        Purchaser.instace.ThirtyStarId();
    }

    public void Getsixtystars()
    {
        Purchaser.instace.SixtyStarId();
    }

    public void Gethundredstars()
    {
        Purchaser.instace.HundradStarId();
    }

    /// <summary>
    /// Reached only through the delayed Invoke in Start.
    /// </summary>
    void partact()
    {

        Dustparticles.SetActive(true);

    }

    /// <summary>
    /// Closing the levels offer restores timeScale, so the level load queued by levelSelection_btn
    /// can finish its 4-second wait.
    /// </summary>
    public void closeunlockalllevels()
    {
        Time.timeScale = 1;
        unlockalllevelsdialog.SetActive(false);
    }

    /// <summary>
    /// This leaves timeScale alone, and showunlockcardialog does not change it when the offer
    /// opens.
    /// </summary>
    public void closeunlockallcars()
    {

        unlockallcarsdialog.SetActive(false);
    }

    /// <summary>
    /// Toggles the in-app panel and always hides the get-coins dialog.
    /// </summary>
    public void opencloseinapp()
    {

        inappspanel.SetActive(!inappspanel.activeSelf);
        getcoinsdialog.SetActive(false);
    }

    /// <summary>
    /// Saves the choice to "Control", which Start reads on the next menu load, and shows only the
    /// matching marker; an unknown string is still saved but leaves the markers unchanged.
    /// </summary>
    public void Controlsetting(string str)
    {
        PlayerPrefs.SetString("Control", str);
        print(PlayerPrefs.GetString("Control"));
        if (str == "steering")
        {
            steeringimg.SetActive(true);
            arrowing.SetActive(false);
            tiltimg.SetActive(false);

        }
        else if (str == "arrow")
        {
            steeringimg.SetActive(false);
            arrowing.SetActive(true);
            tiltimg.SetActive(false);
        }
        else if (str == "tilt")
        {
            steeringimg.SetActive(false);
            arrowing.SetActive(false);
            tiltimg.SetActive(true);
        }
    }

    /// <summary>
    /// Level buttons by index; unlocklevelinchunks writes indices 1 to 29, so the array needs at
    /// least 30 entries.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Set by levelSelection_btn and static, so the value outlasts this component when the level
    /// scene loads.
    /// </summary>
    public static int lvlnumber;

    /// <summary>
    /// Each bought group flag opens one block of buttons: "firstfive" opens indices 1 to 4, then 5
    /// to 9, 10 to 14, 15 to 19, 20 to 24 and 25 to 29. The flags are independent, so a later group
    /// can open without the earlier ones, and index 0 is never touched here.
    /// </summary>
    public void unlocklevelinchunks()
    {
        if (PlayerPrefs.GetInt("firstfive", 0) == 1)
        {


            Levels[1].GetComponent<Button>().interactable = true;
            Levels[2].GetComponent<Button>().interactable = true;
            Levels[3].GetComponent<Button>().interactable = true;
            Levels[4].GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.GetInt("secondfive", 0) == 1)
        {


            Levels[5].GetComponent<Button>().interactable = true;
            Levels[6].GetComponent<Button>().interactable = true;
            Levels[7].GetComponent<Button>().interactable = true;
            Levels[8].GetComponent<Button>().interactable = true;
            Levels[9].GetComponent<Button>().interactable = true;
        }


        if (PlayerPrefs.GetInt("thirdfive", 0) == 1)
        {


            Levels[10].GetComponent<Button>().interactable = true;
            Levels[11].GetComponent<Button>().interactable = true;
            Levels[12].GetComponent<Button>().interactable = true;
            Levels[13].GetComponent<Button>().interactable = true;
            Levels[14].GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.GetInt("fourthfive", 0) == 1)
        {


            Levels[15].GetComponent<Button>().interactable = true;
            Levels[16].GetComponent<Button>().interactable = true;
            Levels[17].GetComponent<Button>().interactable = true;
            Levels[18].GetComponent<Button>().interactable = true;
            Levels[19].GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.GetInt("fifthfive", 0) == 1)
        {


            Levels[20].GetComponent<Button>().interactable = true;
            Levels[21].GetComponent<Button>().interactable = true;
            Levels[22].GetComponent<Button>().interactable = true;
            Levels[23].GetComponent<Button>().interactable = true;
            Levels[24].GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.GetInt("sixthfive", 0) == 1)
        {


            Levels[25].GetComponent<Button>().interactable = true;
            Levels[26].GetComponent<Button>().interactable = true;
            Levels[27].GetComponent<Button>().interactable = true;
            Levels[28].GetComponent<Button>().interactable = true;
            Levels[29].GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Sets iscoinsreward rather than isstarreward, which videoforstar sets, before the same
    /// rewarded ad is requested.
    /// </summary>
    public void videoforcoins()
    {
        iscoinsreward = true;
        AdsManager.Instance.ShowRewardedUnityADS();
    }

    public void closegetcoins()
    {
        getcoinsdialog.SetActive(false);
    }

    public void videoforstar()
    {
        isstarreward = true;
        AdsManager.Instance.ShowRewardedUnityADS();
    }

    /// <summary>
    /// Invoked by MM_Buttons("selectionplay") one second after the level list opens.
    /// </summary>
    public void showunlockcardialog()
    {
        unlockallcarsdialog.SetActive(true);

    }

    public void RateFtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.driving.simulator");
    }
    public void CheckCarsAchievmenttoUnlock()
    {
    }




    [Header("Main Menu")]
    public Text totalstars;

    [Header("UI Panels")]
    public GameObject Mainmenu_panel;
    public GameObject quit_panel;
    public GameObject levels_panel;
    public GameObject loading_panel;
    public GameObject selection_panel;
    public GameObject settingpanel;
    public GameObject inappspanel;
    public GameObject unlockalllevelsdialog;
    public GameObject unlockallcarsdialog;
    public GameObject dailyreward_panel;

    [Header("Setting")]
    public GameObject steeringimg;
    public GameObject tiltimg;
    public GameObject arrowing;
    public GameObject soundonimg;
    public GameObject soundoffimag;

    [Header("Levels")]
    public GameObject levelsObject;

    [Header("Car Selection")]

    public GameObject[] CarNames;
    public GameObject[] Bikes;
    /// <summary>
    /// Index 0 to 4 shared by Bikes, CarNames, the prices and the unlock checks; Next and Previous
    /// keep it in that range.
    /// </summary>
    public static int CurrentBike;
    public GameObject Lock;
    public GameObject nocoins;
    public Text coins;
    public Text coinsmenu;
    public Slider speedslider;
    public Slider handlerslider;
    public Slider brakesslider;
    public GameObject unlockalert;
    public Text vehicleprice;
    public GameObject buybutton;
    public GameObject playbutton;
    public GameObject getcoinsdialog;
    /// <summary>
    /// Flipped by closeinapppenal and cleared in Start.
    /// </summary>
    public static bool inappbool;

    [Header("Inapp Buttons")]

    public GameObject removeadsbtn;
    public GameObject unlockalllevelsbtn1;
    public GameObject unlockalllevelsbtn2;
    public GameObject unlockallcars1;
    public GameObject unlockallcars2;
    public GameObject unlockcars_levelsbtn;


    [Header("Environment")]

    public GameObject Dustparticles;
    public GameObject rainyenvironment;
    /// <summary>
    /// Set by watchrewarded and cleared in Start.
    /// </summary>
    public static bool rewardcoins_bool;




    /// <summary>
    /// These are static and reset in Start each time the menu loads; Issound is restored from
    /// "Sound".
    /// </summary>
    public static bool isinapp, Issound, isstarreward, iscoinsreward;
    /// <summary>
    /// Assigned in Start, so it stays null until the first menu Start has run.
    /// </summary>
    public static MM_Manager instance;




}
