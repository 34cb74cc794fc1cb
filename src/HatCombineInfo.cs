/*
 * Previews combining three hats: shows the fuel price and a result built by Hat.Combination. When
 * all three share a type, one result is shown with its rank and name. Otherwise the text shows
 * only rank and price, and a coroutine keeps building and showing a new combination every 0.05
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class HatCombineInfo : MonoBehaviour {

    [SerializeField] private tk2dTextMesh _text;
    [SerializeField] private HatButton _result;
    [SerializeField] private tk2dTextMesh _fuelValueText;
    
    private bool cycling;
    
    private Hat _hat0;
    private Hat _hat1;
    private Hat _hat2;
    public void SetHatCombination(Hat h1, Hat h2, Hat h3) {
        _hat0 = h1;
        _hat1 = h2;
        _hat2 = h3;
        var fuel = HatManager.CombineFuelPrice(_hat0, _hat1, _hat2);
        _fuelValueText.SetLocalizedText("<" + fuel);
        if (h1.Type == h2.Type && h2.Type == h3.Type) {
            var result = Hat.Combination(_hat0, _hat1, _hat2);
            _result.SetHat(result);
            if (_text != null) {
                _text.SetLocalizedText("HAT_O_MATIC_SPECIFIC_HAT_COMBINE&" + result.Rank + ">&<" + fuel + ">&" + result.Name);    
            }
        } else {
            var result = Hat.Combination(_hat0, _hat1, _hat2);
        
            _text.SetLocalizedText("HAT_O_MATIC_RANDOM_HAT_COMBINE&<" + result.Rank + ">&<"+ fuel);   
            StartCoroutine(CombineView()); 
        }
        
        
        
    }
    
    /// <summary>
    /// The cycling flag stops a second call from starting another loop. The loop never ends on its
    /// own, so it runs until the coroutine is stopped.
    /// </summary>
    IEnumerator CombineView() {
        if (!cycling) {
            cycling = true;
            while(true) {
                // Re-stacks the card above the text every pass with no dialog or viking data, so
                // model colors come from owner data or the card's fallback colors.
                _result.SetInitialData(null, null, _text.SortingOrder);
                var result = Hat.Combination(_hat0, _hat1, _hat2);
                _result.SetHat(result);
                yield return new WaitForSeconds(0.05f);
            }
        }
    }
}
