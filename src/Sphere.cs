using UnityEngine;

/// <summary>
/// The ball. Pass_Script sets pressiPhonePassButton while the pass button is pressed.
/// </summary>
public class Sphere : MonoBehaviour
{
    public bool pressiPhonePassButton;
}
