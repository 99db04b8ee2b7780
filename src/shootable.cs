using UnityEngine;


public class shootable : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Accepts any damage value and does nothing, so hits leave this object unchanged.
    /// </summary>
    void Damage(float dam)
    {

    }

}
