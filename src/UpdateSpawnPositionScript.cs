using UnityEngine;

/// <summary>
/// Neither field is read, and the position assignment leaves the transform unchanged.
/// </summary>
public class UpdateSpawnPositionScript : MonoBehaviour
{
    //Creates a GameObject variable for parent and self of this script
    public GameObject parent;
    public GameObject self; 
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Reassigns the object's own position
        transform.position = transform.position;
    }
}
