using UnityEngine;

// The iOS share bridge: ShareController holds it, nothing calls it, and iOS isn't the build target.
public class IOSShare : MonoBehaviour
{
}
