using UnityEngine;

/// <summary>
/// Owns the sprite used by table 000 events and starts that event table when the scene loads.
/// </summary>
public class scene_master_002 : MonoBehaviour
{
    public GameObject hopper;

    public static SpriteRenderer sprite_hopper;

    // Start is called before the first frame update
    void Start()
    {
        // Must be set before the first event touches sprite_hopper.
        sprite_hopper = hopper.GetComponent<SpriteRenderer>();
        sprite_hopper.enabled = false;

        // Table 0 starting at event 0; the table is reset each time the scene starts.
        event_executer.Set_event_table(0, 0);

    }

    // Update is called once per frame
    void Update()
    {
        event_executer.Exec_event_table();
    }

}
