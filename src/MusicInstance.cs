/*
 * Scene component that holds a MusicData asset and exposes it read-only.
 */
using UnityEngine;
public class MusicInstance : MonoBehaviour
{
    [SerializeField] private MusicData _data;
    public MusicData Data => _data;
}
