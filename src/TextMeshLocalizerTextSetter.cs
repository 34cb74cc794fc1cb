/*
 * The localizer's code is an inspector text area. Setting TextCode stores it and relocalizes the
 * mesh at once.
 */
using System;
using UnityEngine;
using GALLAVEL.Localization;

public class TextMeshLocalizerTextSetter : BaseTextMeshLocalizerTextSetter
{
    [TextArea(5, 10)]
    [SerializeField]
    private string m_textCode = String.Empty;

    public override string TextCode
    {
        get { return m_textCode; }
        set
        {
            m_textCode = value;
            Relocalize();
        }
    }
}
