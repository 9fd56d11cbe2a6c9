/*
 * Slides the object left by 0.1 units every frame, not scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class ragDollMain : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
        Vector3 position = this.transform.position;
        position.x -= 0.1f;
        this.transform.position = position;
    }
}
