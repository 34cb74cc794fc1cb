/*
 * Shows one backpack item in a slot. An empty item hides the whole slot object; otherwise the icon
 * and every title and description text mesh are filled from the item's string form.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackPackSlotView : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer      _icon;
    [SerializeField]
    private List<tk2dTextMesh>  _title       = new List<tk2dTextMesh>();
    [SerializeField]
    private List<tk2dTextMesh>  _description = new List<tk2dTextMesh>();

    public void SetItem(IItem item)
    {
        var exists = !item.IsEmpty;
        gameObject.SetActive(exists);
        if (exists)
        {
            _icon.sprite = SpriteIconMananger.GetItem(item);
            for (var i = 0; i < _title.Count; ++i)
            {
                _title[i].SetLocalizedText(item.ToString());
            }
            for (var i = 0; i < _description.Count; ++i)
            {
                // Description keys are the title key plus a suffix: an item whose ToString gives
                // "X" is looked up as "X_DESCRIPTION".
                _description[i].SetLocalizedText(item.ToString() + "_DESCRIPTION");
            }
        }
    }
}
