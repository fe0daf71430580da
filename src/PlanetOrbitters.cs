/*
 * Rotates the object 0.8 degrees per physics step around a pivot fixed in Start. The pivot is the
 * last Planet-tagged collider within 500 units for OutSider objects, otherwise the parent's
 * position, and is the origin if no match is found. The axis is Y, or X when ZAxis is set.
 */
using UnityEngine;

public class PlanetOrbitters : MonoBehaviour {
	
	private Vector3 pivotPoint;
	private Vector3 rotationAxis;
	public bool ZAxis;
	public bool OutSider;

	// Use this for initialization
	void Start () {
		if(OutSider)
		{
			Collider[] col = Physics.OverlapSphere(transform.position, 500);
			for(int i = 0; i < col.Length; i++)
			{
				if(col[i].tag == "Planet")
				{
					pivotPoint = col[i].transform.position;
				}
			}
		}
		else
		{
			pivotPoint = transform.parent.transform.position;
		}
		if(!ZAxis)
		{
			rotationAxis = new Vector3(0,1,0);
		}
		else
		{
			rotationAxis = new Vector3(1,0,0);
		}
	}

	void FixedUpdate () 
	{
		transform.RotateAround (pivotPoint, rotationAxis, -0.8f);
	}
}
