/*
 * Shows an XP bonus by passing a localization key with the value appended to the text mesh.
 */
using UnityEngine;

public class AllClearFxController : MonoBehaviour 
{
    [SerializeField]
    private tk2dTextMesh m_bonusValue;

    public void SetXP(uint xp)
    {
        m_bonusValue.SetLocalizedText("XpValue&<" + xp);
    }
}
