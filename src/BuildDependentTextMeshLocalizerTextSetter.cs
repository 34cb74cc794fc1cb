using System;
using GALLAVEL.Localization;
using UnityEngine;

public class BuildDependentTextMeshLocalizerTextSetter : BaseTextMeshLocalizerTextSetter
{
    [SerializeField]
    private string m_textCode = String.Empty;

    [SerializeField]
    private string m_mobileTextCode = String.Empty;

    public override string TextCode
    {
        // Only the mobile code is read and written; m_textCode is serialized but never used here.
        get { return m_mobileTextCode; }
        set
        {
            m_mobileTextCode = value;
            Relocalize();
        }
    }
}
