/*
 * Looks up the bomb's Spine SkeletonJson component by its scene object name when Start runs.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class Spark : MonoBehaviour {

	public SkeletonJson bombSkeleton;
	public Bone startFuseBone;

	void Start () {
		bombSkeleton = GameObject.Find("Spine GameObject (Bomb_01_skeleton)").GetComponent<SkeletonJson>();
	}

	void Update () {
		
	}
}
