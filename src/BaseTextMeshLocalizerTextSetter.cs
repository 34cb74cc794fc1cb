/*
 * Localizes a tk2d text mesh, in play and edit mode, from a code that subclasses supply. The code
 * is translated on Start and on every Relocalize call.
 */
using GALLAVEL.Localization;
using UnityEngine;

[ExecuteInEditMode]
public abstract class BaseTextMeshLocalizerTextSetter : AttachedComponent<tk2dTextMesh>, ILocalizable
{
    private string m_localizedText;

    public void Start()
    {
        Relocalize();
    }

    public abstract string TextCode { get; set; }

    public void Relocalize()
    {
        string text = RosettaStone.Interpret(TextCode);
        // Unchanged text skips the rewrite and Commit. The cached text changes only when a mesh is
        // attached, so a later call tries again.
        if (text != m_localizedText)
        {
            if (Attached != null)
            {
                m_localizedText = text;
                Attached.text = text;
                Attached.Commit();
            }
            else
            {
                Debug.LogError("Cannot find TextMesh");
            }
        }
    }
}
