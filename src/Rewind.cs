using System.Collections.Generic;
using UnityEngine;

public class Rewind : MonoBehaviour
{
    public bool isRewinding = false;
    List<Vector3> positions;

    // Start is called before the first frame update
    void Start()
    {
        positions = new List<Vector3>();
    }

    // Update is called once per frame
    void Update()
    {
        // isRewinding is true only while Q is held: key down sets it, key up clears it.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            StartRewind();
        }
        if (Input.GetKeyUp(KeyCode.Q))
        {
            StopRewind();
        }
    }

    public void StartRewind()
    {
        isRewinding = true;
    }

    public void StopRewind()
    {
        isRewinding = false;
    }
}
