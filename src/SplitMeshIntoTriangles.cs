/*
 * Breaks the object's mesh into one new GameObject per triangle, keeping its position, normals,
 * UVs and submesh material. It throws the pieces apart with an explosion impulse and gives each a
 * random lifetime. It then hides the original and destroys it 0.2 seconds later.
 */
using System.Collections;
using UnityEngine;

public class SplitMeshIntoTriangles : MonoBehaviour 
{
	void Start () 
	{
		StartCoroutine(SplitMesh());
	}
	IEnumerator SplitMesh()
	{
		MeshFilter MF = GetComponent<MeshFilter>();
		MeshRenderer MR = GetComponent<MeshRenderer>();
		Mesh M= MF.mesh;
		Vector3[] verts = M.vertices;
		Vector3[] normals = M.normals;
		Vector2[] uvs = M.uv;
		for(int submesh = 0; submesh < M.subMeshCount; submesh++)
		{
			int[] indices = M.GetTriangles(submesh);
			
			// Indices come in groups of three, one group per triangle.
			for(int i=0 ; i< indices.Length ; i+=3)
			{
				Vector3[] newVerts = new Vector3[3];
				Vector3[] newNormals = new Vector3[3];
				Vector2[] newUvs = new Vector2[3];
				for(int n = 0;n<3;n++)
				{
					// Normals and UVs are read at the same index as vertices, so the mesh needs
					// one of each per vertex.
					int index = indices[i + n];
					newVerts[n] = verts[index];
					newUvs[n] = uvs[index];
					newNormals[n] = normals[index];
				}
				Mesh mesh = new Mesh();
				mesh.vertices = newVerts;
				mesh.normals = newNormals;
				mesh.uv = newUvs;
				
				// Listing the triangle in both windings makes each piece visible from both sides.
				mesh.triangles = new int[] {0,1,2 ,2,1,0};
				
				// The triangle number restarts at zero for each submesh.
				GameObject GO = new GameObject("Triangle " + (i/3));
				GO.transform.position=transform.position;
				GO.transform.rotation=transform.rotation;
				GO.AddComponent<MeshRenderer>().material=MR.materials[submesh];
				GO.AddComponent<MeshFilter>().mesh=mesh;
				GO.layer=9;
				GO.AddComponent<BoxCollider>();
				// Impulse of 25 from the original's centre, radius 2, no upward lift.
				GO.AddComponent<Rigidbody>().AddExplosionForce(25f,transform.position,2,0f,ForceMode.Impulse);
				// Each piece lives between 1 and 3 seconds.
				Destroy(GO,1f + Random.Range(0f,2f));
				
                      
				
			}
			
		}
		// Hiding the renderer right away lets only the pieces be seen while the coroutine waits.
		MR.enabled=false;
		yield return new WaitForSeconds(0.2f);
		Destroy(this.gameObject);
	}
}
