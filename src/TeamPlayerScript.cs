/*
 * Lets the user pick their own team by cycling through the same sixteen-entry team list with arrow
 * buttons. Start begins at entry 0 and stores it, so the next screen finds a player id even with
 * no arrow press. Each press wraps the index, swaps the flag and rewrites the stored id and name.
 * The navigation methods load the neighbouring scenes by name.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

using System.Collections.Generic;

public class TeamPlayerScript : MonoBehaviour
{
    public Image PlayerFlag;
    private List<PlayerModel> countryList;
    public static bool isShown = false;
    private int currentIndex;

    // Use this for initialization
    void Start()
    {
        // lets load countyr list of players
        UnityEngine.Object[] icons = Resources.LoadAll("flags");

        countryList = new List<PlayerModel>();
        // Same mapping as the opponent screen: id i uses sprite icons[i+1], and ids match list
        // positions. Both lists must keep the same order, because the opponent screen indexes its
        // own list with the id stored here.
        countryList.Add(new PlayerModel(0, "uniform_argentina", (Sprite)icons[1]));
        countryList.Add(new PlayerModel(1, "uniform_belgium", (Sprite)icons[2]));
        countryList.Add(new PlayerModel(2, "uniform_brazil", (Sprite)icons[3]));
        countryList.Add(new PlayerModel(3, "uniform_chile", (Sprite)icons[4]));
        countryList.Add(new PlayerModel(4, "uniform_colambia", (Sprite)icons[5]));
        countryList.Add(new PlayerModel(5, "uniform_croatia", (Sprite)icons[6]));
        countryList.Add(new PlayerModel(6, "uniform_england", (Sprite)icons[7]));
        countryList.Add(new PlayerModel(7, "uniform_france", (Sprite)icons[8]));
        countryList.Add(new PlayerModel(8, "uniform_germany", (Sprite)icons[9]));
        countryList.Add(new PlayerModel(9, "uniform_italy", (Sprite)icons[10]));
        countryList.Add(new PlayerModel(10, "uniform_poland", (Sprite)icons[11]));
        countryList.Add(new PlayerModel(11, "uniform_portagal", (Sprite)icons[12]));
        countryList.Add(new PlayerModel(12, "uniform_spain", (Sprite)icons[13]));
        countryList.Add(new PlayerModel(13, "uniform_switzerland", (Sprite)icons[14]));
        countryList.Add(new PlayerModel(14, "uniform_uraguway", (Sprite)icons[15]));
        countryList.Add(new PlayerModel(15, "uniform_wales", (Sprite)icons[16]));

        // This yields 0, so each visit to the screen resets the choice to the first team and
        // overwrites any earlier stored pick.
        currentIndex = countryList[0].getId();
        PlayerFlag.sprite = countryList[currentIndex].getIcon();

        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_PLAYER_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_PLAYER, countryList[currentIndex].getName());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void nextScreen()
    {
        Application.LoadLevel(Constants.SCENE_SELECT_OPPONENT);
    }

    public void previousScreen()
    {
        Application.LoadLevel(Constants.SCENE_MAIN_MENU);
    }

    public void arrowLeftPress()
    {
        // Left from entry 0 wraps to entry 15.
        currentIndex = currentIndex - 1;
        if (currentIndex < 0)
        {
            currentIndex = countryList.Count - 1;
        }
        PlayerFlag.sprite = countryList[currentIndex].getIcon();

        // Both keys are rewritten on every press, so the stored id and name match the flag shown.
        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_PLAYER_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_PLAYER, countryList[currentIndex].getName());
    }

    public void arrowRightPress()
    {
        currentIndex = currentIndex + 1;
        // Right from entry 15 wraps to entry 0.
        if (currentIndex >= countryList.Count)
        {
            currentIndex = 0;
        }
        PlayerFlag.sprite = countryList[currentIndex].getIcon();

        PlayerPrefs.SetInt(Constants.SELECTED_TEAM_PLAYER_ID, countryList[currentIndex].getId());
        PlayerPrefs.SetString(Constants.SELECTED_TEAM_PLAYER, countryList[currentIndex].getName());
    }
}
