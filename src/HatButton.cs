/*
 * Shows one hat as a card and runs the hat action chosen by its owning selection dialog.
 * SetInitialData must come before SetHat, since SetHat reads the stored viking data and base
 * sorting order to build and stack the hat model. SetHat fills the text fields, tints the rank
 * mask sprites and spawns a colored model. OpenAction picks info, equip, recycle or select from
 * the dialog type. The last three go through PopUpProcedure, which chains the HatManager dialog,
 * an extra warning for equipped hats, the action, then a list refresh, selection and optional
 * close.
 */
using UnityEngine;
using System.Collections.Generic;

public class HatButton : MonoBehaviour {

    [SerializeField] private HatViewCollection _hats;
    [SerializeField] private float _scale = 0.05f;
    [SerializeField] private Transform _hatParent;
    [SerializeField] private tk2dTextMesh _rankText;
    [SerializeField] private tk2dTextMesh _nameText;
    [SerializeField] private tk2dTextMesh _descriptionText;
    [SerializeField] private tk2dTextMesh _equippedText;
    [SerializeField] private tk2dTextMesh _recycleValueText;
    [SerializeField] private bool _hideOnNull = true;
    [SerializeField] private List<SpriteRenderer> _rankColorMask;
    [SerializeField] private VikingColors _color;
    [SerializeField] private GameObject _equipped;
    
    private HatSelectionDialog _dialog;
    private int _initialOrder;
    
    private IVikingData _data;
    
    private GameObject _hat;
    private Hat _hatData;
    
    public Hat Data { get { return _hatData; } }

    /// <summary>
    /// Uses layer as an index into the project's SortingLayer.layers list, so the enum value passed
    /// in must match that layer's position in the list.
    /// </summary>
    private static void ChangeLayer(Renderer r, int layer) {
        var layers = SortingLayer.layers;
        r.sortingLayerID = layers[layer].id;
    }
  
    /// <summary>
    /// Stores the context SetHat relies on, then shifts every renderer under the card, inactive
    /// ones included, so the relative order is kept and the lowest one sits at sortingOrder + 1.
    /// </summary>
    public void SetInitialData(HatSelectionDialog dialog, IVikingData data, int sortingOrder) {
        _data = data;
        _initialOrder = sortingOrder;
        _dialog = dialog;
        var sprites = GetComponentsInChildren<Renderer>(true);
        var min = int.MaxValue;
        for (var i = 0; i < sprites.Length; ++i) {
            var sr = sprites[i];
            var so = sr.sortingOrder;
            if (min > so) {
                min = so;
            }
        }
        // Example: with sortingOrder 10 and a lowest child order of -2, diff is 13, so that child
        // becomes 11 and the others move up by the same amount.
        var diff = _initialOrder + 1 - min;
        for (var i = 0; i < sprites.Length; ++i) {
            var sr = sprites[i];
            sr.sortingOrder += diff;
        }
        
        
    }
    
    /// <summary>
    /// With no dialog, or with an unmatched dialog type, this falls back to showing info.
    /// </summary>
    public void OpenAction() {
        if (_dialog != null) {
            if (_dialog.Type == EHatSelection.INFO) {
                // When the hat is owned by the viking this card was set up for, only its info is
                // shown; otherwise tapping it offers to equip it.
                if (_hatData.Onwner == _data.GUID) {
                    ShowInfo();
                } else {
                    TryEquip();
                }
            } else if (_dialog.Type == EHatSelection.RECYCLE) {
                TryRecycle();
            } else if (_dialog.Type == EHatSelection.SELECT) {
                TrySelect();
            } else {
                ShowInfo();
            }
        } else {
            ShowInfo();
        }
    }
    
    public void ShowInfo() {
        HatManager.Info(_hatData, _data);
    }
    
    /// <summary>
    /// Nothing happens unless the HatManager dialog completes with confirm. A hat with a non-empty
    /// owner needs a second confirmation showing message before onConfirm runs, the list refreshes,
    /// the hat is passed to TriggerSelection and, if requested, the dialog closes.
    /// </summary>
    public void PopUpProcedure(TwoStageFuture<bool> procedure, string message, System.Action onConfirm, bool closeAfterSelection = true) {
        procedure.OnCompletionWarning = (confirm, delay) => {
            if (confirm) {
                if (_hatData.Onwner != System.Guid.Empty) {
                    var warning = DialogService.Confirmation(message);
                    warning.OnCompletionWarning = (confirm2, delay2) => {
                        if (confirm2) {
                            if (onConfirm != null) {
                                onConfirm();
                            }
                            if (_dialog != null) {
                                _dialog.UpdateList();
                            }
                            _dialog.TriggerSelection(_hatData);
                            if (closeAfterSelection) {
                                _dialog.Close();
                            }
                        }
                    };
                } else {
                    if (onConfirm != null) {
                        onConfirm();
                    }
                    if (_dialog != null) {
                        _dialog.UpdateList();
                    }
                    _dialog.TriggerSelection(_hatData);
                    if (closeAfterSelection) {
                        _dialog.Close();
                    }
                }
            }
        };
    }
    
    
    /// <summary>
    /// Ranks 1 to 6 each get their own fixed color, every rank of 7 or more shares one color, and
    /// anything below 1 is black.
    /// </summary>
    private Color GetRankColor(int rank) {
        switch (rank) {
            case 1:
                return new Color(204.0f / 256.0f, 204.0f / 256.0f, 204.0f / 256.0f, 1);
            case 2:
                return new Color(68.0f / 256.0f, 200.0f / 256.0f, 43.0f / 256.0f, 1);
            case 3:
                return new Color(42.0f / 256.0f, 67.0f / 256.0f, 200.0f / 256.0f, 1);
            case 4:
                return new Color(74.0f / 256.0f, 36.0f / 256.0f, 1.0f, 1);
            case 5:
                return new Color(80.0f / 256.0f, 17.0f / 256.0f, 17.0f / 256.0f, 1);
            case 6:
                return new Color(139.0f / 256.0f, 60.0f / 256.0f, 22.0f / 256.0f, 1);
            default:
                if (rank >= 7) {
                    return new Color(99.0f / 256.0f, 76.0f / 256.0f, 5.0f / 256.0f, 1);
                } else {
                    return Color.black;    
                } 
                
        }
    }
    
    
    public void TrySelect() {
        PopUpProcedure(HatManager.SelectDialog(_hatData, _data), "ALREADY_EQUIPED_CONTINUE_SELECTION", null);
    }
    
    /// <summary>
    /// Recycling passes false for closeAfterSelection, so the dialog stays open and its refreshed
    /// list stays visible.
    /// </summary>
    public void TryRecycle() {
        PopUpProcedure(
                HatManager.RecycleDialog(_hatData, _data), "ALREADY_EQUIPED_CONTINUE_RECYCLE", 
                () => HatManager.Recycle(_hatData)
                , false);
    }
    
    public void TryEquip() {
        PopUpProcedure(HatManager.EquipDialog(_hatData, _data), "ALREADY_EQUIPED_CONTINUE_EQUIP", 
                () => HatManager.Set(_hatData, _data)
                );
    }
    
    /// <summary>
    /// Each call clears the equipped marker and destroys the previous model first, so repeated
    /// calls on a reused card never stack models.
    /// </summary>
    public void SetHat(Hat hat) {
        _hatData = hat;
        
        if (_equipped != null) {
            _equipped.SetActive(false);
        }
        
        if (_hat != null) {
            Destroy(_hat);
        }
        
        
        // With _hideOnNull off, a null hat leaves the card visible, showing the placeholder text
        // below.
        this.gameObject.SetActive(!_hideOnNull || hat != null);
        
        if (hat == null) {
            // The same placeholder goes into every text except the equipped text, and no model or
            // rank tint is applied.
            var voidText = "<>"; 
            if (_rankText != null) {
                _rankText.SetLocalizedText(voidText);    
            }
            if (_nameText != null) {
                _nameText.SetLocalizedText(voidText);    
            }
            if (_descriptionText != null) {
                _descriptionText.SetLocalizedText(voidText);    
            }
            if (_recycleValueText != null) {
                _recycleValueText.SetLocalizedText(voidText);    
            }
            
            return;
        }
        
        
        if (_rankText != null) {
            _rankText.gameObject.SetActive(hat.HasRank);
            _rankText.SetLocalizedText(hat.RankTextCode);    
        }
        if (_nameText != null) {
            _nameText.SetLocalizedText(hat.Name);     
        }
        if (_descriptionText != null) {
            _descriptionText.SetLocalizedText(hat.Description);     
        }
        if (_recycleValueText != null) {
            _recycleValueText.SetLocalizedText("<" + hat.RecycleFuelValue);     
        }
        
        // The class is null when the card has no viking data; the collection picks the model from
        // the hat and that class.
        var vikingClass = (_data != null) ? _data.GetVikingClass() : null;
        var hatModel = _hats.GetHat(hat, vikingClass);
        var color = GetRankColor(hat.Rank);
          
        for (var i = 0; i < _rankColorMask.Count; ++i) {
            if (_rankColorMask[i] != null) {
                _rankColorMask[i].color = color;
            }
        }
        
        if (hatModel != null) {
            _hat = GameObject.Instantiate(hatModel);
            // Without an assigned hat parent, the model attaches to this card's own transform.
            _hat.transform.parent = _hatParent ?? transform;
            _hat.transform.localScale = Vector3.one * _scale;
            _hat.transform.localPosition = Vector3.zero;
            var sprites = _hat.GetComponentsInChildren<Renderer>(true);
            
            var min = int.MaxValue;
            for (var i = 0; i < sprites.Length; ++i) {
                var sr = sprites[i];
                var so = sr.sortingOrder;
                if (min > so) {
                    min = so;
                }
                // Every renderer of the model is moved to the Popup sorting layer so it draws on the
                // same layer as the card.
                ChangeLayer(sr, (int)ESortLayers.Popup);
            }
            
            // The lowest model renderer lands at _initialOrder + 3, two above where SetInitialData
            // put the card's lowest renderer, with the model's own relative order kept.
            var diff = _initialOrder + 3 - min;
            for (var i = 0; i < sprites.Length; ++i) {
                var sr = sprites[i];
                sr.sortingOrder += diff;
            }
            
            var customization = _hat.AddComponent<NewVikingCustomization>();
            customization.LoadPartList();
            IVikingColors vikingColors = null;
            
            
            if (_equippedText) {
                _equippedText.gameObject.SetActive(hat.Onwner != System.Guid.Empty);
            }
            // An owned hat takes the colors of the owning viking from the party and shows the
            // equipped marker and a line with that viking's name, class and level. If the owner is
            // not in the party, the equipped text is hidden instead.
            if (hat.Onwner != System.Guid.Empty) {
                var party = PartyManager.Party;
                var viking = party.GetViking(hat.Onwner);
                if (viking != null) {
                    vikingColors = viking.Colors;
                    if (_equipped != null) {
                        _equipped.SetActive(true);
                    }
                    if (_equippedText) {
                        _equippedText.SetLocalizedText(
                                string.Format("EQUIPPED&<{0}>", 
                                                GALLAVEL.Localization.RosettaStone.Interpret(string.Format("VIKING_NAME_CLASS_LEVEL&<{0}>&{1}&<{2}>",viking.Name, viking.GetVikingClass(), viking.CalculateLevel()))
                                             ));
                         
                    }
                }
                if (_equippedText) {
                    _equippedText.gameObject.SetActive(viking != null);
                }
            } else if (_data != null) {
                // An unowned hat uses the viewer's colors only when both it and the viewer's
                // current hat are of VIKING type.
                if (hat.Type == EHatType.VIKING && 
                    HatManager.MyHat(_data).Type == EHatType.VIKING) {
                    vikingColors = _data.Colors;
                }
            }
            // Without owner or viewer colors, the serialized fallback colors are used.
            customization.SetColors(vikingColors ?? _color);
        }
        
        
    }
    
    
}
