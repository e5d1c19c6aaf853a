using UnityEngine;

/// <summary>
/// Placeholder component with no behaviour.
/// </summary>
public class sys_powerup_debug : MonoBehaviour
{
     // Start is called before the first frame update
    void Start()
    {

    }



}
