using UnityEngine;

public class GiraCamara : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // A fixed 0.3 degrees per frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 0.3f, 0);
    }
}
