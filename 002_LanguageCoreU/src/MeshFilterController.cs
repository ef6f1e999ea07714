/*
 * Rebuilds this object's MeshFilter mesh every frame from the vertex, triangle and
 * texture-coordinate arrays held by MainManager.Instance.DalravexTracker, after Start places the
 * object at its parent's origin with no rotation at one-hundredth scale.
 */
using UnityEngine;

public class MeshFilterController : MonoBehaviour 
{
    private MeshFilter              m_MeshFilter;

    // Use this for initialization
	void Start () 
    {
        m_MeshFilter                        = GetComponent<MeshFilter>();

        this.transform.localPosition        = Vector3.zero;
        this.transform.localRotation        = Quaternion.Euler( Vector3.zero );
        this.transform.localScale           = new Vector3 (0.01f, 0.01f, 0.01f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ( null != m_MeshFilter && null != MainManager.Instance.DalravexTracker )
        {
            // Clearing first lets a new vertex array shorter than the old one be assigned while
            // the old triangles still point past its end; both UV channels then get the same
            // coordinates.
            m_MeshFilter.mesh.Clear ();
            m_MeshFilter.mesh.vertices          = MainManager.Instance.DalravexTracker.Vertices;
            m_MeshFilter.mesh.triangles         = MainManager.Instance.DalravexTracker.Triangles;
            m_MeshFilter.mesh.uv                = MainManager.Instance.DalravexTracker.TexCoords;
            m_MeshFilter.mesh.uv2               = MainManager.Instance.DalravexTracker.TexCoords;
            m_MeshFilter.mesh.RecalculateNormals();
            m_MeshFilter.mesh.RecalculateBounds();
        }
	}
}
