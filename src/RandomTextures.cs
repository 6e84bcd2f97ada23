/*
 * Gives mMesh a random material from mMaterials once, at start.
 */
using UnityEngine;

public class RandomTextures : MonoBehaviour {

	public MeshRenderer mMesh;
	public Material[] mMaterials;

	void Start () {
		mMesh.material = mMaterials[Random.Range(0,mMaterials.Length)];
	}
	

}
