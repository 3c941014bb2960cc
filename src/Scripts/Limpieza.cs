using UnityEngine;

/// <summary>
/// Loading step: on its first frame it frees unused memory, then loads BowlingoMatch.
/// </summary>
public class Limpieza : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		System.GC.Collect();
        Resources.UnloadUnusedAssets();

        Application.LoadLevel("BowlingoMatch");
	}
}
