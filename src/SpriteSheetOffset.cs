using System.Collections;
using UnityEngine;

class SpriteSheetOffset : MonoBehaviour
{
    // Loop and offset texture in uniformly sized subsections a la a spritesheet
    public int columns = 2;
    public int rows = 2;
    public float framesPerSecond = 10f;
    int index = 0;
    Coroutine _tilingRoutine;

    void OnEnable ()
    {
        _tilingRoutine = StartCoroutine(updateTiling());
        // Set tiling
        Vector2 size = new Vector2(1f / columns, 1f / rows);
        // Renderer.material gives this renderer its own material copy, so other objects keep their
        // tiling.
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
    }

    IEnumerator updateTiling()
    {
        while (true)
        {
            // Move to the next index
            index++;
            // Frames wrap after rows * columns; a 2x2 sheet plays 1, 2, 3, 0.
            if (index >= rows * columns)
                index = 0;
    
            // Split into x and y indexes
            Vector2 offset = new Vector2((float)index / columns - (index / columns), (float)(index / columns) / rows);
            transform.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
    
            // At 10 fps each frame lasts 0.1 seconds.
            yield return new WaitForSeconds(1f / framesPerSecond);        
        }

    }

    void OnDisable()
    {
        // The index is kept, so enabling again continues from the last frame.
        if (_tilingRoutine != null)
            StopCoroutine(_tilingRoutine);
        _tilingRoutine = null;
    }
}
