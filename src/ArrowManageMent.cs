using UnityEngine;

/// <summary>
/// The guidance arrow. GirlPickUp points target 4 at the drop-off point once the girl is picked up.
/// </summary>
public class ArrowManageMent : MonoBehaviour
{
    public Transform[] levelTargets;

    // Update is called once per frame
    void Update()
    {
        // Faces the target of the level being played; target i belongs to level i+1.
        transform.LookAt(levelTargets[Preferences.Instance.Level - 1]);
    }
}
