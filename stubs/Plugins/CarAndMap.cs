// Stand-ins for the Realistic Car Controller and mini map plug-ins and for DOTween's namespace:
// only what the scripts use. There is no car physics or map renderer.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCCUIController : MonoBehaviour { }

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>Removes the item's icon, this component, from its object.</summary>
    public void DestroyItem(bool inmediate) => Destroy(this);
}

namespace DG.Tweening
{
    class DOTween { }
}
