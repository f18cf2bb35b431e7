/*
 * Keeps the particle mesh facing the camera. On wake it clones the renderer's mesh and saves its
 * original vertices. Before each render it rotates those saved vertices into camera orientation,
 * undoes the object's own rotation, and writes them back to the mesh.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
		private Mesh mesh;

		private Vector3[] vertices;
	private Vector3[] rvertices;

	void Awake ()
	{
		// The copy keeps per-frame vertex edits off the shared mesh asset.
		mesh = Instantiate (GetComponent<ParticleSystemRenderer> ().mesh) as Mesh;
		GetComponent<ParticleSystemRenderer> ().mesh = mesh;

		vertices = new Vector3[mesh.vertices.Length];

		for (int i = 0; i < vertices.Length; i++) {
			vertices [i] = mesh.vertices [i];
		}

		rvertices = new Vector3[vertices.Length];
		}

		void OnWillRenderObject ()
		{
		if (mesh == null || Camera.current == null)
						return;

		Quaternion worldToCamera = Quaternion.LookRotation (Camera.current.transform.forward, Camera.current.transform.up);
		Quaternion worldToLocal = Quaternion.Inverse (transform.rotation);

		for (int i = 0; i < rvertices.Length; i++) {
			// Vertices always come from the saved originals, so rotations never accumulate across
			// frames.
			rvertices [i] = worldToCamera * vertices [i];
			rvertices [i] = worldToLocal * rvertices [i];
		}

		mesh.vertices = rvertices;
		}
}
