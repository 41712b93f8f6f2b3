using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A small pool of inactive copies of one prefab under a parent.
/// </summary>
public class ObjectRecycler {

	GameObject prefab;
	Transform parent;
	List<GameObject> objects = new List<GameObject>();

	public ObjectRecycler(GameObject prefab, int count, Transform parent){
		this.prefab = prefab;
		this.parent = parent;
		for(int i = 0; i < count; i++){
			Create().SetActive(false);
		}
	}

	GameObject Create(){
		GameObject copy = Object.Instantiate(prefab) as GameObject;
		copy.transform.parent = parent;
		objects.Add(copy);
		return copy;
	}

	/// <summary>
	/// Activates and returns a free copy, or a new one when all are busy.
	/// </summary>
	public GameObject nextFree {
		get {
			foreach(GameObject copy in objects){
				if(!copy.activeSelf){
					copy.SetActive(true);
					return copy;
				}
			}
			return Create();
		}
	}

	public void allFree(){
		foreach(GameObject copy in objects){
			copy.SetActive(false);
		}
	}
}
