using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps inactive copies of a prefab to hand out instead of instantiating one each time. Adding a
/// prefab again starts its pool afresh, since the old copies went with the level.
/// </summary>
public static class GameObjectPoolManager {

	private static Dictionary<GameObject, PoolObjectModel> pools = new Dictionary<GameObject, PoolObjectModel>();

	public static void AddNewPoolObject(GameObject prefab, uint count)
	{
		PoolObjectModel model = new GameObject(prefab.name + "Pool").AddComponent<PoolObjectModel>();
		model.Prefab = prefab;
		model.PrefabName = prefab.name;
		model.All = new ArrayList();
		model.Available = new Stack();
		pools[prefab] = model;
		for (uint i = 0; i < count; i++) {
			GameObject obj = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			obj.SetActive(false);
			model.All.Add(obj);
			model.Available.Push(obj);
		}
	}

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		PoolObjectModel model = pools[prefab];
		GameObject obj;
		if (model.Available.Count > 0) {
			obj = (GameObject)model.Available.Pop();
		} else {
			obj = (GameObject)Object.Instantiate(prefab, position, rotation);
			model.All.Add(obj);
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj;
	}

	public static void Destroy(GameObject obj)
	{
		foreach (PoolObjectModel model in pools.Values) {
			if (model.All.Contains(obj)) {
				obj.SetActive(false);
				model.Available.Push(obj);
			}
		}
	}

	public static void DestroyAll()
	{
		foreach (PoolObjectModel model in pools.Values) {
			foreach (GameObject obj in model.All) {
				if (obj.activeSelf)
					Destroy(obj);
			}
		}
	}
}
