/*
 * Component bound to a tk2dTextMesh that keeps a one-placeholder format string for a level label.
 */
using BoardObjectsComponent;
using UnityEngine;

public class CLevelUILabelSetter : AttachedComponent<tk2dTextMesh>
{
    private string m_stringFormat = "WorldLevel< - {0}";

    void Update()
    {
    }
}
