/*
 * Builds one scoreboard viking: the prefab for its class is instantiated at the parent's origin,
 * moved to the given sort layer and order, and recoloured only when viking data is given.
 */
using UnityEngine;

// Viking models for the scoreboard, from Resources PATH + class name, in the viking's colours.
public static class VikingInfoShower
{
	private const string PATH = "Vikings/Dancing/";

	public static GameObject CreateDancingViking(IVikingData data, Transform parent, ESortLayers layer, int orderOffset)
	{
		// With no data, the party's null class is loaded and the model keeps its prefab colours.
		var vikingClass = data != null ? data.GetVikingClass() : CVikingParty.NullVikingClass;
		var viking = (GameObject)Object.Instantiate(Resources.Load(PATH + vikingClass), parent);
		viking.transform.localPosition = Vector3.zero;
		viking.ChangeSortLayers(layer);
		viking.AddSortingOrder(orderOffset);
		if (data != null)
		{
			// Its part list is loaded before the colours are set.
			var customization = viking.AddComponent<NewVikingCustomization>();
			customization.LoadPartList();
			customization.SetColors(data.Colors);
		}
		return viking;
	}
}
