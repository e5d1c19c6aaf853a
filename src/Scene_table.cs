/// <summary>
/// Pairs a scene number with a scene name as one table entry.
/// </summary>
public struct Scene_table{
    public int No;                            
    public string SceneName;                  
}
