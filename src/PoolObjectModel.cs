/*
 * Plain data holder pairing a prefab and its name with an untyped list and stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolObjectModel : MonoBehaviour
{
	public GameObject Prefab;
	public string PrefabName;
    public ArrayList All;
    public Stack Available;
}
