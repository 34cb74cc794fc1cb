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
        // Mobile builds read and write the mobile code, the others m_textCode.
#if UNITY_IPHONE || UNITY_ANDROID
        get { return m_mobileTextCode; }
        set
        {
            m_mobileTextCode = value;
            Relocalize();
        }
#else
        get { return m_textCode; }
        set
        {
            m_textCode = value;
            Relocalize();
        }
#endif
    }
}
