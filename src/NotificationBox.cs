/*
 * Drives a single notification panel that shows localized text, an optional icon and a
 * description. Every AddContent overload feeds the four-argument one, where a finite time
 * schedules automatic removal. SetActivity toggles all child renderers, shows the icon only when
 * one is requested, and shifts the text right to make room for it.
 */
using UnityEngine;
using System.Collections;

public class NotificationBox : MonoBehaviour
{
    public SpriteRenderer m_sprite;
    public tk2dTextMesh m_text;

    [SerializeField]
    private tk2dTextMesh m_textDescription;

    /// <summary>
    /// Starts as true so that Awake's SetActivity(false, true) counts as a change and really hides
    /// the renderers.
    /// </summary>
    private bool m_lastActivity = true;
    private bool m_lastIcon = true;

    private void Awake()
    {
        SetActivity(false, true);
    }

    private void SetActivity(bool active, bool icon)
    {

        // Renderers only change when visibility or the icon flag changes.
        if (m_lastActivity != active || m_lastIcon != icon)
        {
            m_lastActivity = active;
            m_lastIcon = icon;

            foreach (var r in gameObject.GetComponentsInChildren<Renderer>())
            {
                r.enabled = active;
            }

            // The loop above also enabled the icon, so it is switched off again here when there is
            // no icon.
            m_sprite.enabled = active && icon;

            var localPos = m_text.transform.localPosition;
            localPos.x = icon ? 0.04f : 0f;
            m_text.transform.localPosition = localPos;
        }
    }

    //Add Text and Sprite and Descriptiopn
    public void AddContent(string text, string iconCode, string description)
    {
        // An infinite time means the notification stays until RemoveNotification is called.
        AddContent(text, iconCode, description, float.PositiveInfinity);
    }

    public void AddContent(string text, string iconCode)
    {
        AddContent(text, iconCode, string.Empty, float.PositiveInfinity);
    }

    public void AddContent(string text, float time)
    {
        AddContent(text, null, string.Empty, time);
    }

    public void AddContent(string text, string iconCode, string description, float time)
    {
        // Cancels any pending timeout so an earlier notification's timer cannot hide this one; the
        // name-based stop matches the name-based start below.
        StopCoroutine("RemoveNotificationCoroutine");
        m_text.SetLocalizedText(text);
        m_textDescription.SetLocalizedText(description);
        m_sprite.sprite = Utils.LoadUniqueSpriteFromResourses(string.Format("Sprites/DialogIcons/{0}", iconCode));
        // A null iconCode counts as no icon, which moves the text x back from 0.04 to 0.
        SetActivity(true, iconCode != null);
        if (time < float.PositiveInfinity)
        {
            StartCoroutine("RemoveNotificationCoroutine", time);
        }
    }

    public void RemoveNotification()
    {
        SetActivity(false, true);
    }

    private IEnumerator RemoveNotificationCoroutine(float time)
    {
        yield return new WaitForSeconds(time);
        RemoveNotification();
    }
}
