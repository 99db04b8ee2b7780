using UnityEngine;

public class TCount : MonoBehaviour {
    
    public int tcount;
    public GameObject polycount;
	// Use this for initialization
	void Start () {
        // Index count divided by three gives triangles: 36 indices is 12 triangles.
        tcount = polycount.GetComponent<MeshFilter>().mesh.triangles.Length / 3;
	}
	
	// Update is called once per frame
	void Update () {
        // Recounted every frame so mesh changes show up.
        tcount = polycount.GetComponent<MeshFilter>().mesh.triangles.Length / 3;
	}
}
