/// <summary>
/// Each frame reads the name of the viking at the serialized party position and copies it into the
/// attached text mesh, calling Commit only when the text actually differs.
/// </summary>
public class VikingPartyMemberName : AttachedComponent<tk2dTextMesh>
{
    [UnityEngine.SerializeField]
    private int m_vikingPartyPosition;

    private void Update()
    {
        var data = PartyManager.Party.GetVikingData(m_vikingPartyPosition);
        var name = data.Name;
        if (Attached.text != name)
        {
            Attached.text = name;
            Attached.Commit();
        }
    }
}
