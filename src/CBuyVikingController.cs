/*
 * Shop screen for buying a viking of one of three classes. Awake fills the choice list with a
 * random tank, sneaky and shooter entry from CStore, and m_currentIndex selects one of them. Each
 * frame, Update redraws the gold label and the centre sprite from that index. The cycle methods
 * move the index with wrap-around, and BuyViking hands the selected entry to the party and asks
 * for a save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CBuyVikingController : MonoBehaviour
{
    private void Awake()
    {
        m_classes = new List<IVikingData>();

            m_classes.Add(CStore.RandomTank);
            m_classes.Add(CStore.RandomSneaky);
            m_classes.Add(CStore.RandomShooter);

    }

    private void Update()
    {
        UpdateCost();
        UpdateGold();
        UpdateSprites();
    }

    private void UpdateSprites()
    {
        // Runs every frame, so the centre sprite follows the index at once after a cycle.
        m_centerViking.Instance.spriteName = VikingDataToSprite(m_classes[m_currentIndex]);
    }

    private string VikingDataToSprite(IVikingData data)
    {
        // The sprite name is the class enum's text plus "_Shop", so each class needs a sprite with
        // that name.
        return data.GetVikingClass().ToString() + "_Shop";
    }

    private void UpdateCost()
    {
    }

    private void UpdateGold()
    {
        // Concatenating with string.Empty turns the gold number into label text.
        m_goldLabel.Instance.text = string.Empty + PartyManager.Party.Economy.Gold;
    }

    private void LeftCycleClass()
    {
        m_currentIndex--;
        // Wraps backwards: stepping left from 0 gives Count - 1, which is 2 with the three
        // classes.
        if (m_currentIndex < 0)
        {
            m_currentIndex = (m_classes.Count) - 1;
        }
    }

    private void RightCycleClass()
    {
        // Modulo wraps forwards: with three classes, index 2 goes to 0.
        m_currentIndex = (m_currentIndex + 1) % (m_classes.Count);
    }

    private void BuyViking()
    {
        PartyManager.Party.BuyViking(m_classes[m_currentIndex]);
        // The save is requested right after the purchase so the new viking is stored.
        PartyManager.RequestSave();
    }

    private int m_currentIndex;
    private List<IVikingData> m_classes;
    private NamedSingletonComponent<UILabel> m_costLabel = new NamedSingletonComponent<UILabel>("CostLabel");
    private NamedSingletonComponent<UILabel> m_goldLabel = new NamedSingletonComponent<UILabel>("GoldLabel");
    private NamedSingletonComponent<UISprite> m_centerViking = new NamedSingletonComponent<UISprite>("VIKING_CENTER");
    private void VP_BackButton()
    {
		LoadingScreenManager.LoadScene("Menu");
    }
}
