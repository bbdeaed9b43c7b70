using UnityEngine;
using Vectrosity;

public class Fuse : MonoBehaviour 
{
	public GameObject anchorPoint;
	Vector2 point0;//inital position of line point
	public VectorObject2D line;

	//-----------------------------------------------------------------------------
	void Start () 
	{
		// Replaces any inspector value with a lookup by name, which gives null if no active
		// "fuse01" exists.
		anchorPoint = GameObject.Find("fuse01");
		line = gameObject.GetComponent<VectorObject2D>();
		// The line needs at least one point when Start runs.
		point0 = line.vectorLine.points2[0];
	}


	//-----------------------------------------------------------------------------
	void Update () 
	{
		// Redraws the vector line every frame.
		AnchorFuse();
	}

	//-----------------------------------------------------------------------------
	public void AnchorFuse()
	{
		//get current point0 position
		Vector2 newPoint0 = line.vectorLine.points2[0];

		//overwrit it (this may work to anchor fuse
		line.vectorLine.points2[0] = newPoint0;
		
		//redraw vector line
		line.vectorLine.Draw();
	}


}
