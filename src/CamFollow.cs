using UnityEngine;

/// <summary>
/// Keeps the camera over its target; the camera's own z stays.
/// </summary>
public class CamFollow : MonoBehaviour
{
    public Transform Target { get; set; }

    private void LateUpdate()
    {
        if (Target)
        {
            transform.position = new Vector3(Target.position.x, Target.position.y, transform.position.z);
        }
    }
}
