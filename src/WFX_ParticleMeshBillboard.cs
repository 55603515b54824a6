using UnityEngine;

[RequireComponent (typeof(ParticleSystemRenderer))]
/// Component to use with particle meshes to see them at all angles.
public class WFX_ParticleMeshBillboard : MonoBehaviour {
	Mesh mesh;

	Vector3[] vertices;
	Vector3[] rvertices;

	/// <summary>
	/// Works on a private copy so that rewriting vertices never changes the shared mesh asset.
	/// </summary>
	void Awake () {
		// Make a copy of the mesh
		mesh = (Mesh)Object.Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
		GetComponent<ParticleSystemRenderer>().mesh = mesh;

		// Copy off vertex and normal data
		vertices = new Vector3[mesh.vertices.Length];
		for (int i = 0; i < vertices.Length; i++)
		{
			vertices[i] = mesh.vertices[i];
		}
		
		rvertices = new Vector3[vertices.Length];

	}

	/// <summary>
	/// Each render, turns the original vertices to face the current camera, then undoes the
	/// object's own rotation so the transform doesn't turn them again.
	/// </summary>
	void OnWillRenderObject () {
	    // Camera.current is null outside rendering callbacks.
	    if(mesh == null || Camera.current == null)
            return;

        Quaternion rotation = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion transRot = Quaternion.Inverse(transform.rotation);

		for (int i = 0; i < rvertices.Length; i++)
		    rvertices[i] = rotation * vertices[i];

		for (int i = 0; i < rvertices.Length; i++)
		    rvertices[i] = transRot * rvertices[i];

        mesh.vertices = rvertices;
	}
}
