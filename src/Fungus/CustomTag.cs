using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
    // A text tag replacement for story text; the enabled tags are listed in activeCustomTags.
    public class CustomTag : MonoBehaviour
    {
        public string tagStartSymbol;
        public string tagEndSymbol;
        public string replaceTagStartWith;
        public string replaceTagEndWith;

        public static List<CustomTag> activeCustomTags = new List<CustomTag>();

        void OnEnable()
        {
            activeCustomTags.Add(this);
        }

        void OnDisable()
        {
            activeCustomTags.Remove(this);
        }
    }
}
